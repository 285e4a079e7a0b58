/*
 * Adds and removes assemblies in the global assembly cache, while a registry counter keyed by file
 * name records how many installs share each file.
 */
using System.Windows.Forms;
using System.EnterpriseServices.Internal;
using TalteRex.ToolboxInstaller;
using System.IO;

namespace Talterex.ToolboxInstaller
{
    static class GacUtils
    {
        static readonly Publish publisher = new Publish();

        public static void InstallToGac(string assemblyPath)
        {
            publisher.GacInstall(assemblyPath);
            RegistryUtils.IncreaseFileInstallsCounter(Path.GetFileName(assemblyPath), Program.InstallCountsRegistryPath);
        }

        public static void RemoveFromGac(string assemblyPath)
        {
            var counterValue = RegistryUtils.DecreaseFileInstallsCounter(Path.GetFileName(assemblyPath), Program.InstallCountsRegistryPath);
            // The assembly leaves the cache only when no install still counts on it; for example,
            // a count of 2 drops to 1 and the file stays.
            if (counterValue == 0)
            {
                publisher.GacRemove(assemblyPath);
            }
        }
    }
}
