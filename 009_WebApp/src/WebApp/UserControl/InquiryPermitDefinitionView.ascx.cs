/*
 * Shows one permit definition in three tabs (general, conditions and fee logic) and loads data
 * only into the active tab. A caller passes a tree node or a split value array to DoShowHidePnls.
 * That method takes the permit code and number from the array, stores them in the child session
 * context and in ViewState, and fills the active tab's detail control. Page_Load replays the
 * stored values on each postback without resetting the tab, and Back either parses a history value
 * from a hidden field or raises BackBtnEvent and clears the stored state.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;


using System.ComponentModel.DataAnnotations;

using GenUtil.Util.OO;
using GenUtil.Constants;
using GenUtil.Dto;
using GenUtil.Util;
using GenUtil.Exception;
using GenServiceLayer.Util;
using PermitUICOutbound.Service;



namespace WebApp.UserControl
{
    public partial class InquiryPermitDefinitionView : System.Web.UI.UserControl
    {
        public delegate void BackBtnDelegate(object sender, System.EventArgs e);
        public delegate void DoneBtnDelegate(object sender, System.EventArgs e);

        public event BackBtnDelegate BackBtnEvent;
        public event DoneBtnDelegate DoneBtnEvent;

        /// <summary>
        /// Kept in ViewState so Page_Load can redisplay the same permit after a postback; null
        /// means there is nothing to show.
        /// </summary>
        public string[] AllValues
        {
            get { return (string[])this.ViewState["AllValues"]; }
            set { this.ViewState["AllValues"] = value; }
        }

        public string PageHeader
        {
            get { return (string)this.ViewState["PageHeader"]; }
            set { this.ViewState["PageHeader"] = value; }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            var context = ODOWSettings.ChildSessionContext;
            // When the decrypted Name query value is "CopyTo", the Back button is hidden.
            String name = ServiceUtil.getWelvidexDecrypted(Request.QueryString["Name"]);
            if (name == "CopyTo")
            {
                BackBtn.Visible = false;
            }
            // The client script closes the window, and returning false stops the button from
            // posting back.
            closebtn.Attributes.Add("OnClick", "window.open('','_self','');window.close();return false;");
            if (!(this.Page.IsPostBack))
            {
                InitPageContoles();
            }
            // async true keeps the current ActiveTab and hdfTabIndex, so a postback from switching
            // tabs fills the newly selected tab instead of jumping back to General.
            if (AllValues != null && PageHeader != null)
            {
                DoShowHidePnls(AllValues, PageHeader, true);
            }

        }

        private void InitPageContoles()
        {
        }

        protected void BackBtn_Click(object sender, System.EventArgs e)
        {
            char[] separator = new char[] { ODOWConstants.CmndStrSep };
            string stringSeparator = ODOWConstants.CmndStrSep.ToString();

            // The hidden value is expected to hold at least three parts split by CmndStrSep, the
            // first and third numeric; otherwise Convert.ToInt32 throws FormatException, and fewer
            // parts throw IndexOutOfRangeException.
            if (appHistBackBtn.Value != string.Empty && appHistBackBtn.Value != null)
            {
                string[] appHistValue = appHistBackBtn.Value.Split(separator);
                int col = Convert.ToInt32(appHistValue[0]);
                string queryString = appHistValue[1];
                int rn = Convert.ToInt32(appHistValue[2]);
            }


            else
            {

                if (BackBtnEvent != null)
                {
                    BackBtnEvent(sender, e);
                }

                // Clearing both stops Page_Load from redisplaying this permit on later postbacks.
                AllValues = null;
                PageHeader = null;
            }
        }

        #region Methods

        public void InquiryShowHidePnl(TreeNode node, string pageHeader)
        {
            char[] separator = new char[] { ODOWConstants.CmndStrSep };
            string stringSeparator = ODOWConstants.CmndStrSep.ToString();
            node.Value.Split(separator);

            // The node value carries the same separated fields that DoShowHidePnls expects.
            string[] allValues = Convert.ToString(node.Value).Split(separator);
            DoShowHidePnls(allValues, pageHeader);
        }

        /// <summary>
        /// async false is a fresh display that hides all content panels and resets to the General
        /// tab; async true replays the stored values and keeps the chosen tab.
        /// </summary>
        public void DoShowHidePnls(string[] allvalues, string pageHeader, bool async = false)
        {
            char[] separator = new char[] { ODOWConstants.CmndStrSep };
            string stringSeparator = ODOWConstants.CmndStrSep.ToString();

            GenUtil.Util.SessionContext context = ODOWSettings.ChildSessionContext;

            MainPnlContainer.Visible = false;
            if (!async)
            {
                getvisible();
                hdfTabIndex.Value = String.Empty;
            }
            AllValues = allvalues;
            PageHeader = pageHeader;
            MainPnlContainer.Visible = true;

            showHideTabs(allvalues);

            String permitCD = String.Empty;
            int permitNBR = -1;


            // allvalues needs at least three entries. Example: parts {"x","ABC","12"} give code
            // "ABC" and number 12; Convert.ToInt16 throws OverflowException above 32767.
            permitCD = allvalues[1];
            permitNBR = Convert.ToInt16(allvalues[2]);
            // Stored on ChildSessionContext so the values outlive this request.
            context.PermitCd = permitCD;
            context.PermitSeqNbr = Convert.ToInt32(permitNBR);
            String permitCategoryCD = PermitServiceLayer.Util.PermitServiceUtil.getPermitCategory(permitCD);
            if (!async)
            {
                getvisible();
                MainPnlContainer.ActiveTab = tabPnlGeneral;
                hdfTabIndex.Value = MainPnlContainer.ActiveTabIndex.ToString();
            }
            tabPnlGeneral.Visible = true;
            tabPnlConditions.Visible = true;
            tabPnlFeeLogic.Visible = true;

            // Only the active tab's detail control gets data, so each tab is filled when it
            // becomes active; on a fresh display General was just made active, so only the General
            // branch runs.
            if (tabPnlConditions.Visible && MainPnlContainer.ActiveTab == tabPnlConditions)
            {
                PermitDefinitionConditionView.fillConditionDetails(permitCD, permitNBR);
                pnlConditions.Visible = true;
                PermitDefinitionConditionView.Visible = true;
            }
            if (tabPnlFeeLogic.Visible && MainPnlContainer.ActiveTab == tabPnlFeeLogic)
            {
                PermitDefinitionFeeLogicView.fillFeeLogicDetails(permitCD, permitNBR);
                PnlFeeLogic.Visible = true;
                PermitDefinitionFeeLogicView.Visible = true;

            }
            if (tabPnlGeneral.Visible && MainPnlContainer.ActiveTab == tabPnlGeneral)
            {
                PermitDefinitionGeneralView.fillAllDetails(permitCD, permitNBR);
                pnlGeneral.Visible = true;
                PermitDefinitionGeneralView.Visible = true;
            }




        }

        /// <summary>
        /// Hides all three content panels; DoShowHidePnls then shows only the one for the active
        /// tab.
        /// </summary>
        public void getvisible()
        {
            pnlGeneral.Visible = false;
            pnlConditions.Visible = false;
            PnlFeeLogic.Visible = false;

        }

        /// <summary>
        /// Parses the code and number with the same Int16 limit as DoShowHidePnls, then makes all
        /// three tabs visible for any permit.
        /// </summary>
        private void showHideTabs(String[] allvalues)
        {
            string permitCD = String.Empty;
            string applType = String.Empty;
            int permitNBR = -1;

            permitCD = allvalues[1];
            permitNBR = Convert.ToInt16(allvalues[2]);

            String permitCategoryCD = PermitServiceLayer.Util.PermitServiceUtil.getPermitCategory(permitCD);

            tabPnlGeneral.Visible = true;
            tabPnlFeeLogic.Visible = true;
            tabPnlConditions.Visible = true;

        }


        #endregion
        protected void closebtn_Click(object sender, EventArgs e)
        {
            String closebtn = PageControllerForPermit.redirectToPage(ServiceUtil.getWelvidexEncrypted("MainMenu"), false, false, true);
        }
    }
}
