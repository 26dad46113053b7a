using System.Collections.Generic;
using EntDataLayer.Standard.Dao;
using GenServiceLayer.Standard.Service.IQuery;
using Utility.Standard.Dto.Enterprise;

namespace GenServiceLayer.Standard.Service.Query
{
    public class PaymentQueryService : IPaymentQueryService
    {
        public List<MvCustCrEscrowDto> getMvCustCrEscrowDtosAll(int can)
        {
            return EntDb.Query("SELECT * FROM dbo.MV_CUST_CR_ESCROW WHERE CAN = @CAN", reader => new MvCustCrEscrowDto
            {
                Can = EntDb.Int(reader, "CAN"),
                EscrowPayType = EntDb.Text(reader, "ESCROW_PAY_TYPE"),
                CrAmtCur = EntDb.Amount(reader, "CR_AMT_CUR"),
            }, "CAN", can);
        }
    }
}
