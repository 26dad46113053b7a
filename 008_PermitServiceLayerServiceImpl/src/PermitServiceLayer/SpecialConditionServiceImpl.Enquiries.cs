/*
 * Gathers edit rule sets from the database and the permit rules file, turns one into an edit rule
 * object and tests it. Two condition shapes exist: file rule sets carry Param, Operator and Value
 * attributes and go through the Billing part's test, while database rules use lowercase param,
 * operator and value and are tested here as numbers.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using GenUtil.Dto.OO.Vo;
using GenUtil.Util;
using PermitDataLayer.Dao;

namespace PermitServiceLayer.Service.Impl
{
    public partial class SpecialConditionServiceImpl
    {
        public List<XElement> GetRulsetCollection(string collectionElement, string executionType, int rulesetId, bool isInternal)
        {
            // The rule sets kept in the database, then those of the permit rules file (the Billing page's).
            return odowDaoFactory.getMcsPermitRulesetDao().getRulesetXml(collectionElement, executionType, rulesetId).Select(XElement.Parse)
                .Concat(fileRuleSets(collectionElement, executionType, rulesetId)).ToList();
        }

        /// <summary>
        /// The rule set's Rule element: its Condition elements, Action elements and Message elements
        /// (attribute lang E/F).
        /// </summary>
        public XMLEditBusinessRuleVO XEelementToXMLEditBusinessRuleVO(XElement ruleset, SessionContext context)
        {
            // French is chosen only when a context exists and its preference matches French,
            // ignoring case; otherwise, including a null context, English.
            string language = context != null && StringUtil.equalsIgnoreCase(context.UserLanguagePref, Constants.LanguagePreferences.FRENCH) ? "F" : "E";
            // Accepts either the Rule element itself or a rule set holding one; when both fail the
            // rule set is read as one of the file.
            XElement rule = ruleset.Name == "Rule" ? ruleset : ruleset.Element("Rule");
            if (rule == null)
            {
                // A rule set of the permit rules file: its actions and messages are attributes.
                XMLValCommonVO common = this.commonOf(ruleset);
                common.Message = language == "F" ? common.FrMessage : common.EnMessage;
                return new XMLEditBusinessRuleVO { Conditions = ruleset.Elements("Condition").ToList(), XMLValCommonVOObj = common };
            }
            return new XMLEditBusinessRuleVO
            {
                Conditions = rule.Elements("Condition").ToList(),
                XMLValCommonVOObj = new XMLValCommonVO
                {
                    ActionList = rule.Elements("Action").Select(action => action.Value.Trim()).ToList(),
                    Message = rule.Elements("Message").Where(message => (string)message.Attribute("lang") == language).Select(message => message.Value).FirstOrDefault()
                }
            };
        }

        public AppErrors ValidateXMLEditBusinessRuleVO(XMLEditBusinessRuleVO rule, List<PermitRuleParamVo> values, ref bool isRuleValidated)
        {
            AppErrors appErrors = new AppErrors();
            // One condition with a capitalised Param attribute sends the whole rule to the file's
            // test.
            if (rule.Conditions.Any(condition => condition.Attribute("Param") != null))
            {
                // The conditions of a rule set of the permit rules file.
                isRuleValidated = this.holdsAll(rule.Conditions, values, appErrors);
                return appErrors;
            }
            // With no conditions the rule does not hold, unlike the file's test, where an empty
            // list holds.
            bool holds = rule.Conditions.Count > 0;
            foreach (XElement condition in rule.Conditions)
            {
                // Names match exactly, including case, and the last value with the name wins.
                PermitRuleParamVo value = values.LastOrDefault(param => param.ParamName == (string)condition.Attribute("param"));
                decimal actual;
                if (value == null)
                {
                    holds = false;
                }
                else if (!decimal.TryParse(value.ParamValue, NumberStyles.Number, CultureInfo.InvariantCulture, out actual))
                {
                    appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4147", value.ParamName));
                    holds = false;
                }
                else
                {
                    // The rule's own value must be a number: decimal.Parse throws when it is
                    // missing or not numeric, while a bad parameter value is only reported.
                    holds &= compare(actual, (string)condition.Attribute("operator"), decimal.Parse((string)condition.Attribute("value"), CultureInfo.InvariantCulture));
                }
            }
            isRuleValidated = holds;
            return appErrors;
        }

        private static bool compare(decimal actual, string op, decimal limit)
        {
            switch (op)
            {
                case "GT": return actual > limit;
                case "GE": return actual >= limit;
                case "LT": return actual < limit;
                case "LE": return actual <= limit;
                case "EQ": return actual == limit;
                // Any operator other than GT, GE, LT, LE and EQ is read as not equal.
                default: return actual != limit;
            }
        }
    }
}
