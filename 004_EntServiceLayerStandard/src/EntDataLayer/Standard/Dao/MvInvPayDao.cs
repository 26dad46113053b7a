/*
 * Reads the rows that link invoices to payments, either by pay reference or by invoice, and
 * rewrites a row's payment, status and audit fields.
 */
using System.Collections.Generic;
using Utility.Standard.Dto.Enterprise;

namespace EntDataLayer.Standard.Dao
{
    /// <summary>Invoices' shares of payments (MV_INV_PAY).</summary>
    public class MvInvPayDao : DaoBase
    {
        public List<MvInvPayDto> getInvPayDtosGivenPayRefId(string payRefId)
        {
            return Query<MvInvPayDto>("SELECT * FROM dbo.MV_INV_PAY WHERE PAY_REF_ID = @payRefId", "payRefId", payRefId);
        }

        /// <summary>The invoice's newest share.</summary>
        public MvInvPayDto getMvInvPayByInvoiceID(int invoiceId)
        {
            // NULLS LAST puts rows with no LAST_UPD_TS behind stamped ones; in PostgreSQL a DESC
            // sort would otherwise put them first.
            return QueryOne<MvInvPayDto>("SELECT * FROM dbo.MV_INV_PAY WHERE INV_ID = @invId ORDER BY LAST_UPD_TS DESC NULLS LAST", "invId", invoiceId);
        }

        public void updateMvInvPayDto(MvInvPayDto dto)
        {
            // The row is picked by INV_ID and PAY_REF_ID together. LastUpdTs is taken from the
            // dto, not the database clock, so the caller sets it.
            Execute("UPDATE dbo.MV_INV_PAY SET FIN_TRANS_ID = @FinTransId, INV_PAY_STAT = @InvPayStat, LAST_UPD_USERID = @LastUpdUserid, LAST_UPD_TS = @LastUpdTs " +
                "WHERE INV_ID = @InvId AND PAY_REF_ID = @PayRefId", dto);
        }
    }
}
