using System;
using System.Drawing;
using System.Windows.Forms;

namespace Talterex.WinForms.Controls.ShortcutBarBase
{
	/// <summary>
	/// A pane of the ShortcutBar: it holds the controls that the bar's client area shows while
	/// the pane is selected, and the images of its buttons.
	/// </summary>
	public class ShortcutBarPane : Panel
	{
		private Image largeImage;
		private Image smallImage;
		private bool captionVisible = true;

		/// <summary>
		/// The image of the pane's large button.
		/// </summary>
		public Image LargeImage
		{
			get { return largeImage; }
			set { largeImage = value; InvalidateBar(); }
		}

		/// <summary>
		/// The image of the pane's small button in the bar's bottom row.
		/// </summary>
		public Image SmallImage
		{
			get { return smallImage; }
			set { smallImage = value; InvalidateBar(); }
		}

		/// <summary>
		/// Whether the bar shows its header with the pane's Text while the pane is selected.
		/// </summary>
		public bool CaptionVisible
		{
			get { return captionVisible; }
			set
			{
				captionVisible = value;
				ShortcutBar bar = (Parent == null) ? null : Parent.Parent as ShortcutBar;
				if (bar != null)
					bar.Reposition();
			}
		}

		protected override void OnTextChanged(EventArgs e)
		{
			InvalidateBar();
			base.OnTextChanged(e);
		}

		private void InvalidateBar()
		{
			if (Parent != null && Parent.Parent != null)
				Parent.Parent.Invalidate();
		}
	}
}
