namespace Utility.Standard.Dto.UIC
{
    /// <summary>A call through the UIC connector.</summary>
    public class UICInput
    {
        public string InterfaceName { get; set; }
        public string OperationName { get; set; }
        public object ParameterDto { get; set; }
        public string UNAME { get; set; }
    }
}
