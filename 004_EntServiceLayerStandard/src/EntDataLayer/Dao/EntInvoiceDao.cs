using System;
using System.Collections.Generic;
using System.Linq;
using Utility.Standard.Dto.Enterprise;

namespace EntDataLayer.Standard.Dao
{
    /// <summary>dbo.ENT_INVOICE and its fees (dbo.MV_SRVC_TRANS_FEE with dbo.CD_GL_CODE).</summary>
    public class EntInvoiceDao : BasicDao
    {
        public EntInvoiceDto getInvoice(int invId)
        {
            return query("SELECT INVOICE_NBR, ACCOUNT_NO, SESSION_NBR, PROGRAM_AREA, DESCRIPTION, INVOICE_DT, LAST_UPD_TS FROM dbo.ENT_INVOICE WHERE INV_ID = @INV_ID",
                r => new EntInvoiceDto
                {
                    InvoiceNo = get<int>(r, "INVOICE_NBR"),
                    AccountNo = get<int>(r, "ACCOUNT_NO"),
                    SessionNbr = get<int>(r, "SESSION_NBR"),
                    ProgramArea = get<string>(r, "PROGRAM_AREA"),
                    Description = get<string>(r, "DESCRIPTION"),
                    InvoiceDt = get<DateTime>(r, "INVOICE_DT"),
                    LastUpdTs = get<DateTime>(r, "LAST_UPD_TS"),
                }, "INV_ID", invId).FirstOrDefault();
        }

        public List<MvSrvcTransFeeDto> getFees(int invId)
        {
            return query("SELECT f.SRVC_TRANS_ID, i.INVOICE_NBR, f.SRVC_TRANS_FEE_NM, f.SRVC_TRANS_GL_CD, f.SRVC_FEE_AMT, g.SABHRS_ACCOUNT_CODE, g.SABHRS_ACCOUNT_FUND"
                         + " FROM dbo.MV_SRVC_TRANS_FEE f JOIN dbo.ENT_INVOICE i ON i.INV_ID = f.INV_ID LEFT JOIN dbo.CD_GL_CODE g ON g.GL_CD = f.SRVC_TRANS_GL_CD"
                         + " WHERE f.INV_ID = @INV_ID ORDER BY f.SRVC_TRANS_ID",
                r => new MvSrvcTransFeeDto
                {
                    SrvcTransId = get<int>(r, "SRVC_TRANS_ID"),
                    InvoiceNbr = get<int>(r, "INVOICE_NBR"),
                    SrvcTransFeeNm = get<string>(r, "SRVC_TRANS_FEE_NM"),
                    SrvcTransGlCd = get<string>(r, "SRVC_TRANS_GL_CD"),
                    SrvcFeeAmt = get<decimal>(r, "SRVC_FEE_AMT"),
                    SABHRSAccountCode = get<string>(r, "SABHRS_ACCOUNT_CODE"),
                    SABHRSAccountFund = get<string>(r, "SABHRS_ACCOUNT_FUND"),
                }, "INV_ID", invId);
        }
    }
}
