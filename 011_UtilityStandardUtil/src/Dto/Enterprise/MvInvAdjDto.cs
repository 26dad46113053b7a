namespace Utility.Standard.Dto.Enterprise
{
    /// <summary>An invoice adjustment.</summary>
    public class MvInvAdjDto
    {
    }
}
