/// ***********************************************************************
/// <summary>
/// This component popup's Bridge Wegith requirement page on the WEb UI based on Total number and arrangement of axles Input values.
///
/// </summary>
/// ***********************************************************************
using GenUtil.Util;
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Resources;
using PermitServiceLayer.Util.framework;

namespace WebApp.LoadDimension
{
    /// <summary>
    /// Partial Class which conatins code for displaying Bridge Weight and Code behind interactions
    /// This page is UserControl which is pooped up 
    /// </summary>
    public partial class BridgeWegCal : PermitMcsPageForPopUps
    {
        #region Creation
        /// <summary>
        /// Page load fills the axle spread and number of axles from the session
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                setPageTitle(Text.ttlBridgeWegCal);
                if (Session["totalAxelS"] != null)
                {
                    // The session spread uses feet.inches notation, where the fraction holds
                    // inches times 1/100. For example, 12.14 is 12 ft 14 in, shown as 13 ft 2 in.
                    double bridgeTotalAxleSpread = Convert.ToDouble(Session["totalAxelS"]);
                    if (bridgeTotalAxleSpread > 0)
                    {
                        int inches = -1, feet = -1, remainder = -1, modChk = -1;
                        int feetInt = Convert.ToInt32(Math.Truncate(bridgeTotalAxleSpread));
                        // Floating-point error can make this truncate one low. For example, 0.07 *
                        // 100 comes to 7.000000000000001 and gives 7, but a value just under a
                        // whole number drops to the one below.
                        int inchInt = Convert.ToInt32((bridgeTotalAxleSpread - Math.Truncate(bridgeTotalAxleSpread)) * 100);
                        // Inches of 12 or more carry whole feet. For 14 inches the carry is 1 and
                        // the remainder is 2.
                        if (inchInt > 11)
                        {
                            remainder = inchInt / 12;
                            modChk = inchInt % 12;
                        }
                        if (modChk > -1)
                            inches = modChk;
                        else
                            inches = inchInt;
                        if (remainder > -1)
                            feet = feetInt + remainder;
                        else
                            feet = feetInt;

                        DisInTxt.Text = inches.ToString();
                        DisFtTxt.Text = feet.ToString();
                    }

                    // The axle count is filled in only when a spread is also in the session.
                    if (Session["totalAxel"] != null)
                    {
                        AxleTxt.Text = Convert.ToString(Session["totalAxel"]);
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Function for validation of all the inputs for Bridge weight.
        /// </summary>
        /// <param name="source"></param>
        /// <param name="args"></param>
        protected void DisAxlVal_ServerValidate(object source, ServerValidateEventArgs args)
        {
            #region Global Variables
            AppErrors appErrors = new AppErrors();
            int feet = 0;
            int inch = 0;
            #endregion Global Variables

            #region InputChecks
            //First cheks at the Distance between axels
            if ((DisFtTxt.Text.Trim().Length == 0) && (DisInTxt.Text.Trim().Length == 0))
            {
                appErrors.addAppError(IrpSettings.ApplicationMessages("PERMITLD44"));
                // Bridge Formula Weight is not calculated, the Axle Spread is not given as input. 
            }
            else
            {
                if (DisFtTxt.Text.Trim().Length != 0)
                {
                    feet = Convert.ToInt32(DisFtTxt.Text.Trim());
                }
                if (DisInTxt.Text.Trim().Length != 0)
                {
                    inch = Convert.ToInt32(DisInTxt.Text.Trim());
                }
                // A spread of 0 ft 0 in is rejected the same as blank input.
                if (convertFeetInchToDouble(feet, inch) <= 0)
                {
                    appErrors.addAppError(IrpSettings.ApplicationMessages("PERMITLD44"));
                    // Bridge Formula Weight is not calculated, the Axle Spread is not given as input. 
                }
            }
            // Second checks at No of Axel is greater than zero
            if (AxleTxt.Text.Trim().Length == 0)
            {
                appErrors.addAppError(IrpSettings.ApplicationMessages("PERMITVEH101"));
                // Bridge Formula Weight is not calculated, No of Axels is not given as input.
            }
            else
            {
                if (Convert.ToInt32(AxleTxt.Text.Trim()) <= 0)
                {
                    appErrors.addAppError(IrpSettings.ApplicationMessages("PERMITVEH164"));
                    // Bridge Formula Weight is not calculated, No of Axels cannot be zero or number of axels cannot be negative.
                }
            }
            #endregion InputChecks
            if (AppUtil.extractErrors(appErrors) != null)
            {
                args.IsValid = false;
                DisAxlVal.ErrorMessage = AppUtil.extractString(appErrors);
            }
        }

        /// <summary>
        /// Converts Truck size in feet and inches into Double value for calculations.
        /// </summary>
        /// <param name="feet">feet</param>
        /// <param name="inch">inch</param>
        /// <returns>axle spacing</returns>
        protected double convertFeetInchToDouble(int feet, int inch)
        {
            // This uses the same feet.inches encoding: 10 ft 6 in becomes 10.06, not 10.5.
            double ret = 0 + Convert.ToDouble(feet) + ((Convert.ToDouble(inch)) / 100);
            return ret;
        }

        /// <summary>
        /// Calculate Button On  Click Event and all appropriate calc logic with inputs.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void CalBtn_Click(object sender, EventArgs e)
        {
            if (Page.IsValid)
            {
                #region GlobalVariables
                Double formulaWeight = 0;
                int numOfAxles = 0;
                #endregion GlobalVariables

                numOfAxles = Convert.ToInt32(AxleTxt.Text.Trim());

                #region InputChecks
                //Some How The Input formats are wrong or not choosen properly
                if (DisInTxt.Text.Trim().Length == 0)
                {
                    // A blank inch field is treated as 0 so the spread string below still parses.
                    DisInTxt.Text = "0";
                }
                // A single axle would divide by zero in (numOfAxles - 1), so it is rejected here.
                // Zero feet is also rejected, even when inches are given.
                if (Convert.ToInt32(AxleTxt.Text.Trim()) <= 1 || Convert.ToInt32(DisFtTxt.Text.Trim()) == 0)
                {
                    MaxWgTxt.Text = "Unrealistic Configuration";
                    return;
                }
                #endregion InputChecks

                // The spread in feet: 40 ft 6 in is 40.5.
                double axleSpread = Convert.ToDouble(DisFtTxt.Text.Trim()) + Convert.ToDouble(DisInTxt.Text.Trim()) / 12;
                // Worked example for 40 ft and 3 axles: 500 * (40*3/2 + 36 + 36) = 500 * 132 =
                // 66000.
                formulaWeight = 500 * (axleSpread * numOfAxles / (numOfAxles - 1) + 12 * numOfAxles + 36);
                MaxWgTxt.Text = Convert.ToString(formulaWeight);
            }
        }

        /// <summary>
        /// Refresh Button On Refresh click event .
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void RefreshBtn_Click(System.Object sender, System.EventArgs e)
        {
            Response.Redirect(Request.RawUrl);
        }

        /// <summary>
        /// Quit Button On  Click Event .
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void QuitBtn_Click(System.Object sender, System.EventArgs e)
        {
            // Writes a script to close the popup window rather than navigating away.
            Response.Write("<script type='text/javascript'>" + "javascript:window.open('','_self','');window.close();" + "</script>");
        }
    }
}
