using System;
using System.IO;
using System.Windows.Forms;

namespace birdcall
{
    /// <summary>
    /// Shows a bird call library (.bcl): the archive is extracted into a new temporary folder,
    /// whose index.html the browser shows; the folder is deleted when the window closes.
    /// </summary>
    public class FormBrowser : Form
    {
        private string m_libDir;

        public FormBrowser(string bclFile)
        {
            InitializeComponent();

            m_libDir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(m_libDir);
            using (Ionic.Zip.ZipFile zip = Ionic.Zip.ZipFile.Read(bclFile))
            {
                zip.ExtractAll(m_libDir);
            }

            this.Text = "Bird Call Lib - " + Path.GetFileName(bclFile);
            this.webBrowserLib.Url = new Uri(Path.Combine(m_libDir, "index.html"));
        }

        private void FormBrowser_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The browser goes first so that it holds no file of the folder.
            this.webBrowserLib.Dispose();
            Directory.Delete(m_libDir, true);
        }

        private void InitializeComponent()
        {
            this.webBrowserLib = new System.Windows.Forms.WebBrowser();
            this.SuspendLayout();
            // 
            // webBrowserLib
            // 
            this.webBrowserLib.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webBrowserLib.Location = new System.Drawing.Point(0, 0);
            this.webBrowserLib.MinimumSize = new System.Drawing.Size(20, 20);
            this.webBrowserLib.Name = "webBrowserLib";
            this.webBrowserLib.Size = new System.Drawing.Size(800, 600);
            this.webBrowserLib.TabIndex = 0;
            // 
            // FormBrowser
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 600);
            this.Controls.Add(this.webBrowserLib);
            this.Name = "FormBrowser";
            this.Text = "Bird Call Lib";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormBrowser_FormClosed);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.WebBrowser webBrowserLib;
    }
}
