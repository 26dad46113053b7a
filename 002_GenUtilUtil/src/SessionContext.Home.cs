using System;
using Utility.Standard.Util;

namespace GenUtil.Util
{
    /// <summary>
    /// What the hand-off from the Enterprise app (ODOWEnterprise.aspx), the home page, the masters
    /// and the shared user controls keep about the signed-in user and the work in hand.
    /// </summary>
    public partial class SessionContext
    {
        /// <summary>The user's role (dbo.MV_USER.USER_ROLE); the menu offers the permit types of the role.</summary>
        public string Role { get; set; }
        public string OfficeId { get; set; }
        public string LocId { get; set; }
        /// <summary>"E" or "F" (Constants.LanguagePreferences).</summary>
        public string UserLanguagePref { get; set; }
        /// <summary>"EN" or "FR" (Constants.CulturePreferences).</summary>
        public string UserCulture { get; set; }
        /// <summary>A theme name; one containing "AODATheme" gets the accessible menu.</summary>
        public string UserThemePref { get; set; }
        public bool IsADACompliant { get; set; }
        public bool IsMobileView { get; set; }
        public string UserPass { get; set; }
        /// <summary>"W" when the user came in through the web.</summary>
        public string AppApproach { get; set; }
        /// <summary>"O/O" in the permit app.</summary>
        public string ApplicationType { get; set; }
        /// <summary>Set on sign-in; a form posted with another value was rendered under another session.</summary>
        public string SessionGUID { get; set; }

        /// <summary>The menu XML (root/Menu/SubMenu with Text, En_Text and Target attributes).</summary>
        public string PermitMenu { get; set; }
        /// <summary>True once the permit types of the role were added to PermitMenu.</summary>
        public bool IsPermitDynamicMenuBind { get; set; }

        public string IrpFunction { get; set; }
        public string PermitFunction { get; set; }
        public string CurrentAction { get; set; }
        public string Action { get; set; }

        /// <summary>Messages carried to the next page.</summary>
        public AppErrors AppErrors { get; set; } = new AppErrors();
        public string IrpMessage { get; set; }

        /// <summary>Address of a generated PDF that the home page shows in a pop-up (Billing/DisplayPage).</summary>
        public string CurrentData { get; set; }
        /// <summary>A second PDF, shown by Billing/DisplayPage.aspx?no=2.</summary>
        public string CurrentData2 { get; set; }
        public string ReportPath { get; set; }
        /// <summary>Script that opens the document viewer, run once by the home page.</summary>
        public string OpenDMSUrl { get; set; }
        public string DisplayPageInCredential { get; set; }
        /// <summary>"Y" when the home page is to start credential printing.</summary>
        public string ScriptToOpenActiveXForCredential { get; set; }

        public int Can { get; set; }
        public int PermitAccountNo { get; set; }
        public string PermitNo { get; set; }
        public string PermitCd { get; set; }
        public int PermitSeqNbr { get; set; }
        public int QueueId { get; set; }
        public int CartId { get; set; }

        public string getUserCulture()
        {
            return UserCulture;
        }

        public int getCan()
        {
            return Can;
        }

        public void setCan(int can)
        {
            Can = can;
        }

        public int getPermitAccountNo()
        {
            return PermitAccountNo;
        }

        public string getPermitNo()
        {
            return PermitNo;
        }
    }
}
