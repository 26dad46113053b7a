using Utility.Standard.Util;

namespace GenUtil.Dto.OO.Vo
{
    /// <summary>What decides where a billed application goes (work queue, head office, issuer, Thunder Bay, automatic issuance); flags Y/N.</summary>
    public class WorkflowParamVo
    {
        public string SublectToReviewFlag { get; set; }
        public string AlwaysAutoIssuerFlag { get; set; }
        public string AlwaysAutoIssuerRenewalFlag { get; set; }
        public string AlwaysAutoIssuerReplacementFlag { get; set; }
        public string AlwaysToHOFalg { get; set; }
        public string AlwaysToThunderBayFalg { get; set; }
        public string ForwardToHOFlag { get; set; }
        public string ForwardToIssuerFlag { get; set; }
        public string SuperLoadAutoIssuance { get; set; }
        public string NoOfElementsExceeded { get; set; }
        public AppErrors apperrorsForwardToHO { get; set; }
        public AppErrors appErrorsForwardToIssuer { get; set; }
    }
}
