namespace GenUtil.Dto.OO.Vo
{
    /// <summary>
    /// A load row of the load and dimension page: its chart choice (category, sub-category, load
    /// type, equipment type, as shown), the VCE weight type and slot (1 or 2) of a special-weight
    /// row, the vehicle's VIN and whether it is a commercial vehicle (Y/N).
    /// </summary>
    public partial class PermitLoadChartValDtoVo
    {
        public string LoadCategory { get; set; }
        public string LoadSubCategory { get; set; }
        public string ALoadType { get; set; }
        public string EquipType { get; set; }
        public string VceWeightType { get; set; }
        public string SpcWgtNbr { get; set; }
        public string Vin { get; set; }
        public string IsCommercialVehicle { get; set; }
    }

    /// <summary>A row of a permit type's load chart (.LoadChartVal).</summary>
    public class PermitLoadChartVo
    {
        public PermitLoadChartValDtoVo LoadChartVal { get; set; }
    }
}
