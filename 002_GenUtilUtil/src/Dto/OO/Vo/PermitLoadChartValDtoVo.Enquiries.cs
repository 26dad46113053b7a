namespace GenUtil.Dto.OO.Vo
{
    public partial class PermitLoadChartValDtoVo
    {
        // The row's allowed dimensions (m), the HTA-only flags, its vehicle, other load category,
        // weight class flags, rear overhang and place in the grid are McsPermitLoadChartValDto's.
        /// <summary>A project load (UCProjectLoadsDetails): whether it is ticked for deletion.</summary>
        public bool ChkDelete { get; set; }
    }
}
