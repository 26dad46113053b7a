/*
 * Answers two post-payment questions about an IRP invoice: its supplement type, which
 * ProgramAreaDao gives as the program area, and the denial amount and parent RIN recorded for the
 * invoice in MCS_IR_DENIAL.
 */
using EntDataLayer.Standard.Dao;
using EntServiceLayer.Standard.Service.IQuery;

namespace EntServiceLayer.Standard.Service.Impl.QueryService
{
    public class IRPPostPaymentQueryService : DaoBase, IIRPPostPaymentQueryService
    {
        private class Denial
        {
            public int ParentRin { get; set; }
            public decimal DenialAmt { get; set; }
        }

        private readonly ProgramAreaDao _dao;

        public IRPPostPaymentQueryService(ProgramAreaDao dao)
        {
            _dao = dao;
        }

        public string getprogAreabyInvId(int invoiceNo)
        {
            return _dao.getIrpSupplementType(invoiceNo);
        }

        public decimal getDenialInfoFromIRP(int invoiceNo, ref int denialRin)
        {
            Denial denial = QueryOne<Denial>("SELECT PARENT_RIN, DENIAL_AMT FROM dbo.MCS_IR_DENIAL WHERE INVOICE_NBR = @invoiceNo", "invoiceNo", invoiceNo);
            // With no denial row the method returns 0 and leaves denialRin as the caller set it.
            // Otherwise denialRin is overwritten with the row's parent RIN.
            if (denial == null)
                return 0;
            denialRin = denial.ParentRin;
            return denial.DenialAmt;
        }
    }
}
