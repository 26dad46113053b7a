/*
 * Lists a customer's rows of dbo.MV_CUST_CR_ESCROW that have one of the given pay types and the
 * given status, highest escrow number first.
 */
using System;
using System.Collections.Generic;
using Utility.Standard.Dto.Enterprise;

namespace GenDataLayer.Dao.sql
{
    public class MvCustCrEscrowDaoSql : MvCustCrEscrowDao
    {
        private const string SQL_GET_ESCROWS =
            "SELECT ESCROW_NBR, CAN, ESCROW_PAY_TYPE, ESCROW_STAT_IND, CR_AMT_CUR FROM dbo.MV_CUST_CR_ESCROW"
            + " WHERE CAN = @CAN AND ESCROW_PAY_TYPE = ANY(@PAY_TYPES) AND ESCROW_STAT_IND = @ESCROW_STAT_IND ORDER BY ESCROW_NBR DESC";

        public List<MvCustCrEscrowDto> getCustCrEscrowDtoList(int can, List<string> payTypes, string statusInd)
        {
            // ANY compares ESCROW_PAY_TYPE with each array element, so the list is sent as an
            // array. An empty list matches no row, and a null list throws at ToArray.
            return DaoSupport.query(SQL_GET_ESCROWS, reader => new MvCustCrEscrowDto
            {
                EscrowNbr = Convert.ToInt32(reader["ESCROW_NBR"]),
                Can = Convert.ToInt32(reader["CAN"]),
                EscrowPayType = DaoSupport.text(reader, "ESCROW_PAY_TYPE"),
                EscrowStatInd = DaoSupport.text(reader, "ESCROW_STAT_IND"),
                CrAmtCur = Convert.ToDecimal(reader["CR_AMT_CUR"])
            }, "@CAN", can, "@PAY_TYPES", payTypes.ToArray(), "@ESCROW_STAT_IND", statusInd);
        }
    }
}
