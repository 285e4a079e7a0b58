using System;

namespace Talterex.WinForms.Common
{
    /// <summary>
    /// Serialized as integers; LeaveNormal is zero and therefore the default.
    /// </summary>
    [Serializable]
    public enum HideSelectionStyle
    {
        LeaveNormal,    // Does not change
        TurnGray,       // Makes the selected items appear in a manner to make dull
        Hide            // Deselects the items
    }
}
