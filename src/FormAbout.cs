/*
 * Builds a fixed-size About dialog in code. It takes the product name from the assembly's
 * AssemblyProductAttribute and the version from the assembly name. The single OK button is both
 * the accept and the cancel button, so Enter, Escape and the button all close the dialog with
 * DialogResult.OK.
 */
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace birdcall
{
    /// <summary>
    /// The program's name and its assembly version.
    /// </summary>
    public class FormAbout : Form
    {
        public FormAbout()
        {
            Assembly asm = typeof(FormAbout).Assembly;
            // The assembly must carry an AssemblyProductAttribute; without one the lookup gives
            // null and reading Product throws.
            string product = ((AssemblyProductAttribute)asm.GetCustomAttribute(typeof(AssemblyProductAttribute))).Product;

            Label labName = new Label();
            labName.AutoSize = true;
            // Font here is the form's own font, so the title keeps the form's font family at 14 pt
            // bold.
            labName.Font = new Font(Font.FontFamily, 14F, FontStyle.Bold);
            labName.Location = new Point(20, 20);
            labName.Name = "labName";
            labName.Text = product;

            Label labVersion = new Label();
            labVersion.AutoSize = true;
            labVersion.Location = new Point(22, 60);
            labVersion.Name = "labVersion";
            labVersion.Text = "Version " + asm.GetName().Version.ToString();

            Button butOk = new Button();
            butOk.DialogResult = DialogResult.OK;
            butOk.Location = new Point(200, 95);
            butOk.Size = new Size(80, 27);
            butOk.Text = "OK";

            this.AcceptButton = butOk;
            this.CancelButton = butOk;
            this.ClientSize = new Size(295, 135);
            this.Controls.Add(labName);
            this.Controls.Add(labVersion);
            this.Controls.Add(butOk);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "About " + product;
        }
    }
}
