namespace Utility.Standard.Dto.UIC
{
    /// <summary>A call to an outside service through the UIC connector: the interface, its operation and the request.</summary>
    public class UICInput
    {
        public string InterfaceName { get; set; }
        public string OperationName { get; set; }
        public object ParameterDto { get; set; }
        public string UNAME { get; set; }
        public string Enitity { get; set; }
    }
}
