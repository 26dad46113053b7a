namespace Utility.Standard.Dto.UIC.LCS
{
    /// <summary>Registration types of a registrant.</summary>
    public enum RegType
    {
        NONE,
        IRP,
        UCR,
        UI,
    }
}
