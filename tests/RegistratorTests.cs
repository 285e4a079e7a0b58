/*
 * Runs the registrator console program's Main with its console output captured, against a subkey
 * of HKLM\Software. Register stores the license file's text and a use count, and each delete
 * lowers the count until the key itself is removed.
 */
using System.IO;
using Microsoft.Win32;
using Xunit;

namespace Talterex.Tests
{
	public class RegistratorTests
	{
		const string Subkey = "TalterexTests.Registrator";

		static RegistryKey Open()
		{
			return Registry.LocalMachine.OpenSubKey(@"Software\" + Subkey);
		}

		[Fact]
		public void RegisterStoresTheFileAndCountsDeleteRemovesTheKeyAtZero()
		{
			string file = Path.Combine(Path.GetTempPath(), "Talterex.WinForms.ShortcutBar.lic");
			File.WriteAllText(file, "signed key text");
			// Registering twice raises Count to 2 and leaves one copy of the file text.
			TestSupport.Run(() => Registrator.Registrator.Main(new[] { "register", Subkey, file }));
			TestSupport.Run(() => Registrator.Registrator.Main(new[] { "register", Subkey, file }));
			using (RegistryKey key = Open())
			{
				Assert.Equal("signed key text", key.GetValue("Talterex.WinForms.ShortcutBar"));
				Assert.Equal(2, key.GetValue("Count"));
			}

			Assert.Contains("Counter decreased", TestSupport.Run(() => Registrator.Registrator.Main(new[] { "delete", Subkey })));
			using (RegistryKey key = Open())
				Assert.Equal(1, key.GetValue("Count"));
			Assert.Contains("Key deleted", TestSupport.Run(() => Registrator.Registrator.Main(new[] { "delete", Subkey })));
			Assert.Null(Open());
		}

		[Fact]
		public void BadInputPrintsTheErrorAndChangesNothing()
		{
			// With an empty argument array Main fails while reading its arguments, prints the
			// error and sets the process exit code to 1. The exit code is set back to 0 at the end
			// so later tests start clean.
			Assert.Contains("Index was outside the bounds", TestSupport.Run(() => Registrator.Registrator.Main(new string[0])));
			Assert.Equal(1, System.Environment.ExitCode);
			// Key names with a '..' segment are refused with CheckKey failed, and neither call
			// creates the test key.
			Assert.Contains("CheckKey failed", TestSupport.Run(() => Registrator.Registrator.Main(new[] { "register", @"x\..\" + Subkey, "none.lic" })));
			Assert.Contains("CheckKey failed", TestSupport.Run(() => Registrator.Registrator.Main(new[] { "delete", ".." })));
			Assert.Null(Open());
			System.Environment.ExitCode = 0;
		}
	}
}
