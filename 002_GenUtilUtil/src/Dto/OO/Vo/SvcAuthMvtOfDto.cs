namespace GenUtil.Dto.OO.Vo
{
    /// <summary>
    /// An "authorized movement of" entry of a permit type (definition properties 142 English, 143 French).
    /// </summary>
    public class SvcAuthMvtOfDto
    {
        public string AuthMvtOfE { get; set; }
        public string AuthMvtOfF { get; set; }
        public string GenSvcPermitName { get; set; }
    }
}
