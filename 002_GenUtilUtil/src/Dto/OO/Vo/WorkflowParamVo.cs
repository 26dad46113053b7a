using Utility.Standard.Util;

namespace GenUtil.Dto.OO.Vo
{
    /// <summary>What decides where a billed application goes (work queue, head office, issuer, Thunder Bay, automatic issuance); flags Y/N: issued automatically unless the permit definition says otherwise, forwarded nowhere until a rule says so.</summary>
    public class WorkflowParamVo
    {
        public string SublectToReviewFlag { get; set; } = "N";
        public string AlwaysAutoIssuerFlag { get; set; } = "Y";
        public string AlwaysAutoIssuerRenewalFlag { get; set; } = "Y";
        public string AlwaysAutoIssuerReplacementFlag { get; set; } = "Y";
        public string AlwaysToHOFalg { get; set; } = "N";
        public string AlwaysToThunderBayFalg { get; set; } = "N";
        public string ForwardToHOFlag { get; set; } = "N";
        public string ForwardToIssuerFlag { get; set; } = "N";
        public string SuperLoadAutoIssuance { get; set; } = "N";
        public string NoOfElementsExceeded { get; set; } = "N";
        public AppErrors apperrorsForwardToHO { get; set; }
        public AppErrors appErrorsForwardToIssuer { get; set; }
    }
}
