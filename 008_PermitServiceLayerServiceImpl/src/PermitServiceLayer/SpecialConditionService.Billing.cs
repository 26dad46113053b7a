using System;
using System.Collections.Generic;
using System.Xml.Linq;
using GenUtil.Dto.OO;
using GenUtil.Dto.OO.Vo;
using GenUtil.Util;
using GenUtil.dto;
using static PermitGenUtil.Util.SpecConditionConstants;

namespace PermitServiceLayer.Service
{
    /// <summary>
    /// The permit rules: rule sets read from the permit rules file (ODOWSettings.XMLFilesFolderForOO +
    /// PermitRules.xml), grouped in collections, each with an execution type, a reference code, the
    /// permit code and screen it is for, conditions on the rule parameters, actions and a message.
    /// </summary>
    public partial interface SpecialConditionService
    {

        List<XElement> GetRulsetCollectionByPermit(string collection, string executionType, string permitCd);

        /// <summary>The edit rule sets (collection EDIT) of the permit code on the screen.</summary>
        List<XElement> GetRulsetCollectionByPermit(int permitSeqNbr, int userControlId, string permitCd, string screenId, bool isInternal);

        IEnumerable<XElement> GetRulsetCollectionByRefCode(IEnumerable<XElement> ruleSets, string refCode, string transType = null);

        XMLCondBussinessRuleVO XEelementToXMLCondBussinessRuleVO(XElement ruleSet, SessionContext context);


        XMLDocBussinessRuleVO XEelementToXMLDocBussinessRuleVO(XElement ruleSet, SessionContext context);

        XMLGenericBussinessRuleVO XEelementToXMLGenericBussinessRuleVO(XElement ruleSet, SessionContext context);

        /// <summary>isPassed: all the rule set's conditions hold for the parameters (GEN4251 for a condition on a number that is none).</summary>
        AppErrors ValidateXMLCondBussinessRuleVO(XMLCondBussinessRuleVO ruleSet, List<PermitRuleParamVo> parameters, ref bool isPassed);


        AppErrors ValidateXMLGenericBussinessRuleVO(XMLGenericBussinessRuleVO ruleSet, List<PermitRuleParamVo> parameters, ref bool isValid);

        /// <summary>
        /// The end date of a permit starting today that lasts the duration ("&lt;count&gt; &lt;unit&gt;", D days,
        /// M months, Y years), the day before the period ends; GEN4251 when the duration is not one.
        /// </summary>
        AppErrors ValidatePermitDynamicCodeDateTime(string permitCd, int permitSeqNbr, DateTime? startDate, DateTime? endDate, string duration,
            List<PermitRuleParamVo> parameters, out DateTime expiryDate);

        /// <summary>True when the permit's period takes in a Saturday or a Sunday.</summary>
        bool ckeckdatesinWeekend(ODPermitDto permit);

        /// <summary>The rule parameters every permit has: PERMIT CODE, TRANS TYPE, NO OF LOADS, ISWEEKEND (N), and its special fields.</summary>
        List<PermitRuleParamVo> getStaticParameters(SessionContext context, ODSupplementDto supplement);

        /// <summary>
        /// The forwarding rule sets (collection FORWARD) of the permit code that hold: action HO adds its
        /// message to the head-office errors, IS to the issuer errors, SL sets superLoadAutoIssuance; each
        /// adds a queue reason.
        /// </summary>
        void validateForwardXML(AppErrors errors, AppErrors errorsForwardToHO, AppErrors errorsForwardToIssuer, SessionContext context,
            List<PermitRuleParamVo> parameters, ODSupplementDto supplement, ref bool superLoadAutoIssuance, List<McsWorkQueueReasonsDto> reasons,
            bool isBatch, List<PermitRuleParamVo> previousParameters, ODSupplementDto previousSupplement, ODPermitDto previousPermit);

        /// <summary>The same forwarding rules, without super-load issuance.</summary>
        void validateForward(AppErrors errors, AppErrors errorsForwardToHO, AppErrors errorsForwardToIssuer, SessionContext context,
            List<PermitRuleParamVo> parameters, ODSupplementDto supplement, List<McsWorkQueueReasonsDto> reasons, List<PermitRuleParamVo> previousParameters);

        /// <summary>The edit rule sets of the screen that hold with action OV add their message to the overridable errors.</summary>
        void validateEdits(AppErrors hardStops, AppErrors overridable, AppErrors warnings, SessionContext context, List<PermitRuleParamVo> parameters,
            int permitSeqNbr, int screenId, string a, string b, string c);
    }
}
