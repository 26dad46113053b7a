/*
 * Reads IRP payment plan instalments: either one instalment by its fleet, supplement and
 * instalment keys, or all those an invoice bills. Also updates an instalment's billing and payment
 * fields from its DTO.
 */
using System.Collections.Generic;
using Utility.Standard.Dto.IRP;

namespace EntDataLayer.Standard.Dao
{
    /// <summary>The instalments of IRP payment plans (MCS_IR_PAYMENT_PLAN).</summary>
    public class McsPaymentPlanDao : DaoBase
    {
        /// <summary>The fleet's instalment of the supplement.</summary>
        public McsPaymentPlanDto getMcsPaymentPlanDto(int accountNbr, short flExpCcyy, short flExpMm, short flNbr, short instalmentNbr, short supNbr)
        {
            // All six keys must match. Returns null when none does, and the first row when several
            // do.
            return QueryOne<McsPaymentPlanDto>("SELECT * FROM dbo.MCS_IR_PAYMENT_PLAN WHERE ACCOUNT_NBR = @accountNbr AND FL_EXP_CCYY = @flExpCcyy AND FL_EXP_MM = @flExpMm " +
                "AND FL_NBR = @flNbr AND INSTALMENT_NBR = @instalmentNbr AND SUP_NBR = @supNbr",
                "accountNbr", accountNbr, "flExpCcyy", flExpCcyy, "flExpMm", flExpMm, "flNbr", flNbr, "instalmentNbr", instalmentNbr, "supNbr", supNbr);
        }

        /// <summary>The instalments the invoice bills.</summary>
        public List<McsPaymentPlanDto> getMcsPaymentPlanDto(int invoiceNbr)
        {
            return Query<McsPaymentPlanDto>("SELECT * FROM dbo.MCS_IR_PAYMENT_PLAN WHERE INVOICE_NBR = @invoiceNbr", "invoiceNbr", invoiceNbr);
        }

        public void updateMcsPaymentPlanDto(McsPaymentPlanDto dto)
        {
            // Bound from the DTO's properties; the row is chosen by PlanId and only the listed
            // columns change.
            Execute("UPDATE dbo.MCS_IR_PAYMENT_PLAN SET INVOICE_NBR = @InvoiceNbr, FINANCIAL_TRANS = @FinancialTrans, SESSION_NBR = @SessionNbr, SRVC_TRANS_ID = @SrvcTransId, " +
                "PAY_PLAN_STATUS = @PayPlanStatus, PAY_DATE = @PayDate, AMT_PAID = @AmtPaid, CREDIT_M = @CreditM, OFFICE_ID = @OfficeId, LAST_UPD_TS = @LastUpdTs, " +
                "LAST_UPD_USERID = @LastUpdUserid WHERE PLAN_ID = @PlanId", dto);
        }
    }
}
