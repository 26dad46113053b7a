using System.Collections.Generic;

namespace GenUtil.Dto.OO.Vo
{
    /// <summary>
    /// A permit whose route the restriction analysis found restrictions on, with the limits that
    /// now apply (the restriction-notification job).
    /// </summary>
    public class RestrictionNotificationVo
    {
        public int AccountNbr { get; set; }
        public int ApplicationNbr { get; set; }
        public string PermitCode { get; set; }
        public string PermitName { get; set; }
        public short PermitYear { get; set; }
        public short PermitMm { get; set; }
        public int SupplimentSeqNbr { get; set; }
        public short SuppNbr { get; set; }
        public string PermitNumber { get; set; }
        public string LegalName { get; set; }
        public string AllowableHeight { get; set; }
        public string AllowableLength { get; set; }
        public string AllowableWidthMultiLane { get; set; }
        public string AllowableWidthTwoLane { get; set; }
        public string GroupWeight { get; set; }
        public List<RestrictionLocationVo> RestrictionLocations { get; set; }
    }
}
