/*
 * Drives a Visual Studio instance through DTE automation to add assemblies to a named toolbox tab,
 * or to delete that tab. The constructor starts an instance by ProgID into a static field, so all
 * managers share the latest one. Initialize registers the object as the thread's COM message
 * filter so calls rejected while the IDE is busy are retried; Dispose closes the solution unsaved,
 * releases the instance and unregisters the filter. InstallControls first adds a throwaway project
 * from a template in a temp folder, then polls for the window and its tabs before adding items.
 */
using System;
using System.Runtime.InteropServices;
using System.IO;


using EnvDTE;
using EnvDTE80;


namespace Talterex.ToolboxInstaller
{
    class ToolboxManager : IOleMessageFilter, IDisposable
    {
        /// <summary>
        /// Installs a message filter for the calling thread and returns the previous one; passing
        /// null removes the current filter.
        /// </summary>
        [DllImport("ole32.dll")]
        private static extern int CoRegisterMessageFilter(
            IOleMessageFilter newFilter,
            out IOleMessageFilter oldFilter);
    

        /// <summary>
        /// Static, so constructing a second manager replaces the instance the first one uses.
        /// </summary>
        static DTE DesignTimeEnvironment;
        private String studioId;

        public ToolboxManager(VisualStudioVersion version)
        {
            // Any version other than VS05, Express editions included, maps to the 9.0 ProgID.
            this.studioId = (version == VisualStudioVersion.VS05) ? "8.0" : "9.0";
            RecreateStudio(this.studioId);
        }

        private static void RecreateStudio(string studioId)
        {
            // GetTypeFromProgID gives null when the ProgID is not registered, which is turned into
            // an exception here.
            Type type = Type.GetTypeFromProgID("VisualStudio.DTE." + studioId);

            if (type == null)
            {
                throw new Exception("Failed to get Visual Studio type instance. Type.GetTypeFromProgID returned null.\nToolbox items will not be processed.");
            }

            // Starts a new COM server instance; InstallControls repeats this call when the current
            // instance stops answering.
            DesignTimeEnvironment = (DTE)System.Activator.CreateInstance(type, true);
        }

        ~ToolboxManager()
        {
            // The finalizer routes into Dispose, which suppresses finalization first, so the
            // cleanup runs at most once per object.
            this.Dispose();
        }

        public void Dispose()
        {
            // Any failure is swallowed and the steps after it are skipped; for example, if Close
            // throws, the COM object is not released and the filter stays registered.
            try
            {
                GC.SuppressFinalize(this);

                DesignTimeEnvironment.Solution.Close(false);
                Marshal.ReleaseComObject(DesignTimeEnvironment);

                IOleMessageFilter oldFilter;
                CoRegisterMessageFilter(null, out oldFilter);
            }
            catch
            {
            }
        }

        public void Initialize()
        {
            IOleMessageFilter oldFilter;
            // Must run on the thread that later makes the DTE calls, for the retry behaviour in
            // RetryRejectedCall to apply there.
            CoRegisterMessageFilter(this, out oldFilter);
        }

        #region Install
        /// <summary>
        /// Returns true only when the tab holds more items after the adds than before. A failure to
        /// reach the solution returns false after a message box, while a missing window or tab
        /// collection throws.
        /// </summary>
        public bool InstallControls(string projectTemplate,
            string assemblyPath, string toolboxTabName)
        {
            const string mainWindowGuid = "{B1E99781-AB81-11D0-B683-00AA00A3EE26}";

            // Only the unique name of the temp file is used, as the project name and folder; the
            // zero-byte temp file itself is deleted.
            string tempFile = Path.GetTempFileName();
            File.Delete(tempFile);
            string fileName = Path.GetFileNameWithoutExtension(tempFile);
            // For example, a temp file C:\Temp\tmp1A2.tmp gives the name tmp1A2 and the folder
            // C:\Temp\tmp1A2; this relies on GetTempPath ending in a backslash.
            string directory = string.Format("{0}{1}", Path.GetTempPath(), fileName);

            Solution2 solution = null;

            try
            {
                // Reading Solution is the first call to the instance, so a dead or closed IDE
                // shows up here.
                solution = DesignTimeEnvironment.Solution as Solution2;

            }
            catch (Exception)
            {
                // Releases the broken instance and starts a new one; only one recreate is tried
                // before giving up.
                Marshal.ReleaseComObject(DesignTimeEnvironment);
                RecreateStudio(studioId);

                try
                {
                    solution = DesignTimeEnvironment.Solution as Solution2;
                }
                catch (Exception ex2)
                {
                    System.Windows.Forms.MessageBox.Show
                        ("Got an exception when recreating Visual Studio instance:\n" + ex2.Message +
                        "\n\nThis means the controls are not installed to the " + this.studioId + " toolbox.",
                            System.Windows.Forms.Application.ProductName,
                            System.Windows.Forms.MessageBoxButtons.OK,
                            System.Windows.Forms.MessageBoxIcon.Error
                        );

                    return false;
                }
            }

            string project_template = solution.GetProjectTemplate(projectTemplate, "CSharp");
            System.Console.WriteLine("CSharp: " + project_template);

            // Falls back to the VisualBasic project template when the CSharp one is not found.
            if (project_template == null)
            {
                project_template = solution.GetProjectTemplate(projectTemplate, "VisualBasic");
            }
            System.Console.WriteLine("Final: " + project_template);

            // The project is created in the temp folder under the temp name; Exclusive false adds
            // it to the current solution, which Dispose later closes without saving.
            solution.AddFromTemplate(project_template, directory, fileName, false);


            Window w = null;

            // Always runs all ten passes, even after success; if all fail, w stays null and the
            // install stops with an exception.
            for (int i = 0; i < 10; i++)
            {
                try
                {
                    w = DesignTimeEnvironment.Windows.Item(mainWindowGuid);
                    w.Visible = true;
                }
                catch (Exception)
                {
                    System.Threading.Thread.Sleep(1000);
                }
            }

            if (w == null)
            {
                throw new Exception("Failed to get the Visual Studio main window.\nToolbox items will not be processed.");
            }

            ToolBox toolbox = (ToolBox)w.Object;

            ToolBoxTab tabComponents = null;

            ToolBoxTabs toolboxTabs = null;

            // Like the window loop, this always makes ten passes and sleeps only after a failed
            // read.
            for (int i = 0; i < 10; i++)
            {
                try
                {
                    toolboxTabs = toolbox.ToolBoxTabs;
                }
                catch (Exception ex)
                {
                    System.Console.WriteLine("Getting tab collection: " + ex.Message);
                    System.Threading.Thread.Sleep(1000);
                }
            }

            if (toolboxTabs == null)
            {
                throw new Exception("Failed to get the Visual Studio toolbox tabs.\nToolbox items will not be processed.");
            }

            // Tab names are compared exactly and case-sensitively, and the first match wins.
            foreach (ToolBoxTab tab in toolboxTabs)
            {
                if (tab.Name == toolboxTabName)
                {
                    tabComponents = tab;
                    break;
                }
            }

            if (tabComponents == null)
            {
                tabComponents = toolbox.ToolBoxTabs.Add(toolboxTabName);
            }

            tabComponents.Activate();

            // The count is taken before the add so the return value can tell whether the tab
            // actually grew.
            int initial_count = tabComponents.ToolBoxItems.Count;

            tabComponents.ToolBoxItems.Add(Path.GetFileNameWithoutExtension(assemblyPath), assemblyPath,
                        vsToolBoxItemFormat.vsToolBoxItemFormatDotNETComponent);

            int final_count = tabComponents.ToolBoxItems.Count;

            // A second Add is made when the first left the count unchanged; the method returns
            // whether the tab gained items.
            if (final_count == initial_count)
            {
                tabComponents.ToolBoxItems.Add(Path.GetFileNameWithoutExtension(assemblyPath), assemblyPath,
                        vsToolBoxItemFormat.vsToolBoxItemFormatDotNETComponent);
            }

            return tabComponents.ToolBoxItems.Count > initial_count;
        }
        #endregion

        #region Uninstall
        /// <summary>
        /// Unlike InstallControls, this makes a single attempt at the window with no retry, so a
        /// busy or dead instance throws to the caller. A missing tab is left alone.
        /// </summary>
        public void Uninstall(string toolboxTabName)
        {
            const string mainWindowGuid = "{B1E99781-AB81-11D0-B683-00AA00A3EE26}";

            Window w = DesignTimeEnvironment.Windows.Item(mainWindowGuid);

            ToolBox toolbox = (ToolBox)w.Object;

            ToolBoxTab tabComponents = null;

            foreach (ToolBoxTab tab in toolbox.ToolBoxTabs)
            {
                if (tab.Name == toolboxTabName)
                {
                    tabComponents = tab;
                    break;
                }
            }

            if (tabComponents != null)
            {
                tabComponents.Activate();
                tabComponents.Delete();
            }
        }
        #endregion

        #region IOleMessageFilter Members

        public int HandleInComingCall(int dwCallType, IntPtr hTaskCaller, int dwTickCount, IntPtr lpInterfaceInfo)
        {
            // 0 is SERVERCALL_ISHANDLED, so incoming calls are always accepted.
            return 0;
        }

        public int MessagePending(IntPtr hTaskCallee, int dwTickCount, int dwPendingType)
        {
            // 2 is PENDINGMSG_WAITDEFPROCESS, letting COM do its default message handling while an
            // outgoing call waits.
            return 2;
        }

        public int RetryRejectedCall(IntPtr hTaskCallee, int dwTickCount, int dwRejectType)
        {
            // Reject type 2 is SERVERCALL_RETRYLATER; answering 50 makes COM retry after about 50
            // milliseconds, and any other rejection returns -1, which cancels the call.
            if (dwRejectType == 2)
            {
                return 50;
            }

            return -1;
        }

        #endregion
    }
}
