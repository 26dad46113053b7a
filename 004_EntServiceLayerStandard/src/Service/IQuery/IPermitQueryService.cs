using Utility.Standard.Dto.IRP;

namespace EntServiceLayer.Standard.Service.IQuery
{
    /// <summary>IRP permits.</summary>
    public interface IPermitQueryService
    {
        /// <summary>A permit by its number, type, year, account and supplement, or null.</summary>
        PermitDto getPermitDto(string permitNbr, string permitType, int permitYr, int can, int supNo);

        /// <summary>The activity code of a permit type (code table CD_IRP_PERMIT_TYPE); "" for an unknown type. The function does not change it.</summary>
        string getPermitActivityCode(string permitType, string irpFunction);
    }
}
