namespace GenUtil.Dto.OO.Vo
{
    /// <summary>
    /// A load row of the load and dimension page: the rest of its chart choice (sub-category, load
    /// type, equipment type, as shown), the vehicle's VIN and whether it is a commercial vehicle (Y/N).
    /// </summary>
    public partial class PermitLoadChartValDtoVo
    {
        public string LoadSubCategory { get; set; }
        public string ALoadType { get; set; }
        public string EquipType { get; set; }
        public string Vin { get; set; }
        public string IsCommercialVehicle { get; set; }
    }

    /// <summary>A row of a permit type's load chart (.LoadChartVal).</summary>
    public class PermitLoadChartVo
    {
        public PermitLoadChartValDtoVo LoadChartVal { get; set; }
    }
}
