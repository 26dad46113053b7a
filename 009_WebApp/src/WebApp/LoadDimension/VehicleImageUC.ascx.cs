/// ***********************************************************************
/// <summary>
/// This component Vehicle Simulation UserControl  on the WEb UI .
///
/// </summary>
/// ***********************************************************************
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using GenUtil.Util.OO;
using PermitUICOutbound;
using static GenUtil.Util.Constants;
using GenUtil.Util.CoreExtensions;
using GenUtil.Util;
using PermitUtil;
using GenUtil.Dto.OO;

namespace WebApp.LoadDimension
{
    /// <summary>
    /// Partial Class which conatins code for rendering Vehlicle image animiton  and Code behind interactions
    /// This page is UserControl which is pooped up on LDG screens
    /// </summary>
    public partial class VehicleImageUC : System.Web.UI.UserControl
    {
        public string initializeFlexFunction;
        public string flashvars;
        protected void Page_Load(object sender, EventArgs e)
        {
            // When the host page sets both values, they are saved to view state. On a later
            // postback where they are not set, both are restored together.
            if (initializeFlexFunction != null && flashvars != null)
            {
                ViewState["initializeFlexFunction"] = initializeFlexFunction as string;
                ViewState["flashvars"] = flashvars as string;
            } 
            else
            {
                // Values are restored only when both exist, so the two fields are never left half
                // set.
                if (ViewState["initializeFlexFunction"] != null && ViewState["flashvars"] != null)
                {
                    initializeFlexFunction = ViewState["initializeFlexFunction"] as string;
                    flashvars = ViewState["flashvars"] as string;
                }
            }
        }
    }
}
