/*
 * Provides two License types: one keeps a key string and shows its part before a "--" marker
 * through ToString, and one for evaluation use returns a type's GUID as its key.
 */
using System;
using System.ComponentModel;

namespace Talterex.WinForms.Common.Licensing
{
	/// <summary>
	/// Represends a sharware license.
	/// </summary>
	internal sealed class SharewareLicense : System.ComponentModel.License
	{
		public override void Dispose() {}

		private string key = string.Empty;
		
		private string publicData;

		public override string LicenseKey { get { return key; } }

		public SharewareLicense(string key) 
		{
			this.key = key;

			int pos = key.IndexOf("--");
			// The two characters before "--" are dropped, so "ABC\r\n--X" gives pos 5 and "ABC"; a
			// marker at index 0 or 1 makes the length negative and Substring throws.
			publicData = (pos == -1) ? key : key.Substring(0, pos - 2);

			if (publicData != null)
				publicData = publicData.Replace("\r\n", " | ");
		}

		public override string ToString()
		{
			return publicData;
		}
	}

	/// <summary>
	/// Used for evaluation usage.
	/// </summary>
	internal sealed class EvaluationLicense : System.ComponentModel.License
	{
		public override void Dispose() {}

		private Type type;
		
		/// <summary>
		/// The key is the GUID of the type passed to the constructor.
		/// </summary>
		public override string LicenseKey { get { return type.GUID.ToString(); } }

		public EvaluationLicense(Type type)
		{
			this.type = type;
		}

		public override string ToString()
		{
			return "Evaluation";
		}
	}
}
