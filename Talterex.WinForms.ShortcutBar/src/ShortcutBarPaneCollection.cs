using System.Collections;

namespace Talterex.WinForms.Controls.ShortcutBarBase
{
	/// <summary>
	/// The panes of a ShortcutBar in their order; an added pane becomes a child control of the bar's client area.
	/// </summary>
	public class ShortcutBarPaneCollection : ReadOnlyCollectionBase
	{
		private readonly ShortcutBar owner;

		internal ShortcutBarPaneCollection(ShortcutBar owner)
		{
			this.owner = owner;
		}

		public ShortcutBarPane this[int index]
		{
			get { return (ShortcutBarPane)InnerList[index]; }
		}

		public void AddRange(ShortcutBarPane[] panes)
		{
			foreach (ShortcutBarPane pane in panes)
			{
				InnerList.Add(pane);
				pane.Visible = false;
				owner.ClientArea.Controls.Add(pane);
			}
			owner.Reposition();
		}
	}
}
