/*
 * Loads the current AppConfig singleton settings into the preference dialog's controls, lets the
 * user edit the cache path and size, the user name and the operator and reviewer options, and lets
 * them view, open or delete the .txt log files in the error report folder. Cache size is picked by
 * trackbar position, which m_range maps to megabytes. Nothing is written back to the config until
 * OK is clicked and ValidateData accepts the input.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using BirdcallConfig;

namespace birdcall
{
    public partial class FormPreference : Form
    {
        /// <summary>
        /// Maximum size of the cache.
        /// </summary>
        private const int MAX_CACHE_SIZE = 8000;

        /// <summary>
        /// Converting between line position on TrackBar control and the cache size.
        /// </summary>
        private int[] m_range;

        /// <summary>
        /// Constructor
        /// </summary>
        public FormPreference()
        {
            var config = AppConfig.Instance;
            InitializeComponent();

            labDefaultCachePath.Text = AppConfig.DefaultCachePath();
            if (config.GlobalCachePath.Equals(AppConfig.DefaultCachePath()))
            {
                rbDefaultCachePath.Select();
                butBrowseCachePath.Enabled = false;
            }
            else
            {
                rbCustomizeCachePath.Select();
                txtCustomizeCachePath.Text = config.GlobalCachePath;
                butBrowseCachePath.Enabled = true;
            }

			// Set cache size range
            labCacheMax.Text = MAX_CACHE_SIZE.ToString();
            // m_range has one entry per trackbar position (Maximum 100, so 101 entries). Positions
            // 0 to 49 step by 20 MB (0 to 980). Positions 50 to 100 step by (8000 - 1000) / (101 -
            // 50 - 1) = 140 MB, so position 50 is 1000, position 51 is 1140 and position 100 is
            // 8000.
            m_range = new int[tbCacheSize.Maximum+1];
            for (var i = 0; i < 50; ++i)
            {
                m_range[i] = 20*i;
            }
            for (var i = 50; i < m_range.Length; ++i)
            {
                m_range[i] = 1000 + ((MAX_CACHE_SIZE - 1000)/(m_range.Length - 50 - 1))*(i - 50);
            }
            // Picks the first position whose size is at least the configured size, so 1100 MB
            // moves the slider to position 51 (1140 MB). A configured size above 8000 matches no
            // position and leaves the designer value of 99 (7860 MB).
            for (var i = 0; i < m_range.Length; ++i)
            {
                // At the first position where cache setting is smaller than the current value, the slider bar
                // should be moved there.
                if (AppConfig.Instance.GlobalCacheSizeMb <= m_range[i])
                {
                    tbCacheSize.Value = i;
                    break;
                }
            }
            // Must run after m_range is filled and the slider is positioned, because it indexes
            // m_range with the trackbar value.
            UpdateCacheSize();
            UpdateCachePathUi();
            // Set user settings
            txtCurrentUser.Text = config.UserName;
            // The designer sets each radio button's Tag to "0", "1" or "2". The button whose
            // converted Tag equals the enum's numeric value is selected.
            gbOperator.Controls.OfType<RadioButton>().ToList().ForEach(r =>
            {
	            if (Convert.ToInt32(r.Tag) == (int)config.OperatorOption)
	            {
		            r.Select();
	            }
            });

			gbReviewer.Controls.OfType<RadioButton>().ToList().ForEach(r =>
			{
				if (Convert.ToInt32(r.Tag) == (int)config.ReviewerOption)
				{
					r.Select();
				}
			});

	        UpdateLogsUi();
	        listBoxLogFiles.MouseDoubleClick += listBoxLogFiles_MouseDoubleClick;
        }

	    /// <summary>
	    /// List items hold bare file names, so the path is rebuilt from the error report folder
	    /// before opening the file with its associated program.
	    /// </summary>
	    private void listBoxLogFiles_MouseDoubleClick(object sender, MouseEventArgs e)
	    {
		    if (listBoxLogFiles.SelectedIndex != -1)
		    {
			    string filename = listBoxLogFiles.SelectedItem.ToString();
				Process.Start(Path.Combine(AppConfig.DefaultErrorReportPath(), filename));
		    }
	    }

        /// <summary>
        /// Update cache size text.
        /// </summary>
        private void UpdateCacheSize()
        {
            // Shows the mapped megabyte value from m_range, not the raw trackbar position.
            string value = m_range[tbCacheSize.Value].ToString();
            toolTipCacheSize.SetToolTip(tbCacheSize, value);
            labCacheSize.Text = string.Format("Cache: {0} MB", value);
        }

        private void tbCacheSize_Scroll(object sender, EventArgs e)
        {
            UpdateCacheSize();
        }

        /// <summary>
        /// Update cache path UI.
        /// </summary>
        private void UpdateCachePathUi()
        {
            // Both cache path radio handlers route here, so the browse button and the text box are
            // usable only while Customize is checked.
            butBrowseCachePath.Enabled = rbCustomizeCachePath.Checked;
            txtCustomizeCachePath.Enabled = rbCustomizeCachePath.Checked;
        }

	    /// <summary>
	    /// Rereads the folder and replaces every list item, so the list shows the files currently
	    /// on disk, sorted by name.
	    /// </summary>
	    private void UpdateLogsUi()
	    {
		    var errorFolder = AppConfig.DefaultErrorReportPath();
		    var dir = new DirectoryInfo(errorFolder);
		    var files = dir.GetFiles("*.txt").OrderBy(f => f.Name).ToList();

		    listBoxLogFiles.Items.Clear();
		    foreach (var file in files)
		    {
			    listBoxLogFiles.Items.Add(file.Name);
		    }
	    }

        private void rbCustomizeCachePath_CheckedChanged(object sender, EventArgs e)
        {
            UpdateCachePathUi();
        }

        private void rbDefaultCachePath_CheckedChanged(object sender, EventArgs e)
        {
            UpdateCachePathUi();
        }

        /// <summary>
        /// Choose a cache path.
        /// </summary>
        private void butBrowseCachePath_Click(object sender, EventArgs e)
        {
            folderBrowserCachePath.RootFolder = Environment.SpecialFolder.MyComputer;
            folderBrowserCachePath.ShowNewFolderButton = true;
            folderBrowserCachePath.Description = "Choose folder for cache files";

            // The chosen path is copied only when the dialog returns OK and the folder exists.
            if (folderBrowserCachePath.ShowDialog() == DialogResult.OK &&
                Directory.Exists(folderBrowserCachePath.SelectedPath))
            {
                txtCustomizeCachePath.Text = folderBrowserCachePath.SelectedPath;
            }
        }

        /// <summary>
        /// Validate data.
        /// </summary>
        /// <returns>True if the data is valid, false if invalid.</returns>
        public bool ValidateData()
        {
            // A custom path that does not exist, after trimming, returns false before any setting
            // is written. The cache, user and option settings are then all left unchanged.
            var valid = true;

            var config = AppConfig.Instance;
            if (rbCustomizeCachePath.Checked)
            {
                if (!Directory.Exists(txtCustomizeCachePath.Text.Trim()))
                {
                    MessageBox.Show("Cache folder '" + txtCustomizeCachePath.Text + "' does not exist !", "Invalid Setting",
                        MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    valid = false;
                }
            }

            if (valid)
            {
                if (rbCustomizeCachePath.Checked)
                {
                    config.GlobalCachePath = txtCustomizeCachePath.Text.Trim();
                }
                else
                {
                    config.GlobalCachePath = AppConfig.DefaultCachePath();
                }
                config.GlobalCacheSizeMb = m_range[tbCacheSize.Value];
            }
            else
            {
                return valid;
            }

			// Save user settings
	        config.UserName = txtCurrentUser.Text.Trim();
	        // Reverses the constructor's mapping: the checked button's Tag is converted back to a
	        // UserNameOptionE value.
	        config.OperatorOption = (UserNameOptionE)Convert.ToInt32(gbOperator.Controls.OfType<RadioButton>()
		        .FirstOrDefault(f => f.Checked).Tag);
	        config.ReviewerOption = (UserNameOptionE)Convert.ToInt32(gbReviewer.Controls.OfType<RadioButton>()
		        .FirstOrDefault(f => f.Checked).Tag);

	        return valid;
        }

		/// <summary>
		/// Ok button clicked.
		/// </summary>
        private void butOk_Click(object sender, EventArgs e)
        {
            // butOk has no DialogResult of its own: the dialog closes with OK only for valid data
            // and otherwise stays open for correction.
            if (ValidateData())
            {
                this.DialogResult = DialogResult.OK;
            }
        }

	    private void butOpenLogFileFolder_Click(object sender, EventArgs e)
	    {
		    var folder = AppConfig.DefaultErrorReportPath();
			// Passing a folder path to Process.Start opens that folder in the shell.
			Process.Start(folder);
	    }

	    private void butClearLogFiles_Click(object sender, EventArgs e)
	    {
		    // Asks only when files are listed. Deletes each listed name from the error folder,
		    // then refreshes the list, which is refreshed even if the user answers No.
		    if (listBoxLogFiles.Items.Count > 0)
		    {
			    var result = MessageBox.Show("Do you want to delete all log files ?", "WARNING", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
				if(result == DialogResult.Yes)
				{
					var errorFolder = AppConfig.DefaultErrorReportPath();
					foreach (var item in listBoxLogFiles.Items)
					{
 						File.Delete(Path.Combine(errorFolder, item.ToString()));
					}
				}

				UpdateLogsUi();
			}
	    }
    }
}
