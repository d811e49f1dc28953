/*
 * Checks that the registration form keeps the entered user details in the registry and reads them
 * back, driving its private handlers and controls through the Ui helpers. Each test first deletes
 * the stored key from both the current-user and local-machine hives, so it starts with nothing
 * stored. The first test uses three form instances in turn: one creates the details, the next
 * finds them locked and takes a license, and the last finds the license read-only and clears
 * everything. The second test shows that one blank field stops anything from being stored.
 */
using System;
using System.Text;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace birdcall.Tests
{
    public class RegistrationTests
    {
        /// <summary>
        /// Registry subkey that the form's stored details are read from; it is removed under both
        /// hives before each test.
        /// </summary>
        const string Key = @"SOFTWARE\Ixdenix\Freebird";

        static void ClearStored()
        {
            foreach (RegistryKey hive in new[] { Registry.CurrentUser, Registry.LocalMachine })
            {
                // With false as the second argument, a missing key raises no error, so clearing
                // also works when nothing was ever stored.
                hive.DeleteSubKeyTree(Key, false);
            }
        }

        /// <summary>
        /// Sets the four user-detail text boxes, which Ui.Get finds by their control names.
        /// </summary>
        static void Fill(FormRegistration f, string first, string last, string company, string email)
        {
            Ui.Get<TextBox>(f, "textBoxFirstName").Text = first;
            Ui.Get<TextBox>(f, "textBoxLastName").Text = last;
            Ui.Get<TextBox>(f, "textBoxCompany").Text = company;
            Ui.Get<TextBox>(f, "textBoxEmail").Text = email;
        }

        [Fact]
        public void CreateStoresDetailsAndReopensLocked()
        {
            ClearStored();
            using (FormRegistration f = new FormRegistration())
            {
                Fill(f, "Ada", "Lovelace", "Analytical", "ada@example.org");
                // WithDialogs collects the text of each message box shown while the handler runs,
                // so the test can require exactly one confirmation.
                var dialogs = Ui.WithDialogs(() => Ui.Call(f, "buttonCreateRegistrationDetails_Click", f, EventArgs.Empty));

                Assert.Equal(new[] { "User details code copied to clipboard" }, dialogs);
                string code = Ui.Get<TextBox>(f, "textBoxRegistrationDetails").Text;
                // The code must decode from Base64 to a whole number of 16-byte blocks, for
                // example 32 or 48 bytes.
                Assert.True(Convert.FromBase64String(code).Length % 16 == 0);
                Assert.Equal("Clear Registration Details", Ui.Get<Button>(f, "buttonCreateRegistrationDetails").Text);
                Assert.False(Ui.Get<TextBox>(f, "textBoxFirstName").Enabled);
            }

            // A new form reads the stored details when it is built, so the fields come back filled
            // and disabled.
            using (FormRegistration again = new FormRegistration())
            {
                Assert.Equal("Lovelace", Ui.Get<TextBox>(again, "textBoxLastName").Text);
                Assert.Equal("ada@example.org", Ui.Get<TextBox>(again, "textBoxEmail").Text);
                Assert.False(Ui.Get<TextBox>(again, "textBoxCompany").Enabled);
                string stored = (string)Ui.Call(again, "getRegistryDetails", again.usingLocalMachine, "user");
                // The stored "user" value decodes to the four fields, joined by CRLF in the order
                // they were entered.
                Assert.Equal("Ada\r\nLovelace\r\nAnalytical\r\nada@example.org", Encoding.UTF8.GetString(Convert.FromBase64String(stored)));
                Assert.False(Ui.Get<TextBox>(again, "textBoxLicense").ReadOnly);
                Ui.Get<TextBox>(again, "textBoxLicense").Text = "LIC-123";
                // The license typed above is found by the third form only after this form has been
                // shown and closed.
                again.Show();
                again.Close();
            }

            using (FormRegistration third = new FormRegistration())
            {
                Assert.Equal("LIC-123", Ui.Get<TextBox>(third, "textBoxLicense").Text);
                Assert.True(Ui.Get<TextBox>(third, "textBoxLicense").ReadOnly);

                // Once details are stored, the same button clears them: the fields empty and both
                // stored values read back as empty strings.
                Ui.Call(third, "buttonCreateRegistrationDetails_Click", third, EventArgs.Empty);
                Assert.Equal("", Ui.Get<TextBox>(third, "textBoxFirstName").Text);
                Assert.Equal("", (string)Ui.Call(third, "getRegistryDetails", third.usingLocalMachine, "license"));
                Assert.Equal("", (string)Ui.Call(third, "getRegistryDetails", third.usingLocalMachine, "user"));
            }
        }

        [Fact]
        public void CreateWithEmptyFieldStoresNothing()
        {
            ClearStored();
            using (FormRegistration f = new FormRegistration())
            {
                // The company field is left blank.
                Fill(f, "Ada", "Lovelace", "", "ada@example.org");
                var dialogs = Ui.WithDialogs(() => Ui.Call(f, "buttonCreateRegistrationDetails_Click", f, EventArgs.Empty));

                Assert.Equal(new[] { "Please fill in all user details" }, dialogs);
                Assert.Equal("", Ui.Get<TextBox>(f, "textBoxRegistrationDetails").Text);
                // Nothing was written, so the stored user value reads as an empty string.
                Assert.Equal("", (string)Ui.Call(f, "getRegistryDetails", f.usingLocalMachine, "user"));
            }
        }
    }
}
