using Utility.Standard.Dto.Enterprise;

namespace GenUtil.Dto.Enterprise
{
    public partial class EntClientDto
    {
        /// <summary>The client's tax number (dbo.MCS_CLIENT.TIN), 0 when none.</summary>
        public int tin { get; set; }
        /// <summary>C when the client is covered by its parent's registration (ParentRin).</summary>
        public string RinCoveInd { get; set; }
        public int ParentRin { get; set; }
        public string NscNo { get; set; }
        /// <summary>Y when the client is exempt from an NSC number.</summary>
        public string NscExempCode { get; set; }
        public BusinessClientDto bussClient { get; set; }
    }
}
