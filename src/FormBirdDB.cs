/*
 * Reads the species list named by AppConfig.CurrentCSV into a new BirdDb each time the form is
 * built. It fills a two-column details list with code and name in file order.
 */
using System.Drawing;
using System.Windows.Forms;
using BirdDatabase;
using BirdcallConfig;

namespace birdcall
{
    /// <summary>
    /// Lists code and name of every species of the current species list, read only.
    /// </summary>
    public class FormBirdDB : Form
    {
        private ListView lvBirds;

        public FormBirdDB()
        {
            lvBirds = new ListView();
            lvBirds.Dock = DockStyle.Fill;
            lvBirds.FullRowSelect = true;
            lvBirds.GridLines = true;
            lvBirds.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            lvBirds.MultiSelect = false;
            lvBirds.Name = "lvBirds";
            lvBirds.View = View.Details;
            lvBirds.Columns.Add("Code", 80);
            lvBirds.Columns.Add("Name", 260);

            // BirdDb looks for the file beside the program and drops lines lacking a code or a
            // name. If File.ReadAllLines throws, the exception leaves this constructor.
            foreach (BirdInfo b in new BirdDb(AppConfig.Instance.CurrentCSV).Birds)
            {
                lvBirds.Items.Add(new ListViewItem(new string[] { b.Code, b.Name }));
            }

            this.ClientSize = new Size(370, 420);
            this.Controls.Add(lvBirds);
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            // The title shows the configured name as stored, not the resolved path.
            this.Text = "Bird Database - " + AppConfig.Instance.CurrentCSV;
        }
    }
}
