using System;
using System.IO;
using System.Windows.Forms;
using BirdDatabase;
using BirdcallConfig;
using Util;

namespace birdcall
{
    /// <summary>
    /// The main window: the MDI parent of the workspace window and the spectrum windows.
    /// </summary>
    public partial class FormMDIMain : Form
    {
        /// <summary>
        /// The one workspace window; replaced when another workspace is shown.
        /// </summary>
        private FormWorkspace m_formWorkspace;

        /// <summary>
        /// The species list, read on load.
        /// </summary>
        public BirdDb Species { get; set; }

        /// <summary>
        /// A .ws file to open on load; a new workspace is shown when it is not set.
        /// </summary>
        public string StartWorkspaceFile { get; set; }

        public FormMDIMain()
        {
            InitializeComponent();
        }

        private void FormMDIMain_Load(object sender, EventArgs e)
        {
            Species = new BirdDb(AppConfig.Instance.CurrentCSV);

            if (string.IsNullOrEmpty(StartWorkspaceFile))
            {
                ShowNewWorkspaceForm(new Workspace());
            }
            else
            {
                ShowNewWorkspaceForm(Workspace.Open(StartWorkspaceFile));
            }
        }

        private void ShowNewWorkspaceForm(Workspace ws)
        {
            m_formWorkspace = new FormWorkspace();
            m_formWorkspace.MdiParent = this;
            m_formWorkspace.MdiMainForm = this;
            m_formWorkspace.Workspace = ws;
            ShowWorkspace(true);
        }

        /// <summary>
        /// Closes the shown workspace window, which asks its unsaved-changes question. Returns
        /// false when the window stays open (the question was cancelled or the save failed).
        /// </summary>
        private bool CloseWorkspaceForm()
        {
            m_formWorkspace.Close();
            return m_formWorkspace.IsDisposed;
        }

        public void ShowWorkspace(bool show)
        {
            if (show)
            {
                m_formWorkspace.Show();
                m_formWorkspace.Activate();
            }
            else
            {
                m_formWorkspace.Hide();
            }
            workspaceToolStripMenuItem.Checked = show;
        }

        private void newWorkspaceToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (CloseWorkspaceForm())
            {
                ShowNewWorkspaceForm(new Workspace());
            }
        }

        private void openWorkspaceToolStripMenuItem_Click(object sender, EventArgs e)
        {
            openWorkspaceDlg.InitialDirectory = AppConfig.Instance.LastWorkspacePath;
            if (openWorkspaceDlg.ShowDialog() == DialogResult.OK)
            {
                string file = openWorkspaceDlg.FileName;
                AppConfig.Instance.LastWorkspacePath = Path.GetDirectoryName(file);
                AppConfig.Instance.Save();

                if (CloseWorkspaceForm())
                {
                    ShowNewWorkspaceForm(Workspace.Open(file));
                }
            }
        }

        private void saveWorkspaceToolStripMenuItem_Click(object sender, EventArgs e)
        {
            m_formWorkspace.SaveWorkspace(FormWorkspace.SaveWorkspaceOption.eWorkspaceSave);
        }

        private void saveWorkspaceAsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            m_formWorkspace.SaveWorkspace(FormWorkspace.SaveWorkspaceOption.eWorkspaceSaveAs);
        }

        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void workspaceToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowWorkspace(!m_formWorkspace.Visible);
        }

        private void preferencesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FormPreference dlg = new FormPreference();
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                AppConfig.Instance.Save();
            }
        }
    }
}
