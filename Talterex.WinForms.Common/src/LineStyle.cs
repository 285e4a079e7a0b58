using System;

namespace Talterex.WinForms.Common
{
	/// <summary>
	/// LineStyle type
	/// </summary>
    [Serializable]
	public enum LineStyle
	{
        /// <summary>NoLines</summary>
        NoLines,
        /// <summary>SmallDots</summary>
        SmallDots,
        /// <summary>LargeDots</summary>
        LargeDots,
        /// <summary>Dashes</summary>
        Dashes,
        /// <summary>Solid</summary>
        Solid
    }
}
