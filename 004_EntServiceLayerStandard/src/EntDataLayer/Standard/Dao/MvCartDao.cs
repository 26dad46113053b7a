/*
 * Reads a cart by id and sets its payer; the update writes only PAYER_CAN and stamps LAST_UPD_TS
 * with the database's current time.
 */
using Utility.Standard.Dto.Enterprise;

namespace EntDataLayer.Standard.Dao
{
    /// <summary>Carts (MV_CART).</summary>
    public class MvCartDao : DaoBase
    {
        public MvCartDto getMvCartDto(int cartId)
        {
            return QueryOne<MvCartDto>("SELECT * FROM dbo.MV_CART WHERE CART_ID = @cartId", "cartId", cartId);
        }

        public void updateMvCartDto(MvCartDto dto)
        {
            Execute("UPDATE dbo.MV_CART SET PAYER_CAN = @PayerCan, LAST_UPD_TS = CURRENT_TIMESTAMP WHERE CART_ID = @CartId", dto);
        }
    }
}
