/*
 * Passes fee-definition and fee-type lookups to the permit fee DAO, and checks fee logic by
 * evaluating it with DataTable.
 */
using System;
using System.Collections.Generic;
using System.Data;
using GenUtil.Dto.OO;
using PermitDataLayer.Dao;
using AppError = Utility.Standard.Util.AppError;

namespace PermitServiceLayer.Service.Impl
{
    public class PermitDefFeeServiceImpl : PermitDefFeeService
    {
        public List<PermitDefFeeDto> getPermitDefFeeDtoList(string baseJuris, string permitCd, int permitSeqNbr)
        {
            return odowDaoFactory.getPermitDefFeeDao().getPermitDefFeeDtoList(baseJuris, permitCd, permitSeqNbr);
        }

        public PermitDefFeeDto checkIntoPermitDefFee(string baseJuris, string permitCd, string feeType)
        {
            return odowDaoFactory.getPermitDefFeeDao().getLatestPermitDefFee(baseJuris, permitCd, feeType);
        }

        /// <summary>
        /// The fee logic is an arithmetic expression (as DataTable.Compute reads it, e.g. "25 * 4 + 10");
        /// it must evaluate to a number.
        /// </summary>
        public AppErrors validateFeeCode(string feeLogic)
        {
            AppErrors appErrors = new AppErrors();
            try
            {
                // Compute with a null filter evaluates the expression, so "25 * 4 + 10" yields 110
                // and passes. A syntax error, or a result Convert.ToDecimal cannot turn into a
                // decimal, lands in the catch.
                Convert.ToDecimal(new DataTable().Compute(feeLogic, null));
            }
            catch (Exception ex)
            {
                // Any exception's message becomes the single error, so the caller sees the
                // evaluator's own wording.
                appErrors.addAppError(new AppError(ex.Message));
            }
            return appErrors;
        }

        public List<CdPermitFeeTypeDto> getCdPermitFeeTypeDtosByFeeOperation(string feeOperation)
        {
            return odowDaoFactory.getPermitDefFeeDao().getCdPermitFeeTypeDtosByFeeOperation(feeOperation);
        }

        public CdPermitFeeTypeDto getCdPermitFeeTypeDto(string feeType)
        {
            return odowDaoFactory.getPermitDefFeeDao().getCdPermitFeeTypeDto(feeType);
        }
    }
}
