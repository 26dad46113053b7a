using System.Web.UI.WebControls;

namespace PermitGenUtil.Util.CustomControls
{
    /// <summary>
    /// The text box of the first date of a date range (dd/MM/yyyy).
    /// </summary>
    public class FromDate : TextBox
    {
    }
}
