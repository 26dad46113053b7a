namespace GenUtil.Dto.OO.Vo
{
    /// <summary>Whether the load row's weights are enhanced-permit weights only ("Y"); its id is LoadId.</summary>
    public partial class PermitLoadChartValDtoVo
    {
        public string WeightEnhOnly { get; set; }
    }
}
