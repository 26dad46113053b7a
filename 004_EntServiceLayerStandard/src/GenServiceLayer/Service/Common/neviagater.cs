namespace GenServiceLayer.Standard.Service.Common
{
    /// <summary>The step a validation is asked for.</summary>
    public enum neviagater
    {
        PROCEED,
    }
}
