using System;
using System.Collections;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Talterex.WinForms.Common.Licensing;

namespace Talterex.WinForms.Common.Dialogs
{
	/// <summary>
	/// Describes a Talterex library: its title, version, copyright and licence state.
	/// </summary>
	public class AboutDialog : Form
	{
		/// <summary>
		/// Kept only so the getter can return it; the labels are filled once, in the setter.
		/// </summary>
		private Assembly referencedAssembly;
		private Label labelTitle, labelVersion, labelCopyright, labelLicense;
		private Button buttonOK;

		public AboutDialog()
		{
			// The labels stack 24 px apart from the top (12, 36, 60, 84) and are 20 px high,
			// leaving a 4 px gap between them.
			labelTitle = NewLabel(12);
			labelTitle.Font = new Font(Font, FontStyle.Bold);
			labelVersion = NewLabel(36);
			labelCopyright = NewLabel(60);
			labelLicense = NewLabel(84);
			buttonOK = new Button();
			buttonOK.Text = "OK";
			// With DialogResult set, a click closes a modal dialog with OK, and AcceptButton makes
			// Enter do the same.
			buttonOK.DialogResult = DialogResult.OK;
			// With the default 75 px button width, the right edge lands at 312, in line with the
			// labels' right edge (12 + 300).
			buttonOK.Location = new Point(237, 116);
			Controls.AddRange(new Control[] { labelTitle, labelVersion, labelCopyright, labelLicense, buttonOK });
			AcceptButton = buttonOK;
			ClientSize = new Size(324, 151);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
		}

		/// <summary>
		/// Every label starts at x 12 and is 300 px wide, which leaves 12 px of the 324 px client
		/// width on the right.
		/// </summary>
		private Label NewLabel(int top)
		{
			Label label = new Label();
			label.Location = new Point(12, top);
			label.Size = new Size(300, 20);
			return label;
		}

		/// <summary>
		/// The assembly that the dialog describes.
		/// </summary>
		public Assembly ReferencedAssembly
		{
			get { return referencedAssembly; }
			set
			{
				// The value must not be null, because the attribute lookups below reject a null
				// assembly.
				referencedAssembly = value;
				AssemblyTitleAttribute title = (AssemblyTitleAttribute)Attribute.GetCustomAttribute(value, typeof(AssemblyTitleAttribute));
				AssemblyCopyrightAttribute copyright = (AssemblyCopyrightAttribute)Attribute.GetCustomAttribute(value, typeof(AssemblyCopyrightAttribute));
				// Without an AssemblyTitleAttribute, the simple assembly name is shown instead.
				labelTitle.Text = (title != null) ? title.Title : value.GetName().Name;
				labelVersion.Text = "Version " + value.GetName().Version;
				labelCopyright.Text = (copyright != null) ? copyright.Copyright : string.Empty;
				labelLicense.Text = "License: " + GetLicenseState(value);
				// The caption reuses the resolved title, so it follows the name fallback too.
				Text = "About " + labelTitle.Text;
			}
		}

		/// <summary>
		/// The licence that EncryptedFileLicenseProvider granted to the assembly's types.
		/// </summary>
		private static string GetLicenseState(Assembly assembly)
		{
			// The first key that names a type in the assembly decides the result; keys and values
			// are read as strings.
			foreach (DictionaryEntry entry in EncryptedFileLicenseProvider.licenseInfo)
			{
				if (assembly.GetType((string)entry.Key) != null)
					return (string)entry.Value;
			}
			// Reached when the table is empty or none of its keys names a type in this assembly.
			return "Unlicensed";
		}
	}
}
