using System;

namespace Talterex.WinForms.Common
{
    /// <summary>
    /// Serialized by numeric value, so reordering members changes saved layouts.
    /// </summary>
    [Serializable]
    public enum ContentLayoutType
    {
        TextOnly,       // Icon graphic will not be shown
        ImageOnly,      // Text will not be displayed
        ImageWithText   // Both text and icon graphic will appear
    }
}
