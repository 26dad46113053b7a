namespace GenUtil.Dto.OO.Vo
{
    /// <summary>The load row's id, and whether its weights are enhanced-permit weights only ("Y").</summary>
    public partial class PermitLoadChartValDtoVo
    {
        public int LoadId { get; set; }
        public string WeightEnhOnly { get; set; }
    }
}
