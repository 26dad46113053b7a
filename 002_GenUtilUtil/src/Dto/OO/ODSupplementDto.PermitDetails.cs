namespace GenUtil.Dto.OO
{
    /// <summary>
    /// What the permit details page (the wizard's general step) keeps on the supplement.
    /// </summary>
    public partial class ODSupplementDto
    {
        public int PermitDefSeqNbr { get; set; }
        /// <summary>"Y" fleet, "N" individual, empty when the permit type offers no choice.</summary>
        public string FleetPermitF { get; set; }
        /// <summary>A certificate's annual permit number.</summary>
        public string RefsAnPermitNbr { get; set; }
        public int PermitCount { get; set; }
        public string TariffF { get; set; }
        public string ReportF { get; set; }
        public int? NoOfLoads { get; set; }
        public string FarmPlateNbr { get; set; }
        public short PreviousNbrOfPermitPurchased { get; set; }
        public short NoOfActivePermitsCreatedInPrevYear { get; set; }
        /// <summary>The session (service transaction) that opened the supplement.</summary>
        public int SessionNbr { get; set; }
        /// <summary>The load/dimension record of the supplement (coo.MCS_PERMIT_ODOW_LOAD_DIM).</summary>
        public int LdUid { get; set; }

        public int getSupplimentSeqNbr()
        {
            return SupplimentSeqNbr;
        }

        public int getSessionNbr()
        {
            return SessionNbr;
        }
    }
}
