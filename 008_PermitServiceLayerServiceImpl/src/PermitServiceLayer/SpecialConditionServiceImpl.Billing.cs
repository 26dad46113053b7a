/*
 * Reads the permit rules file, picks its rule sets by collection, execution type, screen, permit
 * code and reference code, turns them into rule value objects and tests their conditions against
 * rule parameters. Every lookup goes through ruleSets, which loads the file afresh on each call,
 * and attribute, which reads a missing attribute as an empty string. holds is the one condition
 * test here; the forwarding and edit passes use it to choose the rule sets that apply, then act on
 * their Action lists. The Enquiries part reuses fileRuleSets, commonOf and holdsAll for rule sets
 * of this file.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using GenUtil.Dto.OO;
using GenUtil.Dto.OO.Vo;
using GenUtil.Util;
using GenUtil.Util.OO;
using GenUtil.dto;
using PermitDataLayer.Dao;
using static PermitGenUtil.Util.SpecConditionConstants;

namespace PermitServiceLayer.Service.Impl
{
    public partial class SpecialConditionServiceImpl
    {
        /// <summary>
        /// Names of the collection elements directly under the file's root; ruleSets looks them up
        /// by exact, case-sensitive name.
        /// </summary>
        private const string FORWARD = "FORWARD";
        private const string EDIT = "EDIT";

        /// <summary>The rule sets of the collection in the permit rules file; none when there is no file.</summary>
        private static IEnumerable<XElement> ruleSets(string collection)
        {
            // The folder setting is joined to the file name as it stands, so it must already end
            // with a path separator.
            string file = ODOWSettings.XMLFilesFolderForOO + "PermitRules.xml";
            if (!File.Exists(file))
            {
                return Enumerable.Empty<XElement>();
            }
            // The whole file is parsed on every call and nothing is cached, so a change to the
            // file shows on the next lookup.
            XElement root = XElement.Load(file);
            // Element returns only the first child with this name; rule sets under a second
            // element of the same name are never read.
            XElement element = root.Element(collection);
            return element == null ? Enumerable.Empty<XElement>() : element.Elements("RuleSet");
        }

        private static string attribute(XElement element, string name)
        {
            XAttribute value = element.Attribute(name);
            // Returning an empty string rather than null lets every filter compare directly; a
            // rule set without PermitCd, for example, counts as one for every permit in forPermit.
            return value == null ? "" : value.Value;
        }

        /// <summary>The rule sets of the collection in the permit rules file that run at executionType (screenId 0: all screens).</summary>
        private static List<XElement> fileRuleSets(string collection, string executionType, int screenId)
        {
            // The screen is compared as text: screenId 5 matches ScreenId="5" but not "05", and 0
            // skips the screen test altogether.
            return ruleSets(collection).Where(r => attribute(r, "ExecutionType") == executionType
                && (screenId == 0 || attribute(r, "ScreenId") == screenId.ToString())).ToList();
        }

        public List<XElement> GetRulsetCollectionByPermit(string collection, string executionType, string permitCd)
        {
            // Screen is not tested here, so rule sets of every screen with the execution type and
            // permit come back.
            return ruleSets(collection).Where(r => attribute(r, "ExecutionType") == executionType && forPermit(r, permitCd)).ToList();
        }

        public List<XElement> GetRulsetCollectionByPermit(int permitSeqNbr, int userControlId, string permitCd, string screenId, bool isInternal)
        {
            // Execution type is not tested. Since attribute never returns null, a null screenId
            // matches no rule set, while an empty one matches only rule sets without ScreenId.
            return ruleSets(EDIT).Where(r => forPermit(r, permitCd) && attribute(r, "ScreenId") == screenId).ToList();
        }

        private static bool forPermit(XElement ruleSet, string permitCd)
        {
            string permitCodes = attribute(ruleSet, "PermitCd");
            // The list is split on commas with no trimming: "A,B" matches permit B, but "A, B"
            // holds " B" and does not.
            return permitCodes == "" || permitCodes.Split(',').Contains(permitCd);
        }

        public IEnumerable<XElement> GetRulsetCollectionByRefCode(IEnumerable<XElement> ruleSets, string refCode, string transType = null)
        {
            // A null transType skips that test; an empty one keeps only rule sets whose TransType
            // is missing or empty. Evaluation is deferred until the caller enumerates.
            return ruleSets.Where(r => attribute(r, "RefCode") == refCode && (transType == null || attribute(r, "TransType") == transType));
        }

        private static XMLValCommonVO common(XElement ruleSet)
        {
            // Empty entries are dropped, so Action="HO,,IS" gives HO and IS and a missing Action
            // gives an empty list.
            return new XMLValCommonVO
            {
                TransType = attribute(ruleSet, "TransType"),
                ActionList = attribute(ruleSet, "Action").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).ToList(),
                EnMessage = attribute(ruleSet, "EnMessage"),
                FrMessage = attribute(ruleSet, "FrMessage")
            };
        }

        private static List<XMLRuleVO> conditions(XElement ruleSet)
        {
            return conditions(ruleSet.Elements("Condition"));
        }

        /// <summary>The Condition elements of a rule set of the permit rules file (attributes Param, Operator, Value).</summary>
        private static List<XMLRuleVO> conditions(IEnumerable<XElement> conditionElements)
        {
            // Missing Param, Operator or Value attributes become empty strings, which holds then
            // treats as an equality test against an empty value.
            return conditionElements.Select(c => new XMLRuleVO
            {
                ParamName = attribute(c, "Param"),
                Operator = attribute(c, "Operator"),
                value = attribute(c, "Value")
            }).ToList();
        }

        private static T toValBase<T>(XElement ruleSet) where T : XmlValBase, new()
        {
            // Code element texts are trimmed; a rule set without Code elements gets an empty
            // CodeList.
            return new T
            {
                RefCode = attribute(ruleSet, "RefCode"),
                XMLValCommonVOObj = common(ruleSet),
                Conditions = conditions(ruleSet),
                CodeList = ruleSet.Elements("Code").Select(c => c.Value.Trim()).ToList()
            };
        }

        public XMLCondBussinessRuleVO XEelementToXMLCondBussinessRuleVO(XElement ruleSet, SessionContext context)
        {
            // Unlike toValBase, this leaves RefCode and CodeList unset; only the common part and
            // conditions are filled.
            return new XMLCondBussinessRuleVO { XMLValCommonVOObj = common(ruleSet), Conditions = conditions(ruleSet) };
        }

        public XMLDocBussinessRuleVO XEelementToXMLDocBussinessRuleVO(XElement ruleSet, SessionContext context)
        {
            return toValBase<XMLDocBussinessRuleVO>(ruleSet);
        }

        public XMLGenericBussinessRuleVO XEelementToXMLGenericBussinessRuleVO(XElement ruleSet, SessionContext context)
        {
            return toValBase<XMLGenericBussinessRuleVO>(ruleSet);
        }

        /// <summary>
        /// True when every condition holds: EQ/NE compare the texts ignoring case, GT/LT compare numbers
        /// (a parameter that is missing or not a number adds GEN4251 and fails the condition).
        /// </summary>
        private static bool holds(List<XMLRuleVO> ruleConditions, List<PermitRuleParamVo> parameters, AppErrors errors)
        {
            // Starting true means a rule set with no conditions always holds.
            bool all = true;
            // The loop does not stop at the first failing condition, so every GT or LT condition
            // is checked and each bad number adds its own error.
            foreach (XMLRuleVO condition in ruleConditions)
            {
                // The first parameter with the name, ignoring case, wins; later ones with the same
                // name are never seen.
                PermitRuleParamVo parameter = parameters.Find(p => StringUtil.equalsIgnoreCase(p.ParamName, condition.ParamName));
                // A missing parameter or null value reads as "", so an equality test against an
                // empty Value holds when the parameter is absent.
                string value = parameter == null ? "" : (parameter.ParamValue ?? "").Trim();
                bool result;
                switch (condition.Operator)
                {
                    case "NE":
                        result = !StringUtil.equalsIgnoreCase(value, condition.value);
                        break;
                    case "GT":
                    case "LT":
                        decimal number, limit;
                        // Both sides are parsed with the invariant culture and
                        // NumberStyles.Number, which accepts group separators: "1,500" GT "1000"
                        // holds, while "abc" adds GEN4251 and fails.
                        if (!decimal.TryParse(value, NumberStyles.Number, CultureInfo.InvariantCulture, out number)
                            || !decimal.TryParse(condition.value, NumberStyles.Number, CultureInfo.InvariantCulture, out limit))
                        {
                            errors.addAppError(IrpSettings.ApplicationMessages("GEN4251", condition.ParamName));
                            result = false;
                        }
                        else
                        {
                            result = condition.Operator == "GT" ? number > limit : number < limit;
                        }
                        break;
                    // Every operator other than NE, GT and LT, including EQ, an empty one or an
                    // unknown code, falls back to a case-insensitive text equality.
                    default:
                        result = StringUtil.equalsIgnoreCase(value, condition.value);
                        break;
                }
                all = all && result;
            }
            return all;
        }

        public AppErrors ValidateXMLCondBussinessRuleVO(XMLCondBussinessRuleVO ruleSet, List<PermitRuleParamVo> parameters, ref bool isPassed)
        {
            AppErrors errors = new AppErrors();
            // Each call gets a fresh error list, so only the number errors from this rule set's
            // conditions come back.
            isPassed = holds(ruleSet.Conditions, parameters, errors);
            return errors;
        }

        public AppErrors ValidateXMLGenericBussinessRuleVO(XMLGenericBussinessRuleVO ruleSet, List<PermitRuleParamVo> parameters, ref bool isValid)
        {
            AppErrors errors = new AppErrors();
            isValid = holds(ruleSet.Conditions, parameters, errors);
            return errors;
        }

        public AppErrors ValidatePermitDynamicCodeDateTime(string permitCd, int permitSeqNbr, DateTime? startDate, DateTime? endDate, string duration,
            List<PermitRuleParamVo> parameters, out DateTime expiryDate)
        {
            AppErrors errors = new AppErrors();
            expiryDate = DateTime.MinValue;
            // The duration must be exactly two parts split on one space: "3 M" passes, "3  M" with
            // two spaces gives three parts and fails.
            string[] parts = (duration ?? "").Trim().Split(' ');
            int count;
            // The unit is matched in any case; the count may be zero or negative, since only its
            // parse is checked.
            if (parts.Length != 2 || !int.TryParse(parts[0], out count) || !new[] { "D", "M", "Y" }.Contains(parts[1].ToUpper()))
            {
                errors.addAppError(IrpSettings.ApplicationMessages("GEN4251", "duration"));
                return errors;
            }
            // A missing start date falls back to today; the time of day is dropped either way.
            DateTime start = (startDate ?? DateTime.Today).Date;
            // AddMonths and AddYears clamp to the last valid day, so one month from the 31st of a
            // 30-day-month-preceding month lands on that month's last day.
            DateTime end = parts[1].ToUpper() == "D" ? start.AddDays(count) : parts[1].ToUpper() == "M" ? start.AddMonths(count) : start.AddYears(count);
            // The period ends the day before the computed end: "1 D" expires on the start day
            // itself and "0 D" on the day before it.
            expiryDate = end.AddDays(-1);
            return errors;
        }

        public bool ckeckdatesinWeekend(ODPermitDto permit)
        {
            // An unset effective date, or an expiry before the effective date, counts as no
            // weekend.
            if (permit.PermitEffDT == DateTime.MinValue || permit.PermitExpDT < permit.PermitEffDT)
            {
                return false;
            }
            // Both ends are included and the loop returns at the first weekend day found, so it
            // runs at most seven times for long periods.
            for (DateTime day = permit.PermitEffDT.Date; day <= permit.PermitExpDT.Date; day = day.AddDays(1))
            {
                if (day.DayOfWeek == DayOfWeek.Saturday || day.DayOfWeek == DayOfWeek.Sunday)
                {
                    return true;
                }
            }
            return false;
        }

        public List<PermitRuleParamVo> getStaticParameters(SessionContext context, ODSupplementDto supplement)
        {
            // ISWEEKEND is always "N" here, and a null load count is reported as 1.
            List<PermitRuleParamVo> parameters = new List<PermitRuleParamVo>
            {
                new PermitRuleParamVo { ParamName = "PERMIT CODE", ParamValue = supplement.PermitCode, DataType = "TEXT" },
                new PermitRuleParamVo { ParamName = "TRANS TYPE", ParamValue = supplement.SuppTypeInd, DataType = "TEXT" },
                new PermitRuleParamVo { ParamName = "NO OF LOADS", ParamValue = (supplement.NoOfLoads ?? 1).ToString(), DataType = "NUMBER" },
                new PermitRuleParamVo { ParamName = "ISWEEKEND", ParamValue = "N", DataType = "TEXT" }
            };
            // Special fields are added after the fixed four; because holds takes the first match
            // by name, a special field named like one of them is never used there.
            parameters.AddRange(odowDaoFactory.getPermitSpecialFieldDao().getPermitRuleParamVoList(supplement.AccountNbr, supplement.PermitCode,
                supplement.PermitYear, supplement.SupplimentSeqNbr, supplement.SuppNbr, supplement.PermitMm));
            return parameters;
        }

        public void validateForwardXML(AppErrors errors, AppErrors errorsForwardToHO, AppErrors errorsForwardToIssuer, SessionContext context,
            List<PermitRuleParamVo> parameters, ODSupplementDto supplement, ref bool superLoadAutoIssuance, List<McsWorkQueueReasonsDto> reasons,
            bool isBatch, List<PermitRuleParamVo> previousParameters, ODSupplementDto previousSupplement, ODPermitDto previousPermit)
        {
            // The result is ORed with the value passed in, so a true coming in stays true whatever
            // the rules say.
            superLoadAutoIssuance = forward(errors, errorsForwardToHO, errorsForwardToIssuer, context, parameters, reasons) || superLoadAutoIssuance;
        }

        public void validateForward(AppErrors errors, AppErrors errorsForwardToHO, AppErrors errorsForwardToIssuer, SessionContext context,
            List<PermitRuleParamVo> parameters, ODSupplementDto supplement, List<McsWorkQueueReasonsDto> reasons, List<PermitRuleParamVo> previousParameters)
        {
            // The super-load flag from the forwarding rules is discarded on this path.
            forward(errors, errorsForwardToHO, errorsForwardToIssuer, context, parameters, reasons);
        }

        /// <summary>Applies the forwarding rule sets that hold; true when one asks for super-load issuance.</summary>
        private bool forward(AppErrors errors, AppErrors errorsForwardToHO, AppErrors errorsForwardToIssuer, SessionContext context,
            List<PermitRuleParamVo> parameters, List<McsWorkQueueReasonsDto> reasons)
        {
            bool superLoad = false;
            // Rule sets are chosen by the session's permit code, with no test on execution type or
            // screen.
            foreach (XElement ruleSet in ruleSets(FORWARD).Where(r => forPermit(r, context.PermitCd)))
            {
                XMLCondBussinessRuleVO rule = XEelementToXMLCondBussinessRuleVO(ruleSet, context);
                // Number errors from the conditions go into the shared errors list even when the
                // rule set then fails.
                if (!holds(rule.Conditions, parameters, errors))
                {
                    continue;
                }
                List<string> actions = rule.XMLValCommonVOObj.ActionList;
                // HO and IS are independent: a rule set with both sends its English message to
                // both lists.
                if (actions.Contains("HO"))
                {
                    errorsForwardToHO.addAppError(rule.XMLValCommonVOObj.EnMessage);
                }
                if (actions.Contains("IS"))
                {
                    errorsForwardToIssuer.addAppError(rule.XMLValCommonVOObj.EnMessage);
                }
                superLoad = superLoad || actions.Contains("SL");
                // A queue reason is added for every rule set that holds, whatever its actions,
                // including one with none.
                reasons.Add(new McsWorkQueueReasonsDto
                {
                    ReasonEnText = rule.XMLValCommonVOObj.EnMessage,
                    ReasonFrText = rule.XMLValCommonVOObj.FrMessage,
                    ReasonValue = Constants.YES
                });
            }
            return superLoad;
        }

        public void validateEdits(AppErrors hardStops, AppErrors overridable, AppErrors warnings, SessionContext context, List<PermitRuleParamVo> parameters,
            int permitSeqNbr, int screenId, string a, string b, string c)
        {
            // The screen number is compared as text against ScreenId, and only the EDIT collection
            // is read.
            foreach (XElement ruleSet in GetRulsetCollectionByPermit(permitSeqNbr, 0, context.PermitCd, screenId.ToString(), context.IsInternal))
            {
                // File rule sets have no Rule child, so the Enquiries converter takes its
                // attribute path and the message follows the user's language.
                XMLEditBusinessRuleVO rule = XEelementToXMLEditBusinessRuleVO(ruleSet, context);
                // OV is checked first and && short-circuits, so conditions of rule sets without OV
                // are never evaluated and add no errors; condition errors go into hardStops.
                if (rule.XMLValCommonVOObj.ActionList.Contains("OV") && holds(conditions(rule.Conditions), parameters, hardStops))
                {
                    overridable.addAppError(new Utility.Standard.Util.AppError(rule.XMLValCommonVOObj.EnMessage, true, true));
                }
            }
        }

        /// <summary>The common part of a rule set of the permit rules file (for the edit rules read by the database's reader too).</summary>
        private XMLValCommonVO commonOf(XElement ruleSet)
        {
            // Kept as an instance method so the Enquiries part can build the common part of a file
            // rule set without reaching the static helper.
            return common(ruleSet);
        }

        /// <summary>Whether every Condition element (the permit rules file's attributes) holds for the parameters.</summary>
        private bool holdsAll(List<XElement> conditionElements, List<PermitRuleParamVo> parameters, AppErrors errors)
        {
            // Converts the raw Condition elements to rule objects first, so file rule sets stored
            // as elements get the same test as holds applies elsewhere.
            return holds(conditions(conditionElements), parameters, errors);
        }
    }
}
