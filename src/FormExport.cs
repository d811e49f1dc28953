/*
 * Dialog that lets the user export a session's bird calls to a wave file, either for every species
 * or for one species picked from a filterable list. The caller sets Species and Session before
 * showing it. Load fills the list from Species, and the radio buttons, filter box and list
 * selection together decide whether the Export button is enabled. Export asks for a target path,
 * passes the session, the path and an optional species name to BaReport, and reports the tag and
 * record counts. The dialog closes with OK only after an export that wrote at least one record.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace birdcall
{
    public partial class FormExport : Form
    {
        public string StartPath { get; set; }
        public string SaveFileName { get; set; }
        public BirdDatabase.BirdDb Species { get; set; }
        public Util.Session Session { get; set; }
        /// <summary>
        /// Display names of all birds in Species; it is the unfiltered source the list returns to
        /// when the filter is cleared.
        /// </summary>
        private Collection<string> m_src = new Collection<string>();
        /// <summary>
        /// True while exporting all species; the radio handlers write it, and the export click
        /// reads it rather than the radio state.
        /// </summary>
        public Boolean AllSelected = true;

        public FormExport()
        {
            InitializeComponent();
            tbFilterSrc.KeyDown += new KeyEventHandler(tbFilterSrc_KeyDown);
        }

        /// <summary>
        /// Lets Up and Down in the filter box move focus and selection into the list, so a match
        /// can be picked without leaving the keyboard. With no selection, Down selects the first
        /// item and Up does nothing; a list with a single item is left alone.
        /// </summary>
        void tbFilterSrc_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Up || e.KeyCode == Keys.Down)
            {
                if (listBoxSrc.Items.Count > 1)
                {
                    listBoxSrc.Focus();
                    if (e.KeyCode == Keys.Up)
                    {
                        if (listBoxSrc.SelectedIndex > 0)
                            listBoxSrc.SelectedIndex -= 1;
                    }
                    else if (e.KeyCode == Keys.Down)
                    {
                        if (listBoxSrc.SelectedIndex < listBoxSrc.Items.Count - 1)
                            listBoxSrc.SelectedIndex += 1;
                    }
                }
            }
        }

        private void FormExport_Load(object sender, EventArgs e)
        {
            foreach (var bird in Species.Birds)
            {
                string species = bird.DisplayName();
                m_src.Add(species);
            }
            listBoxSrc.DataSource = m_src;
            // Clears the first-item selection that binding makes, so single-species mode starts
            // with nothing chosen and Export disabled.
            listBoxSrc.SelectedItem = null;
        }

        private bool filter_function(string item, string filter)
        {
            string[] parts = item.Split(new string[] { " - " }, StringSplitOptions.None);

            // Matches if the filter prefixes either side of the " - " separator. Both strings arrive
            // lowercased and the filter trimmed, so "war" finds "Warbler - Sylvia". The match is
            // by prefix only, not anywhere in the name.
            return parts[0].Trim().StartsWith(filter) || (parts.Length>1 && parts[1].Trim().StartsWith(filter));
        }

        private void tbFilterSrc_TextChanged(object sender, EventArgs e)
        {
            string s = tbFilterSrc.Text.Trim().ToLower();
            // An empty filter rebinds the full collection; otherwise a new list of matches is
            // bound, so m_src itself is never narrowed.
            if (s.Length == 0)
                listBoxSrc.DataSource = m_src;
            else
                listBoxSrc.DataSource = m_src.Where(item => filter_function(item.ToLower(), s)).ToList();
            // a list that the filter empties leaves nothing to export
            butExport.Enabled = listBoxSrc.SelectedIndex >= 0;
        }

        private void rbSelectAll_CheckedChanged(object sender, EventArgs e)
        {
            AllSelected = true;
            tbFilterSrc.Enabled = false;
            listBoxSrc.Enabled = false;
            butExport.Enabled = true;
        }

        private void rbSelectRange_CheckedChanged(object sender, EventArgs e)
        {
            AllSelected = false;
            tbFilterSrc.Enabled = true;
            listBoxSrc.Enabled = true;
            // Entering single-species mode keeps Export disabled until an item is selected.
            butExport.Enabled = listBoxSrc.SelectedIndex >= 0;
        }

        private void listBoxSrc_SelectedIndexChanged(object sender, EventArgs e)
        {
            // In all-species mode the selection does not matter, so Export stays enabled.
            butExport.Enabled = AllSelected || listBoxSrc.SelectedIndex >= 0;
        }

        private string GetExportFilenameBase()
        {
            string filename = System.IO.Path.GetFileName(Session.SessionPath);
            if (rbSelectAll.Checked)
                return filename;
            else
            {
                // Assumes a selection exists; the export button is disabled in single-species
                // mode while nothing is selected.
                string item = (string)listBoxSrc.SelectedItem;
                // Example: item "Warbler - Sylvia" with session folder "S1" gives
                // "Warbler.Sylvia.S1", to which the click handler adds ".wav".
                return item.Replace(" - ", ".") + "." + filename;
            }
        }

        private void butExport_Click(object sender, EventArgs e)
        {
            using (SaveFileDialog dlg = new SaveFileDialog())
            {
                dlg.Title = "Export bird call (Synthetic Wave File)";
                dlg.FileName = GetExportFilenameBase()+ ".wav";
                dlg.AddExtension = true;
                dlg.Filter = "Wave file (*.wav)|*.wav";
                // Combining with "../" and resolving the full path starts the dialog in the folder
                // that contains the session folder.
                dlg.InitialDirectory = System.IO.Path.GetFullPath(System.IO.Path.Combine(Session.SessionPath, "../"));
                if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    string exportPath = dlg.FileName;

                    var report = new BaReport(Species);
                    string species = null;
                    // Only the part before " - " is passed as the species; null asks the report
                    // for all species.
                    if (!AllSelected && listBoxSrc.SelectedIndex>=0)
                    {
                        string[] parts = ((string)listBoxSrc.SelectedItem).Split(new string[] { " - " }, StringSplitOptions.None);
                        if (parts.Length > 0)
                            species = parts[0];
                    }

                    var result = report.ExportSessionWaveFile(Session, exportPath, species);
                    // A null result means the file could not be written.
                    if (result != null)
                    {
                        if (result.Records.Count == 0)
                        {
                            MessageBox.Show(string.Format("No tags for {0} in this session.", AllSelected ? "all species" : "'"+listBoxSrc.SelectedItem+"'"), "Information", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            // Returning without setting DialogResult keeps the dialog open so
                            // another choice can be made.
                            return;
                        }
                        string str = "Export birdcall lib to \"" + dlg.FileName + "\" complete.\r\n";
                        str += "\r\n";
                        // The tag total is summed over the Tags of every exported record.
                        int tagCount = 0;
                        foreach (var record in result.Records)
                        {
                            tagCount += record.Tags.Count;
                        }
                        str += string.Format("Exported {0} tags from {1} record files.", tagCount, result.Records.Count);
                        MessageBox.Show(str, "Information", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        // Setting DialogResult closes the dialog when it was shown modally.
                        DialogResult = DialogResult.OK;
                    }
                    else
                    {
                        MessageBox.Show("Can't write to file \"" + dlg.FileName + "\".\r\nPlease make sure it is not currently opened.", "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
        }
    }
}
