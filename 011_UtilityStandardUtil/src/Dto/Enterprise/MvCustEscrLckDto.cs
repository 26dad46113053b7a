namespace Utility.Standard.Dto.Enterprise
{
    /// <summary>A lock on a customer's escrow.</summary>
    public class MvCustEscrLckDto
    {
    }
}
