/*
 * Dialog that keeps a default file name or takes a custom path typed in or chosen by browsing. The
 * caller sets FileName, and optionally UserStartPath, before showing it and reads FileName after
 * OK. The radio buttons toggle the custom-path controls, and OK is enabled in custom mode only
 * while the path is non-empty.
 */
using System;
using System.Windows.Forms;

namespace birdcall
{
    public partial class FormSaveReport : Form
    {
        private string m_fileName;
        private string m_startPath;

        public FormSaveReport()
        {
            // The browse dialog starts in the user's Personal folder unless UserStartPath is
            // changed.
            m_startPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            InitializeComponent();

            labDefaultFileName.Text = "";
        }

        public string FileName { get { return m_fileName; } set { m_fileName = value; } }

        public string UserStartPath { get { return m_startPath; } set { m_startPath = value; } }

        private void FormSaveReport_Load(object sender, EventArgs e)
        {
            // The label shows FileName as it was set before the form loaded; later changes don't
            // update it.
            labDefaultFileName.Text = m_fileName;
            tbUserInput.Text = "";
        }

        private void rbUserInputPath_CheckedChanged(object sender, EventArgs e)
        {
            if (rbUserInputPath.Checked)
            {
                tbUserInput.Enabled = true;
                butBrowse.Enabled = true;
                // Switching to custom mode with an empty box disables OK until a path is typed or
                // browsed.
                butOk.Enabled = tbUserInput.Text.Length > 0;
            }
        }

        private void rbDefaultSavePath_CheckedChanged(object sender, EventArgs e)
        {
            if (rbDefaultSavePath.Checked) {
                tbUserInput.Enabled = false;
                butBrowse.Enabled = false;
                butOk.Enabled = true;
            }
        }

        private void tbUserInput_TextChanged(object sender, EventArgs e)
        {
            // The box is disabled in default mode, where OK must stay enabled, so edits only
            // matter in custom mode.
            if (this.tbUserInput.Enabled)
            {
                butOk.Enabled = tbUserInput.Text.Length > 0;
            }
        }

        private void butOk_Click(object sender, EventArgs e)
        {
            // The button's DialogResult closes the dialog; FileName changes only in custom mode
            // and otherwise keeps the caller's default.
            if (rbUserInputPath.Checked) 
            {
                m_fileName = tbUserInput.Text;
            }
        }

        private void butBrowse_Click(object sender, EventArgs e)
        {
            // CSV is listed first, so it is the initially selected filter.
            saveFileDlg.Filter= "CSV Files (*.csv)|*.csv|All Files (*.*)|*.*";
            saveFileDlg.InitialDirectory = m_startPath;
            if (saveFileDlg.ShowDialog() == DialogResult.OK)
            {
                tbUserInput.Text = saveFileDlg.FileName;
                butOk.Enabled = tbUserInput.Text.Length > 0;
            }
        }
    }
}
