using System;

namespace Utility.Standard.Dto.IRP
{
    /// <summary>An IRP permit (dbo.MCS_IRP_PERMIT): the permit of a fleet supplement, e.g. a temporary breakdown permit (TBT) for a disabled vehicle.</summary>
    public class PermitDto
    {
        public int Can { get; set; }
        public string PermitNbr { get; set; }
        public string PermitType { get; set; }
        public int FleetNbr { get; set; }
        public int FleetExpCcyy { get; set; }
        public int SupNo { get; set; }
        public int InvoiceNbr { get; set; }
        public int DisabledVehID { get; set; }
        public DateTime? EffDt { get; set; }
    }
}
