/*
 * Decides, as a LicenseManager provider, whether a component type may be used. At design time, or
 * at run time with no saved key, SrchLic looks for an RSA-signed key in the registry and in a .lic
 * file near the assembly. If none is found it falls back to a 30-day evaluation clock kept in the
 * registry, then saves the chosen key in the license context. At run time, a saved key equal to
 * the type's GUID string goes back to the evaluation clock, and any other saved key is checked as
 * a shareware key with an expiry date. When no license results, the type is removed from
 * licenseInfo and an expiry dialog is shown.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Text;
using System.Security.Cryptography;
using System.Globalization;
using Microsoft.Win32;
using Talterex.WinForms.Common.Dialogs;

namespace Talterex.WinForms.Common.Licensing
{
	/// <summary>
	/// Contains license information about Xtreme product libraries.
	/// </summary>
	public sealed class EncryptedFileLicenseProvider : LicenseProvider
	{
		// This class will be instantiated by the LicenseManager
		// when the following attribute is applied to a class:
		//    [LicenseProvider(typeof(EncryptedFileLicenseProvider))]

		// Begin WinForms features license code

		internal static SortedList licenseInfo = new SortedList();
		/// <summary>
		/// This per-instance state is shared between calls: GetLicense resets it, GenEvLic sets it
		/// and ShowBox reads it. MinValue means no evaluation date is known.
		/// </summary>
		private DateTime expireDate = DateTime.MinValue;

		/// <summary>
		/// This is the public half of the RSA key that IsKeyValid uses to verify key signatures.
		/// </summary>
		private static string publicKey = @"<RSAKeyValue><Modulus>s+URLWcUNInZBKuVUEG8I6ishDm7+F97U0j7zwm0ZKkrto0nZZsolJ/fIqAEodAu1qaN0i6rJW+gwiCx4X6sQzOlnVi2kUSYheEcWYFNABPcDpN25cMX4d/nJKh68dV+sCyG3gS3jkPeyqI8MtRPJNXZIotusxR8fiml/3+3Ahk=</Modulus><Exponent>AQAB</Exponent></RSAKeyValue>";

		public override License GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions)
		{
			License lic = null;
			// Reset first so that a date left over from an earlier type does not appear in this
			// type's dialog.
			expireDate = DateTime.MinValue;

			if (context != null)
			{
				if (context.UsageMode == LicenseUsageMode.Designtime)
				{
					lic = SrchLic(context, type);
				}
				else
				{
					string lKey = context.GetSavedLicenseKey(type, null);
					if (lKey != null)
					{
						// if evaluation mode - key equals class guid
						if(type.GUID.ToString() == lKey)
						{
							lic = GenEvLic(type);
						}
						else	// if shareware mode
						{
							lic = CheckShLicValid(lKey, type);
						}
					}
					else
					{
						lic = SrchLic(context, type);
					}
				}
			}

			if(lic != null)
			{
				// licenseInfo is static, so every provider instance shares it, with entries keyed
				// by the type's full name.
				licenseInfo[type.ToString()] = lic.ToString();
			}
			else
			{
				licenseInfo.Remove(type.ToString());
				ShowBox(type);
			}

			return lic;
		}

		private bool IsTalterex(object instance)
		{
			return ApplicationIsATalterexSample() || IsOurDialog(instance);
		}

		private bool IsOurDialog(object instance)
		{
			bool bRes = false;

			if(instance is Control)
			{
				// Only a control inside a Form counts, so a non-control or a control with no
				// top-level form yields false.
				Form frm = ((Control)instance).TopLevelControl as Form;
				
				if(frm != null)
				{
					// get full class name
					string frmClassName = frm.GetType().ToString();
					string dhNamespace  = typeof(DrawHelpers).Namespace;	// Talterex.WinForms.Common
					
					// get "Talterex" or "Xtreme" from system namespace
					string[] namespaceArr = dhNamespace.Split('.');
					
					// The comparison runs only when the first namespace segment is longer than
					// seven characters. The form's full type name must then start with the first
					// two segments, so a form type under Talterex.WinForms matches.
					if(namespaceArr[0].Length > 7)	// greater than System.
					{
						bRes = frmClassName.StartsWith(namespaceArr[0] + '.' + namespaceArr[1]);
					}
				}
			}

			return bRes;
		}

		/// <summary>
		/// Checks for the validity of the shareware license.
		/// </summary>
		/// <param name="key"> License key.</param>
		/// <param name="type"> Control Type.</param>
		/// <returns> License if license key is valid, null otherwise.</returns>
		private License CheckShLicValid(string key, Type type)
		{
			License lic = null;

			// The key must split on newlines into exactly three parts: the assembly name, a second
			// part not checked here, and an expiry date. The key stays valid through the expiry
			// moment itself.
			string [] arr = key.Split((char)'\n');

			if (arr.Length == 3) // assembly name, Talterex namespace, expiration is Kay is identified as trial key for shareware version.
			{
				string assemblyName = type.Assembly.GetName().Name;
				if (assemblyName.Equals(arr[0].Trim()))
				{
					// This local is separate from the field, so a shareware expiry never reaches
					// ShowBox. The date is parsed with the invariant culture, and a bad date
					// throws; IsKeyValid swallows that, but the run-time path in GetLicense does
					// not.
					DateTime expireDate = DateTime.Parse(arr[2],System.Globalization.DateTimeFormatInfo.InvariantInfo);

					if (expireDate.CompareTo(DateTime.Now)>=0)
					{
						lic = new SharewareLicense(key);
					}
				}
			}

			return lic;
		}

		private bool ApplicationIsATalterexSample()
		{
			object[] custAtt = Assembly.GetAssembly(this.GetType()).GetCustomAttributes(false);
			string companyName = string.Empty;
			foreach (object curAtt in custAtt)
			{
				if (curAtt.GetType() == typeof(AssemblyCompanyAttribute))
				{
					companyName += ((AssemblyCompanyAttribute)(curAtt)).Company;
					break;
				}
			}

			// get company attribute of sample assembly
			{
				string sampleCompanyName = string.Empty;
				Assembly sampleAssembly = Assembly.GetEntryAssembly();
				if (sampleAssembly != null)
				{
					custAtt = sampleAssembly.GetCustomAttributes(false);
					foreach (object curAtt in custAtt)
					{
						if (curAtt.GetType() == typeof(AssemblyCompanyAttribute))
						{
							sampleCompanyName += ((AssemblyCompanyAttribute)(curAtt)).Company;
							break;
						}
					}
				}
				// When neither assembly carries an AssemblyCompanyAttribute, both names stay empty
				// and the result is true. A null entry assembly is compared as an empty name.
				return companyName == sampleCompanyName;
			}
		}

		private License SrchLic(LicenseContext context, Type type)
		{
			License lic = null;
			// if missing or invalid, attempt to read key from registry
			
			string keyName = type.Assembly.GetName().Name;

			string keyLic = keyName;

			string[] keyArr = keyLic.Split('.');

			// The assembly name needs at least two dot-separated parts. For
			// Talterex.WinForms.Common this opens HKLM\Software\Talterex.WinForms and reads the
			// value named Talterex.WinForms.Common.
			string keyResearch = string.Format("{0}.{1}", keyArr[0], keyArr[1]);

			RegistryKey rKey = Registry.LocalMachine.OpenSubKey("Software\\" + keyResearch);
			
			if (rKey != null) 
			{
				string s = (string)rKey.GetValue(keyName);
				lic = IsKeyValid(s, type);
			}

			// Search Assembly Folder
			string sa = null;
			if (context != null)
			{
				ITypeResolutionService res = 
					(ITypeResolutionService)context.GetService(typeof(ITypeResolutionService));
				if (res != null)
				{
					sa = res.GetPathOfAssembly(type.Assembly.GetName());
				}
			}
			if (sa == null)
			{
				sa = type.Module.FullyQualifiedName;
			}

			string pf = "\\" + keyName + ".lic";
			string dn = Path.GetDirectoryName(sa);
			string tf = dn + pf;

			// The assembly's folder is probed first, then two levels up, then a Components folder
			// two levels up, then three levels up. The first file that exists wins.
			if ( !File.Exists(tf) )
			{
				tf = dn + @"\..\.." + pf;
				if ( !File.Exists(tf) )
				{
					tf = dn + @"\..\..\Components" + pf;
					if ( !File.Exists(tf) )
					{
						tf = dn + @"\..\..\.." + pf;

						if ( !File.Exists(tf) )
						{
							tf = null;
						}
					}
				}
			}
			if (tf != null)
			{
				Stream stream = new FileStream(tf, FileMode.Open, FileAccess.Read, FileShare.Read);
				StreamReader reader = new StreamReader(stream);
				string k = reader.ReadToEnd();
				reader.Close();
				// A found file replaces any registry result, even when the file's key turns out
				// invalid.
				lic = IsKeyValid(k, type);
			}

			if (lic == null)
			{
				lic = GenEvLic(type);
			}

			if (lic != null)
			{
				// GetLicense calls this only with a non-null context, and the key saved here is
				// what its run-time branch later reads.
				context.SetSavedLicenseKey(type, lic.LicenseKey); 
			}

			return lic;
		}

		private License GenEvLic(Type type)
		{
			License lic = null;

			// try to access license key from registry
			string className = type.GUID.ToString().ToUpper();

			string strLicK = string.Format(@"Licenses\{0}", GlobalConstants.lid).ToUpper();

			RegistryKey pKey = null;
			try 
			{
				try
				{
					// Writing under HKCR can fail without admin rights. On Windows major version 6
					// or later the per-user hive is used instead; on earlier versions the error
					// propagates.
					pKey = Registry.ClassesRoot.CreateSubKey(strLicK);
				}
				catch (Exception)
				{
					if (Environment.OSVersion.Version.Major >= 6)
					{
						// App don't have admin rigts. Write to user can store license.
						pKey = Registry.CurrentUser.CreateSubKey(@"Software\Talterex\" + strLicK);
					}
					else
						throw;
				}
				// The first call stores the current time in ticks under the type's GUID, and later
				// calls read it back, so the period counts from first use.
				string sTime = (string)pKey.GetValue(className, string.Empty);
				if (sTime.Length == 0)
				{
					DateTime dt = DateTime.Now;
					sTime = dt.Ticks.ToString();
					pKey.SetValue(className, sTime);
				}
				TimeSpan ts1 = new TimeSpan(long.Parse(sTime));
				DateTime dtNow = DateTime.Now;
				TimeSpan ts2 = new TimeSpan(dtNow.Ticks);
				TimeSpan ts = ts2.Subtract(ts1);
				// For example, with first use at day 0, a check 29.9 days later issues an
				// EvaluationLicense, but a check at 30.0 days issues none.
				if (ts.TotalDays < 30)
				{
					lic = new EvaluationLicense(type);
				}
				// This is set even after the period ends, so ShowBox can show the date it ended.
				expireDate = new DateTime(ts1.Add(TimeSpan.FromDays(30)).Ticks).Date;	// set date without time part
			}
			finally
			{
				if (pKey != null)
				{
					pKey.Close();
				}
			}

			return lic;
		}

		private License IsKeyValid(string key, Type type)
		{
			License lic = null;

			// Any exception is swallowed and yields null, such as a null key from a missing
			// registry value, bad Base64, or a bad date in the payload.
			try
			{
				int i = key.IndexOf("--");
				if (i != -1)
				{
					// The payload ends two characters before "--", and the signature starts four
					// characters after it. For the text "P\r\n--\r\nS", the payload is "P" and the
					// signature is "S".
					string publicKeyLic = key.Substring(0, i - 2);
					string val = key.Substring(i + 4);

					byte[] data = Encoding.Unicode.GetBytes(publicKeyLic);
					byte[] sign = Convert.FromBase64String(val);

					RSACryptoServiceProvider rsaCsp = new RSACryptoServiceProvider(1024);
					rsaCsp.FromXmlString(publicKey);

					SHA1 sha1 = SHA1CryptoServiceProvider.Create();
					// The payload's UTF-16 bytes are checked against the Base64 signature using
					// SHA-1, and only a verified payload goes on to the shareware checks.
					bool valid = rsaCsp.VerifyData(data, sha1, sign);

					if (valid)
					{
						lic = CheckShLicValid(publicKeyLic, type);
					}
				}
			}
			catch
			{
			}
			return lic;
		}

		public void ShowBox(Type type)
		{
			// The last segment of the type's full name is shown as the product name.
			string[] ts = type.ToString().Split('.');

			string info;
			if (expireDate != DateTime.MinValue)
			{
				info = string.Format("expired \"{0}\"", expireDate.ToShortDateString());
			}
			else
				info = "has expired";

			string strFullInfo = 
				string.Format("Thank you for trying Xtreme {0} for .NET WinForms.\r\n" +
							  "Your evaluation period {1}.\r\n" +
							  "Please contact Talterex Technical Support if you require\r\n" +
							  "additional time for evaluation or Talterex Sales Team\r\n" +
							  "if you are interested in purchasing a retail license.\r\n" +
							  "Contact information can be found on our website at",
							  ts[ts.Length-1], info);

			ExpireDlg tmpBox = new ExpireDlg();
			tmpBox.SetText(strFullInfo);
			tmpBox.ShowDialog();
			tmpBox.Dispose();
		}

		// End WinForms features license code
	}
} // namespace Talterex.WinForms.Common.Licensing
