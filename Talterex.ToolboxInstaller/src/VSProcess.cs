/*
 * Returns true once no instance of the chosen IDE is running, and false when the user cancels.
 */
using TalteRex.ToolboxInstaller;


namespace Talterex.ToolboxInstaller
{
    static class VsProcess
    {
        public static bool CheckVsClosed(VisualStudioVersion version)
        {
            RunningVSDialog dlgRunning = new RunningVSDialog();

            return dlgRunning.DoModal(version);
        }
    }
}
