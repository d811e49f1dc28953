/*
 * Displays an error report file in a read-only, unwrapped text box, under a note giving the file's
 * path. The constructor takes the report's path and reads the whole file at once, so the file must
 * exist and be readable when the form is built.
 */
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace birdcall
{
    /// <summary>
    /// Shows the error report that ErrorLog.LogError wrote.
    /// </summary>
    public class FormBugReport : Form
    {
        private TextBox txtReport;

        public FormBugReport(string report)
        {
            Label labInfo = new Label();
            labInfo.Dock = DockStyle.Top;
            labInfo.Height = 45;
            labInfo.Name = "labInfo";
            labInfo.Padding = new Padding(8);
            // The same path string is shown to the user and read on the following lines.
            labInfo.Text = "An unexpected error occurred and the program will close.\r\nThe report is saved in " + report;

            txtReport = new TextBox();
            txtReport.Dock = DockStyle.Fill;
            txtReport.Multiline = true;
            txtReport.Name = "txtReport";
            txtReport.ReadOnly = true;
            txtReport.ScrollBars = ScrollBars.Both;
            txtReport.WordWrap = false;
            txtReport.Text = File.ReadAllText(report);

            Button butClose = new Button();
            butClose.DialogResult = DialogResult.OK;
            butClose.Dock = DockStyle.Bottom;
            butClose.Height = 30;
            butClose.Text = "Close";

            this.AcceptButton = butClose;
            this.CancelButton = butClose;
            this.ClientSize = new Size(600, 360);
            // The Fill box is added first so that the top label and the bottom button claim their
            // edges before it takes the space that is left.
            this.Controls.Add(txtReport);
            this.Controls.Add(butClose);
            this.Controls.Add(labInfo);
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Error Report";
        }
    }
}
