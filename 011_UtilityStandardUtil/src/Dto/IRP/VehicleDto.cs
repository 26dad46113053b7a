/*
 * Plain vehicle data: VIN, the model year as a string, and ModelMakeInd.
 */
namespace Utility.Standard.Dto.IRP
{
    /// <summary>A fleet vehicle.</summary>
    public class VehicleDto
    {
        public string VIN { get; set; }
        public string ModelCCYY { get; set; }
        public string ModelMakeInd { get; set; }
    }
}
