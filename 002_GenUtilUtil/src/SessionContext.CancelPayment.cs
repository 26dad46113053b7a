namespace GenUtil.Util
{
    /// <summary>
    /// The permit in hand (its key with the permit wizard's, SessionContext.PermitDetails.cs) as the
    /// payment pages set it.
    /// </summary>
    public partial class SessionContext
    {
        /// <summary>
        /// The session number of the supplement in hand: the key of its transactions in the
        /// transaction log.
        /// </summary>
        public int SessionNbr { get; set; }

        public void setPermitAccountNo(int permitAccountNo)
        {
            PermitAccountNo = permitAccountNo;
        }

        public void setPermitCcYy(short permitCcYy)
        {
            PermitCcYy = permitCcYy;
        }

        public void setPermitNo(string permitNo)
        {
            PermitNo = permitNo;
        }

        public void setPermitCd(string permitCd)
        {
            PermitCd = permitCd;
        }

        public void setSupplementNbr(short supplementNbr)
        {
            SupplementNbr = supplementNbr;
        }

        public void setSessionNbr(int sessionNbr)
        {
            SessionNbr = sessionNbr;
        }

        public int getSessionNbr()
        {
            return SessionNbr;
        }
    }
}
