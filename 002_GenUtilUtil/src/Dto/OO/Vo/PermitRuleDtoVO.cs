namespace GenUtil.Dto.OO.Vo
{
    /// <summary>
    /// A permit rule record, as the IUCPermitRule control interface hands them; nothing in the first
    /// commit reads or writes its members.
    /// </summary>
    public class PermitRuleDtoVO
    {
    }
}
