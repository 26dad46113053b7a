/*
 * Adds a getter method that returns PropertyValue unchanged.
 */
namespace GenUtil.Util.OO
{
    public partial class CdPermitDefinitionDto
    {
        public string getPropertyValue()
        {
            return PropertyValue;
        }
    }
}
