namespace GenUtil.Dto.OO.Vo
{
    /// <summary>
    /// The weight on one axle of an axle group (coo.MCS_PERMIT_AXLE_WGT).
    /// </summary>
    public class PermitAxleWgtDtoVo : McsPermitAxleWgtDto
    {
        public int AxleUid { get; set; }
        public int AxleNbr { get; set; }
        public int Weight { get; set; }
        public System.DateTime? LastUpdTs { get; set; }
    }
}
