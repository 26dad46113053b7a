using System.Collections.Generic;

namespace GenUtil.Dto.Enterprise
{
    /// <summary>
    /// The client's name, numbers and addresses that the permit details page shows.
    /// </summary>
    public partial class EntClientDto
    {
        public int uid { get; set; }
        /// <summary>"C" when the client is covered by its parent's CVOR (ParentRin).</summary>
        public string RinCoveInd { get; set; }
        public long ParentRin { get; set; }
        public string NscNo { get; set; }
        /// <summary>"Y" when the client's permits carry an exemption code.</summary>
        public string NscExempCode { get; set; }
        public EntBussClientDto bussClient { get; set; }
        public List<EntClientAddressDto> address { get; set; }
    }
}
