namespace PermitGenUtil.Util.CustomControls
{
    /// <summary>
    /// Whether a user control shows its values read-only or for editing (EditMode, EDIT_MODE and
    /// Edit are the same mode, as are View, VIEW, READ_ONLY_MODE and Confirmation, under the names the
    /// pages use).
    /// </summary>
    public enum UCViewMode
    {
        View,
        Edit,
        EditMode = Edit,
        EDIT_MODE = Edit,
        READ_ONLY_MODE = View,
        VIEW = View,
        Confirmation = View
    }
}
