namespace GenUtil.Dto.OO.Vo
{
    public partial class PermitLoadChartValDtoVo
    {
        // The row's allowed dimensions (m), the HTA-only flags, its vehicle, other load category and
        // weight class flags are McsPermitLoadChartValDto's.
        /// <summary>A project load (UCProjectLoadsDetails): its rear overhang (m), its place in the grid
        /// and whether it is ticked for deletion.</summary>
        public decimal? RearOverhang { get; set; }
        public int LoadId { get; set; }
        public bool ChkDelete { get; set; }
    }
}
