/*
 * Builds a small fixed dialog in code that edits one Session object in place. The constructor
 * fills the inputs from the session and lists every SessionMode value, each wrapped in a
 * SessionModeMap, with the session's current mode preselected. butOk_Click copies the trimmed
 * texts and the chosen mode back into the session.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Util;

namespace birdcall
{
    /// <summary>
    /// Edits a session's name, mode, location and comment. OK writes them into the session;
    /// Cancel leaves it as it was.
    /// </summary>
    public class FormEditSession : Form
    {
        private Session m_session;
        private TextBox txtName = new TextBox();
        private ComboBox cbMode = new ComboBox();
        private TextBox txtLocation = new TextBox();
        private TextBox txtComment = new TextBox();
        private Button butOk = new Button();
        private Button butCancel = new Button();

        public FormEditSession(Session s)
        {
            m_session = s;

            this.Text = "Edit Session";
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ClientSize = new Size(360, 230);

            // Rows are 30 px apart. The comment box starts at 102 and grows to 70 px, reaching
            // 172, which leaves it clear of the buttons at 190.
            AddRow("Name:", txtName, 12);
            AddRow("Mode:", cbMode, 42);
            AddRow("Location:", txtLocation, 72);
            AddRow("Comment:", txtComment, 102);
            txtComment.Multiline = true;
            txtComment.Height = 70;

            cbMode.DropDownStyle = ComboBoxStyle.DropDownList;
            foreach (SessionMode mode in Enum.GetValues(typeof(SessionMode)))
            {
                cbMode.Items.Add(new SessionModeMap(mode));
                if (mode == s.Mode)
                {
                    // The index of the item just added is the session's mode, so the list opens
                    // showing the current value.
                    cbMode.SelectedIndex = cbMode.Items.Count - 1;
                }
            }
            txtName.Text = s.Name;
            txtLocation.Text = s.GeoLocation;
            txtComment.Text = s.Comment;

            butOk.Text = "OK";
            butOk.DialogResult = DialogResult.OK;
            butOk.Location = new Point(192, 190);
            // This handler runs on the same click that sets the form's DialogResult to OK, so only
            // that path writes to the session.
            butOk.Click += new EventHandler(butOk_Click);
            butCancel.Text = "Cancel";
            butCancel.DialogResult = DialogResult.Cancel;
            butCancel.Location = new Point(274, 190);
            this.Controls.Add(butOk);
            this.Controls.Add(butCancel);
            this.AcceptButton = butOk;
            this.CancelButton = butCancel;
        }

        private void AddRow(string label, Control input, int top)
        {
            // The label is moved down 3 px to line up with the text inside its input.
            this.Controls.Add(new Label { Text = label, Location = new Point(12, top + 3), AutoSize = true });
            input.Location = new Point(90, top);
            input.Width = 258;
            this.Controls.Add(input);
        }

        private void butOk_Click(object sender, EventArgs e)
        {
            // An all-blank entry is stored as an empty string, not as spaces.
            m_session.Name = txtName.Text.Trim();
            m_session.Mode = ((SessionModeMap)cbMode.SelectedItem).Mode;
            m_session.GeoLocation = txtLocation.Text.Trim();
            m_session.Comment = txtComment.Text.Trim();
        }
    }
}
