using GenUtil.Dto.OO;

namespace PermitServiceLayer.Service
{
    public interface PermitDefFeeService
    {
        /// <summary>The fee type's descriptions and GL account; null when the fee type is unknown.</summary>
        CdPermitFeeTypeDto getCdPermitFeeTypeDto(string feeType);
    }
}
