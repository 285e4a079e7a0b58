/*
 * Tests the toolbox installer: its argument help, reading Components.xml, refusing to install
 * without the IDE's registry entry, the AssemblyFolders marker that blocks a repeat install or
 * uninstall, cancelling from the running-IDE dialog, and per-file install counters. The
 * constructor and Dispose both delete the IDE's HKLM key, so a fake InstallDir written by one test
 * does not leak into the next.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using Microsoft.Win32;
using Talterex.ToolboxInstaller;
using TalteRex.ToolboxInstaller;
using Xunit;

namespace Talterex.Tests
{
	public class ToolboxInstallerTests : IDisposable
	{
		const string VisualStudioKey = @"Software\Microsoft\VisualStudio\9.0";
		const string Component = "TalterexShortcutBar";

		public ToolboxInstallerTests()
		{
			Registry.LocalMachine.DeleteSubKeyTree(VisualStudioKey, false);
		}

		public void Dispose()
		{
			Registry.LocalMachine.DeleteSubKeyTree(VisualStudioKey, false);
		}

		/// <summary>
		/// Runs the installer as its users do: from the folder that holds Components.xml.
		/// </summary>
		static string Install(params string[] arguments)
		{
			Directory.SetCurrentDirectory(TestSupport.RepoFolder("Talterex.ToolboxInstaller"));
			// Main is not public, so it is found by reflection and invoked with the argument array
			// as its single parameter.
			MethodInfo main = typeof(Program).GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic);
			return TestSupport.Run(() => main.Invoke(null, new object[] { arguments }));
		}

		static string FakeVisualStudio()
		{
			// Creates a temporary folder and points InstallDir at it, so the installer's check for
			// an installed IDE passes.
			string folder = Path.Combine(Path.GetTempPath(), "TalterexTestsVS9");
			Directory.CreateDirectory(folder);
			Registry.SetValue(@"HKEY_LOCAL_MACHINE\" + VisualStudioKey, "InstallDir", folder);
			return folder;
		}

		[Fact]
		public void WithoutValidArgumentItPrintsTheHelp()
		{
			// Neither VS08 without a sign nor +VS2010 is accepted. The help with the four
			// supported version names is printed and no action is done.
			string output = Install("VS08", "+VS2010");
			Assert.Contains("Use: Talterex.ToolboxInstaller [+vsversion] [-vsversion]", output);
			foreach (string version in new[] { "    VS05", "    VS08", "    VS08ExprCS", "    VS08ExprVB" })
				Assert.Contains(version + Environment.NewLine, output);
			Assert.Contains("Actions done: 0", output);
		}

		[Fact]
		public void ComponentsXmlListsTheProductAssemblies()
		{
			// The file lists a single component with two sources, and only the ShortcutBar
			// assembly goes on the toolbox. The binaries path comes out absolute.
			InstallPackage package = InstallPackage.Load(Path.Combine(TestSupport.RepoFolder("Talterex.ToolboxInstaller"), "Components.xml"));
			InstallPackage.Component component = Assert.Single(package.Components);
			Assert.Equal(Component, component.NameWithoutSpaces);
			Assert.Equal(new[] { "Talterex.WinForms.Common.dll", "Talterex.WinForms.ShortcutBar.dll" }, component.Sources);
			Assert.Equal(new[] { false, true }, component.ToolboxTarget);
			Assert.True(Path.IsPathRooted(component.BinariesPath));

			string other = Path.GetTempFileName();
			File.WriteAllText(other, "<Items><Component Name=\"x\"/></Items>");
			// A document whose root is not Components is refused with an XmlException carrying
			// this message.
			Assert.Equal("Can't locate 'Components' node", Assert.Throws<XmlException>(() => InstallPackage.Load(other)).Message);
		}

		[Fact]
		public void InstallReportsAMissingVisualStudio()
		{
			// Without InstallDir the install stops before any action, with the missing-IDE
			// message.
			string output = Install("+VS08");
			Assert.Contains("Exception: Required version of visual studio not installed.", output);
			Assert.Contains("Actions done: 0", output);
		}

		[Fact]
		public void InstallPassesTheChecksAndStopsAtTheGacUnderMono()
		{
			FakeVisualStudio();
			// With the fake IDE the install gets as far as putting the first assembly from the
			// built binaries folder into the GAC, where output mentioning GacUtils appears, and no
			// AssemblyFolders marker is written.
			string output = Install("+VS08");
			string binaries = Path.GetFullPath(Path.Combine(TestSupport.RepoFolder("Talterex.WinForms.ShortcutBar"), "bin/Debug/net48"));
			Assert.Contains("GAC install: " + Path.Combine(binaries, "Talterex.WinForms.Common.dll"), output);
			Assert.Contains("GacUtils", output);
			Assert.False(RegistryUtils.CheckAssemblyFolderExists(VisualStudioVersion.VS08, Component));
		}

		[Fact]
		public void TheAssemblyFoldersMarkerBlocksASecondInstallAndItsAbsenceAnUninstall()
		{
			// A marker written by hand makes a + install report that the component is already
			// registered. Once the marker is removed, a - install reports that it is not
			// registered.
			RegistryUtils.WriteAssemblyFolders(VisualStudioVersion.VS08, Component, "/opt/talterex");
			Assert.True(RegistryUtils.CheckAssemblyFolderExists(VisualStudioVersion.VS08, Component));
			Assert.Contains("The component is already registered", Install("+VS08"));

			RegistryUtils.RemoveAssemblyFolders(VisualStudioVersion.VS08, Component);
			Assert.False(RegistryUtils.CheckAssemblyFolderExists(VisualStudioVersion.VS08, Component));
			Assert.Contains("The component is not registered", Install("-VS08"));
		}

		[Fact]
		public void CancellingTheRunningVisualStudioDialogStopsTheInstall()
		{
			string devenv = Path.Combine(FakeVisualStudio(), "devenv.exe");
			// Starts a copy of the sleep program under the IDE's executable name in the fake
			// install folder. The loop waits up to 50 × 100 ms, about five seconds, for the
			// process's main module to report that path.
			File.Copy("/bin/sleep", devenv, true);
			using (Process running = Process.Start(devenv, "60"))
			{
				for (int i = 0; i < 50 && Process.GetProcessById(running.Id).MainModule.FileName != devenv; i++)
					System.Threading.Thread.Sleep(100);
				int listed = -1;
				// The dialog must list exactly that one process, and pressing its Cancel button
				// aborts the install with the interrupted message.
				TestSupport.WhenShown<RunningVSDialog>(dialog =>
				{
					listed = TestSupport.Field<ListBox>(dialog, "listBox").Items.Count;
					TestSupport.Field<Button>(dialog, "cmdCancel").PerformClick();
				});
				string output = Install("+VS08");
				// The process is killed before the asserts, so it ends even if one of them fails.
				running.Kill();
				Assert.Equal(1, listed);
				Assert.Contains("Exception: Installation interrupted by the user", output);
			}
		}

		[Fact]
		public void InstallCountersCountPerFileAndRemoveTheirKeyAtZero()
		{
			const string path = @"HKEY_CURRENT_USER\Software\TalterexTests\Counters";
			Registry.CurrentUser.DeleteSubKeyTree(@"Software\TalterexTests", false);
			// Counters are kept per file under the given path. Two increments give 2, and two
			// decrements give 0 and delete the key. One more decrement prints that the file does
			// not look to be installed.
			Assert.Equal(1, RegistryUtils.IncreaseFileInstallsCounter("a.dll", path));
			Assert.Equal(2, RegistryUtils.IncreaseFileInstallsCounter("a.dll", path));
			Assert.Equal(1, RegistryUtils.DecreaseFileInstallsCounter("a.dll", path));
			Assert.Equal(0, RegistryUtils.DecreaseFileInstallsCounter("a.dll", path));
			Assert.Null(Registry.CurrentUser.OpenSubKey(@"Software\TalterexTests\Counters"));
			Assert.Contains("does not look to be installed", TestSupport.Run(() => RegistryUtils.DecreaseFileInstallsCounter("a.dll", path)));

			const string unsupported = @"HKEY_USERS\TalterexTests\Counters";
			// Under HKEY_USERS the increment goes through but the decrement throws a plain
			// Exception. The test then deletes what the increment created.
			RegistryUtils.IncreaseFileInstallsCounter("a.dll", unsupported);
			Assert.Throws<Exception>(() => RegistryUtils.DecreaseFileInstallsCounter("a.dll", unsupported));
			Registry.Users.DeleteSubKeyTree("TalterexTests");
		}
	}
}
