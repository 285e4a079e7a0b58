/*
 * Runs the command-line installer. The static constructor loads the component package, and Main
 * turns +Name and -Name arguments into install and uninstall passes over every component. Install
 * checks that the component is not yet registered and that the IDE is closed, puts every source
 * into the global assembly cache, and writes the AssemblyFolders registry key. It then adds
 * toolbox items either through ToolboxManager or, for the Express editions, by copying files under
 * My Documents and running the IDE with a command. Uninstall undoes the same steps, while
 * RegistryUtils and FileUtils map each version to its registry and folder paths.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.EnterpriseServices.Internal;
using IServiceProvider = System.IServiceProvider;
using System.Collections;
using System.IO;
using TalteRex.ToolboxInstaller;
using System.Diagnostics;
using System.Configuration;
using Microsoft.Win32;

namespace Talterex.ToolboxInstaller
{
	/// <summary>
	/// Member names double as command-line tokens, since Main and ShowHelp read them through
	/// Enum.GetNames; renaming a member changes the accepted arguments. Each new member also needs
	/// a case in every switch below, or it reaches their NotSupportedException defaults.
	/// </summary>
	enum VisualStudioVersion
	{
		/// <summary>
		/// Visual Studio 2005
		/// </summary>
		VS05,
		/// <summary>
		/// Visual Studio 2008
		/// </summary>
		VS08,

		VS08ExprCS,
		VS08ExprVB
	}

	static class RegistryUtils
	{
		/// <summary>
		/// Gets full path to the devenv.exe
		/// </summary>
		/// <param name="version"></param>
		/// <returns></returns>
		public static string GetVsFullPath(VisualStudioVersion version)
		{
			string vsHomeFolder = String.Empty;
            Console.WriteLine(version);
            // Each case reads the InstallDir value and appends the executable name only when a
            // folder was found; for example, an InstallDir of C:\VS\IDE\ for VS08 gives
            // C:\VS\IDE\devenv.exe.
            switch (version)
            {
                case VisualStudioVersion.VS05:
                    vsHomeFolder = GetRegistryValue("HKEY_LOCAL_MACHINE\\Software\\Microsoft\\VisualStudio\\8.0", "InstallDir");
                    if (!String.IsNullOrEmpty(vsHomeFolder))
                    {
                        vsHomeFolder = Path.Combine(vsHomeFolder, @"devenv.exe");
                    }
                    break;
                case VisualStudioVersion.VS08:
                    vsHomeFolder = GetRegistryValue("HKEY_LOCAL_MACHINE\\Software\\Microsoft\\VisualStudio\\9.0", "InstallDir");
                    if (!String.IsNullOrEmpty(vsHomeFolder))
                    {
                        vsHomeFolder = Path.Combine(vsHomeFolder, @"devenv.exe");
                    }
                    break;

                case VisualStudioVersion.VS08ExprCS:
                    vsHomeFolder = GetRegistryValue("HKEY_LOCAL_MACHINE\\SOFTWARE\\Microsoft\\VCSExpress\\9.0", "InstallDir");
                    if (!String.IsNullOrEmpty(vsHomeFolder))
                    {
                        vsHomeFolder = Path.Combine(vsHomeFolder, @"VCSExpress.exe");
                    }
                    break;
                case VisualStudioVersion.VS08ExprVB:
                    vsHomeFolder = GetRegistryValue("HKEY_LOCAL_MACHINE\\SOFTWARE\\Microsoft\\VBExpress\\9.0", "InstallDir");
                    if (!String.IsNullOrEmpty(vsHomeFolder))
                    {
                        vsHomeFolder = Path.Combine(vsHomeFolder, @"vbexpress.exe");
                    }
                    break;

                default:
                    throw new NotSupportedException("Not supported visual studio version.");
            }
            Console.WriteLine(vsHomeFolder);
			// The result is never null or empty: a missing registry value ends here as an
			// ArgumentException, which callers such as RunningVSDialog and the Express install
			// path let propagate.
			if (String.IsNullOrEmpty(vsHomeFolder))
            throw new ArgumentException("Required version of visual studio not installed.",
                    "version");
			return vsHomeFolder;
		}

		/// <summary>
		/// Gets full registry key path for the assembly folders
		/// </summary>
		/// <param name="version"></param>
		/// <param name="regKeyName"></param>
		/// <returns></returns>
		private static string GetAssemblyFoldersKey(VisualStudioVersion version, string regKeyName)
		{
			string assemblyFolderKey = null;
			switch (version)
			{
				case VisualStudioVersion.VS05:
					assemblyFolderKey = @"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\VisualStudio\8.0\AssemblyFolders\";
					break;
				case VisualStudioVersion.VS08:
					assemblyFolderKey = @"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\VisualStudio\9.0\AssemblyFolders\";
					break;
				case VisualStudioVersion.VS08ExprCS:
					assemblyFolderKey = @"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\VCSExpress\9.0\AssemblyFolders\";
					break;
				case VisualStudioVersion.VS08ExprVB:
					assemblyFolderKey = @"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\VBExpress\9.0\AssemblyFolders\";
					break;

				default:
					throw new NotSupportedException("Not supported visual studio version.");
			}

			// Every key above ends in a backslash, so regKeyName becomes a subkey; for example,
			// VS08 with MyControls gives ...\VisualStudio\9.0\AssemblyFolders\MyControls.
			return assemblyFolderKey + regKeyName;
		}

		/// <summary>
		/// Adds value to the AssemblyFolders key (in accordance with VS version) in the registry
		/// with value - path to the assembly
		/// </summary>
		/// <param name="version"></param>
		/// <param name="regKeyName"></param>
		/// <param name="assemblyPath"></param>
		public static void WriteAssemblyFolders(VisualStudioVersion version, string regKeyName, string assemblyPath)
		{
			string assemblyFolderKey = GetAssemblyFoldersKey(version, regKeyName);
            // An empty value name writes the key's default value, and Registry.SetValue creates
            // the key when it is missing; CheckAssemblyFolderExists later reads this same default
            // value.
            Registry.SetValue(assemblyFolderKey, String.Empty, assemblyPath);
		}

        public static void RemoveAssemblyFolders(VisualStudioVersion version, string regKeyName)
        {
            string assemblyFolderKey = GetAssemblyFoldersKey(version, regKeyName);
            // The key string is split into a root hive and a relative path because DeleteSubKey
            // works on an opened root; passing false makes a missing key a no-op.
            if (assemblyFolderKey.StartsWith(@"HKEY_LOCAL_MACHINE\"))
            {
                Registry.LocalMachine.DeleteSubKey(assemblyFolderKey.Substring(@"HKEY_LOCAL_MACHINE\".Length), false);
                return;
            }
            if (assemblyFolderKey.StartsWith(@"HKEY_CURRENT_USER\"))
            {
                Registry.CurrentUser.DeleteSubKey(assemblyFolderKey.Substring(@"HKEY_CURRENT_USER\".Length), false);
                return;
            }
            throw new Exception("Application configuration error. Unsupported registry key value.");
        }

        public static bool CheckAssemblyFolderExists(VisualStudioVersion version, string regkeyName)
        {
            // Registration counts as present only when the key's default value is a non-empty
            // string; a missing key, a missing value or a non-string value all read as null and
            // give false.
            string assemblyFolderKey = GetAssemblyFoldersKey(version, regkeyName);
            string value = GetRegistryValue(assemblyFolderKey, "");
            return !string.IsNullOrEmpty(value); 
        }

        private static int GetFileInstallCount(string componentName, string installCountRegistryPath)
        {
            // Registry.GetValue returns null when the key itself is missing and the default 0 when
            // only the value is missing, so both read as zero; a stored value of another type
            // makes the int? cast throw.
            var value = (int?)Registry.GetValue(installCountRegistryPath, componentName, 0);
            return value ?? 0;
        }

        private static void SetFileInstallCount(string componentName, string installCountRegistryPath, int newValue)
        {
            // Writing an int stores a DWORD, and SetValue creates the counter key on first use.
            Registry.SetValue(installCountRegistryPath, componentName, newValue);
        }

        public static int IncreaseFileInstallsCounter(string componentName, string installCountRegistryPath)
        {
            // Read, add one and write back; for example, a stored count of 2 becomes 3, and 3 is
            // returned. The steps are not atomic, so two installers running at once can lose an
            // increment.
            var installCount = GetFileInstallCount(componentName, installCountRegistryPath);
            var result = installCount + 1;
            SetFileInstallCount(componentName, installCountRegistryPath, result);
            return result;
        }

        public static int DecreaseFileInstallsCounter(string componentName, string installCountRegistryPath)
        {
            var installCount = GetFileInstallCount(componentName, installCountRegistryPath);
            // A missing or zero count returns 0 without touching the registry, so
            // GacUtils.RemoveFromGac still removes the assembly from the cache.
            if (installCount < 1)
            {
                Console.WriteLine("The component " + componentName + " does not look to be installed.");
                return 0;
            }
            var result = installCount - 1;
            // For example, a count of 1 gives 0, so the value is deleted rather than stored as
            // zero, while a count of 3 stores 2. Only the HKLM and HKCU prefixes can be split into
            // a root hive; any other configured path throws.
            if (result < 1)
            {
                if (installCountRegistryPath.StartsWith(@"HKEY_LOCAL_MACHINE\"))
                {
                    RemoveKey(Registry.LocalMachine, 
                        installCountRegistryPath.Substring(@"HKEY_LOCAL_MACHINE\".Length), 
                        componentName);
                }
                else if (installCountRegistryPath.StartsWith(@"HKEY_CURRENT_USER\"))
                {
                    RemoveKey(Registry.CurrentUser, 
                        installCountRegistryPath.Substring(@"HKEY_CURRENT_USER\".Length), 
                        componentName);
                }
                else
                {
                    throw new Exception("Application configuration error. Unsupported registry key value.");
                }
            }
            else
            {
                SetFileInstallCount(componentName, installCountRegistryPath, result);
            }
            return result;
        }
        internal static void RemoveKey(RegistryKey root, string subKey, string valueName)
        {
            // CreateSubKey opens the key writable, creating it if absent, and DeleteValue throws
            // when the value does not exist. When the deletion leaves the key with no values, the
            // key itself is removed, so an emptied counter key does not linger.
            RegistryKey key = root.CreateSubKey(subKey);
            key.DeleteValue(valueName);
            // ValueCount is read before Close, since a closed key can no longer be queried.
            bool removeCompletely = key.ValueCount == 0;


            key.Close();
            if (removeCompletely)
            {
                root.DeleteSubKey(subKey);
            }

        }

		/// <summary>
		/// Opens the subkey with the specified name for read access.
		/// </summary>
		/// <param name="key"></param>
		/// <param name="value"></param>
		/// <returns></returns>
		private static string GetRegistryValue(string key, string value)
		{
			// Any registry exception, a missing key or value, or a value that is not a string,
			// such as a DWORD, all come back as null.
			try
			{
				object valueData = Microsoft.Win32.Registry.GetValue(key, value, null);
				return valueData as string;
			}
			catch
			{
			}
			return null;
		}
	}

    class Program
    {
        /// <summary>
        /// Filled once by the static constructor before Main runs; a load failure there surfaces as
        /// a TypeInitializationException that Main's try block does not catch.
        /// </summary>
        private static readonly InstallPackage package;
        internal static string InstallCountsRegistryPath
        {
            get
            {
                // The CounterRegistryPath app setting overrides the default. The path must begin
                // with HKEY_LOCAL_MACHINE\ or HKEY_CURRENT_USER\, or DecreaseFileInstallsCounter
                // throws when a count reaches zero.
                string result = ConfigurationManager.AppSettings["CounterRegistryPath"];
                if (result == null)
                    result = @"HKEY_LOCAL_MACHINE\SOFTWARE\Talterex\Counters\";
                return result;
            }
        }

        static Program()
        {
            // Both paths are relative to the current working directory, not the executable's
            // folder: Components.xml is looked for there first, then one directory up.
            if (File.Exists("Components.xml"))
            {
                package = InstallPackage.Load("Components.xml");
            } else
            {
                package = InstallPackage.Load(@"..\Components.xml");
            }
        }

        static void Main(string[] arguments)
        {
            // Counts only actions that finished; an exception leaves it at the count reached so
            // far, and zero afterwards triggers the help text.
            int actionsDone = 0;
            try
            {
                Console.WriteLine("Start installing.");
                Console.WriteLine();
                List<VisualStudioVersion> installVersions = new List<VisualStudioVersion>();
                List<VisualStudioVersion> uninstallVersions = new List<VisualStudioVersion>();
                string[] visualStudioVersions = Enum.GetNames(typeof(VisualStudioVersion));
                // Arguments are matched exactly and case-sensitively against +Name or -Name for
                // each enum member; anything else is ignored, and a repeated argument repeats the
                // action. For example, -VS05 +VS08 installs for VS08 first and then uninstalls
                // VS05, because all installs run before any uninstall whatever the argument order.
                foreach (var command in arguments)
                {
                    foreach (string vsVersion in visualStudioVersions)
                    {
                        if (command == "+" + vsVersion)
                        {
                            installVersions.Add((VisualStudioVersion) Enum.Parse(typeof(VisualStudioVersion), vsVersion));
                        }
                        else if (command == "-" + vsVersion)
                        {
                            uninstallVersions.Add((VisualStudioVersion) Enum.Parse(typeof (VisualStudioVersion), vsVersion));
                        }
                    }
                }
                foreach(var version in installVersions)
                {
                    Install(version);
                    actionsDone++;
                }
                foreach (var version in uninstallVersions)
                {
                    Uninstall(version);
                    actionsDone++;
                }
            }
            catch (Exception ex)
            {
                // The first exception stops all remaining versions and components, and ReadLine
                // keeps the console open until Enter is pressed.
                Console.WriteLine("Exception: " + ex.Message);
                Console.WriteLine("Stack trace: " + ex.StackTrace);
                Console.ReadLine();
            }
            finally
            {
                Console.WriteLine();
                Console.WriteLine("End!");
                Console.WriteLine("Actions done: " + actionsDone);
            }
            // Also reached after an exception on the first action, so a failed run prints the help
            // text too.
            if (actionsDone == 0)
            {
                ShowHelp();
            }
        }

        private static void ShowHelp()
        {
            Console.WriteLine("\nUse: Talterex.ToolboxInstaller [+vsversion] [-vsversion]\n" +
              "  where vsversion is one of the following:");
            foreach(string vsVersion in Enum.GetNames(typeof(VisualStudioVersion)))
            {
                Console.Write("    ");
                Console.WriteLine(vsVersion);
            }
        }

        private static bool Install(VisualStudioVersion version)
        {
            bool result = true;
            // Components are processed in file order; because InstallComponent throws on failure,
            // an exception here skips every later component and version.
            foreach(var component in package.Components)
            {
                if(!InstallComponent(version, component))
                {
                    result = false;
                }
            }
            return result;
        }

        private static bool Uninstall(VisualStudioVersion version)
        {
            bool result = true;
            foreach (var component in package.Components)
            {
                if(!UninstallComponent(version, component))
                {
                    result = false;
                }
            }
            return result;
        }

        private static bool InstallComponent(VisualStudioVersion version, InstallPackage.Component component)
        {
            // Registration in AssemblyFolders marks a component as installed, so a second install
            // for the same version throws before anything is changed.
            if (RegistryUtils.CheckAssemblyFolderExists(version, component.NameWithoutSpaces))
            {
                throw new Exception("The component is already registered in the specified version of the VS. Please remove the registration if you need it to be reinstalled.");
            }

            // Shows the running-instances dialog when the IDE is open; Cancel turns into an
            // exception that ends the whole run.
            if (!VsProcess.CheckVsClosed(version))
            {
                Console.WriteLine(String.Format("Install for {0} failed.", version));
                throw new Exception("Installation interrupted by the user");
            }
            // Every source goes into the cache, whatever its Toolbox flag, and each call raises
            // that file name's install counter.
            foreach(var source in component.Sources)
            {
                var filePath = GetFileFullPath(source, component);
                Console.WriteLine("GAC install: " + filePath);
                GacUtils.InstallToGac(filePath);
            }

            Console.WriteLine("Assembly folders: " + component.BinariesPath);
            RegistryUtils.WriteAssemblyFolders(version, component.NameWithoutSpaces, component.BinariesPath);

            List<string> filesForToolBox = new List<string>();
            // ToolboxTarget is parallel to Sources, so index i selects Sources[i] only when its
            // Toolbox attribute was exactly true.
            for(int i=0; i<component.Sources.Length; i++)
            {
                if (component.ToolboxTarget[i])
                {
                    filesForToolBox.Add(component.Sources[i]);
                }
            }
            if (filesForToolBox.Count > 0)
            {
                if (version == VisualStudioVersion.VS08ExprCS || version == VisualStudioVersion.VS08ExprVB)
                {
                    //To work around bug in VS 2008 Express Visual Studio we need to copy controls 
                    //to My Documents\Visual Studio 2008\Controls\componentname
                    Console.WriteLine("VS pre-copy: " + filesForToolBox.Count);
                    FileUtils.CopyBinariesToMyDocumentsFolder(component.BinariesPath, filesForToolBox.ToArray(), version, component.Name);

                    //Running VS install
                    Console.WriteLine("VS install...");
                    // The IDE is started with a command, and this thread waits until that process
                    // exits, so the copied files must already be in place.
                    Process process = new Process();
                    process.StartInfo = new ProcessStartInfo(RegistryUtils.GetVsFullPath(version), @"/command Tools.InstallCommunityControls");
                    process.Start();
                    process.WaitForExit();
                }
                else
                {
                    // One automation instance is made per component, and the using block disposes
                    // it, closing the temporary solution unsaved and releasing the COM object.
                    // Each file's items go into a tab named after the component.
                    using (var toolBoxManager = new ToolboxManager(version))
                    {
                        foreach (var file in filesForToolBox)
                        {
                            Console.WriteLine("Installing controls from " + file);
                            toolBoxManager.InstallControls(@"WindowsApplication.zip", Path.Combine(component.BinariesPath, file), component.Name);
                        }
                    }

                }
            }
            Console.WriteLine(String.Format("Install for {0} done!", version));
            return true;
        }

        private static bool UninstallComponent(VisualStudioVersion version, InstallPackage.Component component)
        {
            // Mirrors the install check: an unregistered component makes uninstall throw before
            // anything is removed.
            if (!RegistryUtils.CheckAssemblyFolderExists(version, component.NameWithoutSpaces))
            {
                throw new Exception("The component is not registered in the specified version of the VS and registration does not need to be removed.");
            }

            if (!VsProcess.CheckVsClosed(version))
            {
                Console.WriteLine(String.Format("Uninstall for {0} failed.", version));
                throw new Exception("Component removal interrupted by the user");
            }
            // Each removal lowers the file's counter, and the assembly leaves the cache only when
            // that counter reaches zero or was never set.
            for(int i=0; i<component.Sources.Length; i++)
            {
                GacUtils.RemoveFromGac(GetFileFullPath(component.Sources[i], component));
            }

            Console.WriteLine("Assembly folders: " + component.BinariesPath);
            // Deleting this key is what marks the component as uninstalled for the checks of a
            // later run.
            RegistryUtils.RemoveAssemblyFolders(version, component.NameWithoutSpaces);

            List<string> filesForToolBox = new List<string>();
            for (int i = 0; i < component.Sources.Length; i++)
            {
                if (component.ToolboxTarget[i])
                {
                    filesForToolBox.Add(component.Sources[i]);
                }
            }
            if (filesForToolBox.Count > 0)
            {
                if (version == VisualStudioVersion.VS08ExprCS || version == VisualStudioVersion.VS08ExprVB)
                {
                    //To work around bug in VS 2008 Express Visual Studio the controls were copied 
                    //to My Documents\Visual Studio 2008\Controls\componentname
                    FileUtils.RemoveBinariesFromMyDocumentsFolder(version, component.Name);

                    //Running VS install
                    Console.WriteLine("VS install...");
                    Process process = new Process();
                    process.StartInfo = new ProcessStartInfo(RegistryUtils.GetVsFullPath(version), @"/command Tools.InstallCommunityControls");
                    process.Start();
                    process.WaitForExit();
                }
                else
                {
                    using (var toolBoxManager = new ToolboxManager(version))
                    {
                        // Deletes the whole tab named after the component, not just the items this
                        // component added.
                        toolBoxManager.Uninstall(component.Name);
                    }

                }
            }
            Console.WriteLine(String.Format("Uninstall for {0} done!", version));
            return true;
        }

        private static string GetFileFullPath(string fileName, InstallPackage.Component parentComponent)
        {
            // Path.Combine returns fileName unchanged when it is already an absolute path.
            return Path.Combine(parentComponent.BinariesPath, fileName);
        }
    }

    static class FileUtils
    {
        /// <summary>
        /// SpecialFolder.Personal is the current user's Documents folder, read once when the class
        /// is first used.
        /// </summary>
        static readonly string MyDocumentsFolder = Environment.GetFolderPath(Environment.SpecialFolder.Personal);

        /// <summary>
        /// This needs for "Workaround" bug in Express version of VS 2008
        /// </summary>
        /// <param name="sourceFolderPath"></param>
        /// <param name="filesToCopy"></param>
        public static void CopyBinariesToMyDocumentsFolder(string sourceFolderPath, string[] filesToCopy, VisualStudioVersion version, string toolboxTabName)
        {
            var targetFolderPath = GetTargetFolderPath(version, toolboxTabName);
            Console.WriteLine("Target folder: " + targetFolderPath);
            if (!Directory.Exists(targetFolderPath))
            {
                Directory.CreateDirectory(targetFolderPath);
            }
            foreach(var fileName in filesToCopy)
            {
                // Existing files of the same name are overwritten, because Copy is called with
                // overwrite set to true.
                File.Copy(Path.Combine(sourceFolderPath, fileName), Path.Combine(targetFolderPath, fileName), true);
            }
        }

        public static void RemoveBinariesFromMyDocumentsFolder(VisualStudioVersion version, string toolboxTabName)
        {
            string targetFolderPath = GetTargetFolderPath(version, toolboxTabName);
            if (Directory.Exists(targetFolderPath))
            {
                // The recursive delete removes the folder with everything in it, including files
                // this tool did not copy.
                Directory.Delete(targetFolderPath, true);
            }
        }

        private static string GetTargetFolderPath(VisualStudioVersion version, string toolboxTabName)
        {
            var result = String.Empty;
            // The three 2008 editions share one Controls folder, so a tab name maps to the same
            // directory for all of them; for example, VS08ExprCS with My Controls gives
            // <Documents>\Visual Studio 2008\Controls\My Controls.
            switch (version)
            {
                case VisualStudioVersion.VS05:
                    result = Path.Combine(MyDocumentsFolder, @"Visual Studio 2005\Controls\");
                    break;
                case VisualStudioVersion.VS08:
                    result = Path.Combine(MyDocumentsFolder, @"Visual Studio 2008\Controls\");
                    break;

                case VisualStudioVersion.VS08ExprCS:
                    result = Path.Combine(MyDocumentsFolder, @"Visual Studio 2008\Controls\");
                    break;

                case VisualStudioVersion.VS08ExprVB:
                    result = Path.Combine(MyDocumentsFolder, @"Visual Studio 2008\Controls\");
                    break;

                default:
                    throw new NotSupportedException("Not supported visual studio version.");
            }
            return Path.Combine(result, toolboxTabName);
        }
    }
}
