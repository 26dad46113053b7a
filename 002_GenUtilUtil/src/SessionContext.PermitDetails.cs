using GenUtil.Dto.Routing.VO;

namespace GenUtil.Util
{
    /// <summary>
    /// The permit in hand in the permit wizard: its key (account, code, year, month, supplement
    /// sequence and number), the permit it is copied from (a renewal's previous permit), and the
    /// wizard's progress.
    /// </summary>
    public partial class SessionContext
    {
        /// <summary>The permit type's category (ODOWConstants.PermitCategory, definition property 101).</summary>
        public string PermitCategory { get; set; }
        public short PermitCcYy { get; set; }
        public short PermitMm { get; set; }
        public int PermitSupSeqNo { get; set; }
        public short SupplementNbr { get; set; }

        /// <summary>The same account as PermitAccountNo.</summary>
        public int AccountNumber
        {
            get { return PermitAccountNo; }
            set { PermitAccountNo = value; }
        }

        /// <summary>The same year as PermitCcYy.</summary>
        public short PermitYear
        {
            get { return PermitCcYy; }
            set { PermitCcYy = value; }
        }

        public string CopyFrmPermitCd { get; set; }
        public short CopyFrmPermitYear { get; set; }
        public short CopyFrmPermitMm { get; set; }
        /// <summary>-1 when no permit is copied (0 is a sequence number).</summary>
        public int CopyFrmPermitSupSeqNbr { get; set; } = -1;
        public short CopyFrmPermitSupNbr { get; set; }

        /// <summary>The service provider's own account when the user is one.</summary>
        public int? SrvcProviderCan { get; set; }
        public string WorkstationId { get; set; }

        /// <summary>An amendment changed the dates, the route, or the load and dimensions.</summary>
        public bool DateChange { get; set; }
        public bool RouteChange { get; set; }
        public bool LoadDimensionChange { get; set; }
        public RestrictionRangeDatesVo RestrictionRangeDates { get; set; }

        /// <summary>The wizard step the user is sent to next.</summary>
        public string ToProgram { get; set; }
        /// <summary>The transaction, "CODE - description" (code table PMTTRNS).</summary>
        public string SupplementDesc { get; set; }

        public string getIrpFunction()
        {
            return IrpFunction;
        }

        public string getPermitCd()
        {
            return PermitCd;
        }

        public short getPermitCcYy()
        {
            return PermitCcYy;
        }

        public int getPermitSupSeqNo()
        {
            return PermitSupSeqNo;
        }

        public short getSupplementNbr()
        {
            return SupplementNbr;
        }

        public void setToProgram(string toProgram)
        {
            ToProgram = toProgram;
        }

        public void setSupplementDesc(string supplementDesc)
        {
            SupplementDesc = supplementDesc;
        }
    }
}
