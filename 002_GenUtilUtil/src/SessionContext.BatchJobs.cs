namespace GenUtil.Util
{
    public partial class SessionContext
    {
        public string IpAddress { get; set; }
        /// <summary>The transaction that the trans-log rows of the current change belong to.</summary>
        public int TransectionId { get; set; }
        /// <summary>The carrier's tax id and USDOT number (0: unknown), for the CVIEW carrier lookup.</summary>
        public int Tin { get; set; }
        public int UsdotNo { get; set; }

        public string getOfficeId()
        {
            return OfficeId;
        }

        public string getipAddress()
        {
            return IpAddress;
        }

        public string getWorkstationId()
        {
            return WorkstationId;
        }

        public int getTin()
        {
            return Tin;
        }

        public int getUsdotNo()
        {
            return UsdotNo;
        }
    }
}
