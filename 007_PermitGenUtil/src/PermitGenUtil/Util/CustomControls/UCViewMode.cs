namespace PermitGenUtil.Util.CustomControls
{
    /// <summary>
    /// Whether a user control shows its values read-only or for editing (EditMode and Edit are the
    /// same mode under the two names the pages use).
    /// </summary>
    public enum UCViewMode
    {
        View,
        Edit,
        EditMode = Edit
    }
}
