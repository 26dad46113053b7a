/*
 * Helpers for a page that reads rule values out of an edit business-rule object and validates form
 * input, adding localized messages to an AppErrors collection instead of throwing.
 */
using System;
using System.Linq;
using GenUtil.Dto.OO.Vo;
using GenUtil.Util;
using Resources;

namespace PermitWebApp.Permit
{
    public partial class LogicCheckConfiguration : McsPage
    {

        String getValue(XMLEditBusinessRuleVO xMLEditBusinessRuleVO, String paraName,int groupNo,String opr)
        { 
            // groupNo indexes XMLRuleGroups directly, so an out-of-range group throws rather than
            // returning empty.
            XMLRuleVO[] xMLRuleVOArray= xMLEditBusinessRuleVO.XMLBussinessRuleVOObj.XMLRuleGroups[groupNo].XMLRules;
            // Stays empty when no rule matches both the name and an operator.
            String returnValue = String.Empty;
            foreach (XMLRuleVO xMLRuleVO in xMLRuleVOArray)
            {
                if(xMLRuleVO.ParamName == paraName)
                {
                    // opr is a comma-separated operator list, e.g. "GT,GE" accepts either; only
                    // outer whitespace is trimmed, so entries must not contain spaces.
                    if(opr.Trim().Split(',').Contains(xMLRuleVO.Operator.ToString()) )
                    {
                        returnValue = xMLRuleVO.value;
                        break;
                    }
               
                }
            }

           return returnValue;

        }

        void isRequired(String value, String label, AppErrors appErrors)
        {
            // Whitespace-only input counts as missing.
            if (value.Trim().Length == 0)
            {
                appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4223", new string[] { label }));
            }
        }


        void validateMinMaxValue(String minValue,String MaxValue,String label,AppErrors appErrors)
        {
            if(StringUtil.IsNumber(minValue.Trim()) && StringUtil.IsNumber(MaxValue.Trim()))
            {
                // Runs only when both values are numeric; e.g. min "10", max "5" adds GEN4245,
                // while non-numeric input is skipped here.
                if (Convert.ToDouble(MaxValue) < Convert.ToDouble(minValue))

                { 
                    appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4245", new string[] { label +" - " + Text.lblMaxValue, Text.lblMinValue }));
                }
            }
        }
      
    }
}
