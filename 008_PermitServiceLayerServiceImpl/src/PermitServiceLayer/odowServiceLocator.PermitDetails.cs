/*
 * Creates the services behind the permit details pages: supplement, permit, special fields and
 * their values, addresses, contacts, account, bulk transactions, special conditions, trans log,
 * load dimension, load chart and axle weight. Every getter builds a new instance on each call and
 * keeps nothing in the locator, so two callers never share a service object.
 */
using PermitServiceLayer.Service.Impl;

namespace PermitServiceLayer.Service
{
    public partial class odowServiceLocator
    {
        public static ODSupplementService getODSupplementService()
        {
            return new ODSupplementServiceImpl();
        }

        public static ODPermitService getPermitService()
        {
            return new ODPermitServiceImpl();
        }

        public static PermitSpecialFieldService getPermitSpecialFieldService()
        {
            return new PermitSpecialFieldServiceImpl();
        }

        public static PermitSpecialFieldValueService getPermitSpecialFieldValueService()
        {
            return new PermitSpecialFieldValueServiceImpl();
        }

        public static McsPermitAddrService getMcsPermitAddrService()
        {
            return new McsPermitAddrServiceImpl();
        }

        public static McsPermitContactsService getMcsPermitContactsService()
        {
            return new McsPermitContactsServiceImpl();
        }

        public static AccountService getAccountService()
        {
            return new AccountServiceImpl();
        }

        public static McsOdowBulkTransactionService getMcsOdowBulkTransactionService()
        {
            return new McsOdowBulkTransactionServiceImpl();
        }

        /// <summary>
        /// This getter's name starts with a capital G, unlike the others, and callers must use it
        /// exactly as written.
        /// </summary>
        public static SpecialConditionService GetSpecialConditionService()
        {
            return new SpecialConditionServiceImpl();
        }

        public static PermitTransLogService getTransLogService()
        {
            return new PermitTransLogServiceImpl();
        }

        public static ODLoadDimensionService getODLoadDimensionService()
        {
            return new ODLoadDimensionServiceImpl();
        }

        public static McsPermitLoadChartService getMcsPermitLoadChartService()
        {
            return new McsPermitLoadChartServiceImpl();
        }

        public static McsPermitAxleWgtService getMcsPermitAxleWgtService()
        {
            return new McsPermitAxleWgtServiceImpl();
        }
    }
}
