/*
 * Hands out the cart service as a fresh instance on each call.
 */
using GenServiceLayer.service.Impl;

namespace GenServiceLayer.service
{
    public partial class GenServiceFactory
    {
        public static CartService getCartService()
        {
            return new CartServiceImpl();
        }
    }
}
