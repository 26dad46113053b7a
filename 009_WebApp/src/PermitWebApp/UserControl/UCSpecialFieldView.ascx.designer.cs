namespace PermitWebApp.UserControl
{
    public partial class UCSpecialFieldView
    {
        protected global::System.Web.UI.WebControls.PlaceHolder phFields;
    }
}
