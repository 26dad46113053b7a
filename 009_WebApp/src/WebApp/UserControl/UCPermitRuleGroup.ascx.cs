namespace WebApp.UserControl
{
    /// <summary>
    /// Edits a rule group (its serialized text) of a permit edit ("edits") or of a special-field
    /// business rule ("SpecialFieldBR").
    /// </summary>
    public partial class UCPermitRuleGroup : System.Web.UI.UserControl
    {
        public string RuleFor { get; set; }
        public string PermitCode { get; set; }
        public int PermitSequence { get; set; }
        public string ExcludeParamCategory { get; set; }

        public string Data
        {
            get { return txtRuleGroup.Text.Trim(); }
            set { txtRuleGroup.Text = value ?? ""; }
        }
    }
}
