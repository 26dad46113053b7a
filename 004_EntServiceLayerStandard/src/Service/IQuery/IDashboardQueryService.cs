using System.Data;
using Utility.Standard.Util;

namespace EntServiceLayer.Standard.Service.IQuery
{
    /// <summary>The program figures of a customer shown on the inquiry.</summary>
    public interface IDashboardQueryService
    {
        bool serviceProviderHasAccess(int srvcProviderCan, int can, int year, int quarter);
        bool serviceProviderHasAccessPermit(int srvcProviderCan, int can);
        bool serviceProviderHasAccessIRP(int srvcProviderCan, int can);
        decimal GetTotalOutstandingDueForIfta(int can, int srvcProviderCan);
        decimal GetTotalOutstandingDueForFTAX(int can);
        /// <summary>The permit account of a customer: ACCOUNT_NBR, AC_STAT_IND.</summary>
        DataSet getPermitInsuranceDets(int can);
        /// <summary>One page of the invoiced licence supplements of an account.</summary>
        DataSet getInvoicedLicSuppementInfo(int can, int licId, int page, string sortColumn, SortDirection sortDirection, int pageSize, ref int total);
    }
}
