/*
 * Shows a modal list of running processes whose executable is the chosen IDE, and keeps the user
 * there until none remain or they cancel. DoModal returns true at once when no such process is
 * found; otherwise it opens the dialog. There, OK reloads the list and closes only if it is now
 * empty, while Cancel closes with the result still false.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Talterex.ToolboxInstaller;

namespace TalteRex.ToolboxInstaller
{
class RunningVSDialog : System.Windows.Forms.Form
{
    private Talterex.ToolboxInstaller.VisualStudioVersion version;
    /// <summary>
    /// Set to true only after a reload finds no matching process.
    /// </summary>
    private bool isOk;

	private System.Windows.Forms.Label label1;
	private System.Windows.Forms.Button cmdOK;
	private System.Windows.Forms.Button cmdCancel;
	private System.Windows.Forms.ListBox listBox;

	/// <summary>
	/// Required designer variable.
	/// </summary>
	private System.ComponentModel.Container components = null;

	public RunningVSDialog()
	{
		InitializeComponent();
	}

	/// <summary>
	/// Clean up any resources being used.
	/// </summary>
	protected override void Dispose( bool disposing )
	{
		if( disposing )
		{
			if (components != null) 
			{
				components.Dispose();
			}
		}
		base.Dispose( disposing );
	}

	#region Windows Form Designer generated code
	/// <summary>
	/// Required method for Designer support - do not modify 
	/// the contents of this method with the code editor.
	/// </summary>
	private void InitializeComponent()
	{
                this.listBox = new System.Windows.Forms.ListBox();
                this.label1 = new System.Windows.Forms.Label();
                this.cmdOK = new System.Windows.Forms.Button();
                this.cmdCancel = new System.Windows.Forms.Button();
                this.SuspendLayout();
                // 
                // listBox
                // 
                this.listBox.Location = new System.Drawing.Point(8, 32);
                this.listBox.Name = "listBox";
                this.listBox.Size = new System.Drawing.Size(408, 82);
                this.listBox.TabIndex = 0;
                // 
                // label1
                // 
                this.label1.Location = new System.Drawing.Point(8, 8);
                this.label1.Name = "label1";
                this.label1.Size = new System.Drawing.Size(408, 16);
                this.label1.TabIndex = 1;
                this.label1.Text = "Please close these instances of applications to continue";
                // 
                // cmdOK
                // 
                this.cmdOK.Location = new System.Drawing.Point(128, 120);
                this.cmdOK.Name = "cmdOK";
                this.cmdOK.Size = new System.Drawing.Size(75, 23);
                this.cmdOK.TabIndex = 2;
                this.cmdOK.Text = "OK";
                this.cmdOK.Click += new System.EventHandler(this.OnOK);
                // 
                // cmdCancel
                // 
                this.cmdCancel.Location = new System.Drawing.Point(209, 120);
                this.cmdCancel.Name = "cmdCancel";
                this.cmdCancel.Size = new System.Drawing.Size(75, 23);
                this.cmdCancel.TabIndex = 4;
                this.cmdCancel.Text = "Cancel";
                this.cmdCancel.Click += new System.EventHandler(this.OnCancel);
                // 
                // RunningVSDialog
                // 
                this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
                this.ClientSize = new System.Drawing.Size(424, 151);
                this.Controls.Add(this.cmdCancel);
                this.Controls.Add(this.cmdOK);
                this.Controls.Add(this.label1);
                this.Controls.Add(this.listBox);
                this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
                this.MaximizeBox = false;
                this.MinimizeBox = false;
                this.Name = "RunningVSDialog";
                this.ShowInTaskbar = false;
                this.Text = "Component Library Integration";
                this.ResumeLayout(false);
	}
	#endregion

    public bool DoModal(Talterex.ToolboxInstaller.VisualStudioVersion vsVersion)
    {
        version = vsVersion;

        if (ReloadList())
        {
            isOk = true;
        }
        else
        {
            ShowDialog();
        }

        return isOk;
    }

    void LoadVisualStudios(Talterex.ToolboxInstaller.VisualStudioVersion version)
    {
            // GetVsFullPath throws when the IDE is not installed, and this call sits outside the
            // try blocks, so that exception reaches the caller of DoModal.
            var processFullPath = RegistryUtils.GetVsFullPath(version);
        if ((processFullPath != String.Empty))
        {
            try
            {
                System.Diagnostics.Process[] processes = System.Diagnostics.Process.GetProcesses();
                foreach (System.Diagnostics.Process process in processes)
                {
                    // Reading MainModule throws for processes this one cannot inspect, such as
                    // system processes; those are skipped silently.
                    try
                    {
                        // Paths are compared without regard to case, as Windows paths are.
                        if (String.Equals(process.MainModule.FileName, processFullPath, StringComparison.OrdinalIgnoreCase))
                        {
                            // The window title is what the list shows, so a process without a main
                            // window appears as an empty line.
                            listBox.Items.Add(process.MainWindowTitle);
                        }
                    }
                    catch
                    { 
                    }
                }
            }
            catch
            {
            }
        }
    }

    bool ReloadList()
    {
        listBox.Items.Clear();
        LoadVisualStudios(version);
        // True means no instance is running, which DoModal and OnOK take as permission to
        // continue.
        return (listBox.Items.Count == 0);
    }

    private void OnOK(object sender, System.EventArgs e)
    {
        // If instances are still running, the list now shows them and the dialog stays open.
        if (ReloadList())
        {
            isOk = true;
            Close();
        }
    }

    private void OnCancel(object sender, System.EventArgs e)
    {
        Close();
    }
}
}
