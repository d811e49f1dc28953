/*
 * Shows and stores a user's registration details and license key in the registry, under one subkey
 * in either CurrentUser or LocalMachine. The constructor calls FormFill with empty arguments,
 * which picks the hive, decodes the stored user value into the four name fields, and loads the
 * registration code and license. The chosen hive is kept in usingLocalMachine and steers every
 * later read, write and delete. The button's caption acts as its mode: it either builds an encoded
 * registration code, stores it and copies it to the clipboard, or deletes the stored values. When
 * the form closes, resultLicense carries the license text out and a newly typed license is saved.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Net.NetworkInformation;
using System.Security.Principal;

namespace birdcall
{
    public partial class FormRegistration : Form
    {
        /// <summary>
        /// Subkey path used under whichever hive usingLocalMachine selects; all three registry
        /// helpers share it.
        /// </summary>
        const string HK_KEY = @"SOFTWARE\Ixdenix\Freebird";

        /// <summary>
        /// Removes one named value. Returns false when the subkey can't be opened for writing, the
        /// value doesn't exist or any step throws, and true only after a delete.
        /// </summary>
        private bool deleteRegistryDetails(bool useLcalMachine, string key)
        {
            try
            {
                Microsoft.Win32.RegistryKey rk;
                if (useLcalMachine)
                    rk = Microsoft.Win32.Registry.LocalMachine;
                else
                    rk = Microsoft.Win32.Registry.CurrentUser;

                // Opened writable because DeleteValue needs write access; a null result means the
                // subkey was never created in this hive.
                Microsoft.Win32.RegistryKey sk1 = rk.OpenSubKey(HK_KEY, true);
                if (sk1 == null)
                    return false;

                try
                {
                    // DeleteValue throws when the value is absent, so a value that is already gone
                    // reports false, which callers ignore.
                    sk1.DeleteValue(key);
                }
                catch
                {
                    sk1.Close();
                    return false;
                }
                sk1.Close();
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns the named value as text, or an empty string when the subkey or the value is
        /// missing; callers treat empty as nothing stored.
        /// </summary>
        private string getRegistryDetails(bool useLcalMachine, string key)
        {
     
            Microsoft.Win32.RegistryKey rk;
            if(useLcalMachine)
                rk = Microsoft.Win32.Registry.LocalMachine;
            else
                rk = Microsoft.Win32.Registry.CurrentUser;

            Microsoft.Win32.RegistryKey sk1;
            string val = "";
            // A read-only open is enough here, and it sits outside the try, so an exception from
            // opening reaches the caller.
            sk1 = rk.OpenSubKey(HK_KEY);
            if (sk1 == null)
                return val;

            try
            {
                // GetValue returns null for a missing value, so ToString throws and the catch
                // turns that into the empty result.
                val = sk1.GetValue(key).ToString();
            }
            catch
            {
                sk1.Close();
                return val;
            }
            sk1.Close();

            return val;

        }

        /// <summary>
        /// Writes a string value, creating the subkey if needed. Returns false when the key can't
        /// be opened or created, or the write or read-back throws, for example without rights to
        /// write under LocalMachine.
        /// </summary>
        private bool setRegistryDetails(bool useLcalMachine, string key, string userDetails)
        {
            try
            {
                Microsoft.Win32.RegistryKey rk;

                if (useLcalMachine)
                    rk = Microsoft.Win32.Registry.LocalMachine;
                else
                    rk = Microsoft.Win32.Registry.CurrentUser;


                //try to open the subkey..
                Microsoft.Win32.RegistryKey sk1 = rk.OpenSubKey(HK_KEY, true);
                // On the first registration in this hive the subkey doesn't exist yet and is
                // created with read-write access before writing.
                if (sk1 == null)
                {
                    // create the subkey
                    sk1 = rk.CreateSubKey(HK_KEY, Microsoft.Win32.RegistryKeyPermissionCheck.ReadWriteSubTree);
                    if (sk1 == null)
                    {
                        return false;
                    }
                }

                try
                {
                    sk1.SetValue(key, userDetails);
                    // Reads the value back and discards the result; a null read throws, which
                    // turns the call into false.
                    sk1.GetValue(key).ToString();
                }
                catch
                {
                    return false;
                }
                sk1.Close();
            }
            catch
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Hive for every registry helper call; FormFill sets it and the clear branch of the button
        /// may switch it to LocalMachine.
        /// </summary>
        public bool usingLocalMachine = false;
        /// <summary>
        /// Set on closing to the trimmed license text, whether or not it was saved.
        /// </summary>
        public string resultLicense { get; set; }

        /// <summary>
        /// Resets the form, chooses the hive and loads the stored details. A non-empty user, reg or
        /// lic argument is written to the registry under the chosen hive and used instead of the
        /// stored value; user must be in the Base64 form decoded below.
        /// </summary>
        public void FormFill(bool localMachine, string user, string reg, string lic)
        {
            textBoxFirstName.Enabled = true;
            textBoxLastName.Enabled = true;
            textBoxCompany.Enabled = true;
            textBoxEmail.Enabled = true;
            textBoxFirstName.Clear();
            textBoxLastName.Clear();
            textBoxCompany.Clear();
            textBoxEmail.Clear();
            buttonCreateRegistrationDetails.Text = "Create Registration Details";
            textBoxRegistrationDetails.Clear();
            licenseStartOffBlank = true;
            textBoxLicense.Clear();
            textBoxLicense.ReadOnly = false;
            usingLocalMachine = localMachine;
            string rd = "";

            // With no user given, CurrentUser is checked first, then LocalMachine. An elevated
            // process stays on LocalMachine even when both are empty, so a new registration is
            // stored machine-wide.
            if (user.Length == 0)
            {
                usingLocalMachine = false;
                rd = getRegistryDetails( usingLocalMachine, "user");
                if (rd.Length == 0)
                {
                    usingLocalMachine = true;
                    rd = getRegistryDetails(usingLocalMachine, "user");

                    //we don't have admin privs
                    if (!isElevated())
                    {
                        // see if other user has already registered
                        if (rd.Length == 0)
                        {
                            // Not elevated and nothing stored machine-wide, so fall back to
                            // CurrentUser, where this user can write.
                            usingLocalMachine = false;
                        }
                        else 
                        {
                            // The machine-wide registration is shown but locked, since a process
                            // without elevation can't change values under LocalMachine.
                            MessageBox.Show(this, "Start with admin privages if you want to change the license", "Registration set using admin privages");
                            textBoxFirstName.Enabled = false;
                            textBoxLastName.Enabled = false;
                            textBoxCompany.Enabled = false;
                            textBoxEmail.Enabled = false;
                            buttonCreateRegistrationDetails.Enabled = false;
                            buttonCreateRegistrationDetails.Visible = false;
                            textBoxRegistrationDetails.Enabled = false;
                            textBoxLicense.Enabled = false;
                        }
                    }
                }
            }
            else
            {
                // The supplied value is stored first and then decoded the same way as a stored
                // one.
                setRegistryDetails(usingLocalMachine, "user", user);
                rd = user;
            }

            try
            {
                    // Expects Base64 of UTF-8 text with four newline-separated fields. Malformed
                    // Base64, a value that doesn't split into exactly four parts, or a blank first
                    // or last name all return early with the fields still editable, and the
                    // registration code and license are then not loaded.
                    rd = Encoding.UTF8.GetString(Convert.FromBase64String(rd));
                    string[] sRegDetails = rd.Split(new char[]{'\n'});
                    if (sRegDetails.Length != 4)
                        return;
                    if (sRegDetails[0].Trim() == "")
                        return;
                    if (sRegDetails[1].Trim() == "")
                        return;
                    // Trim removes the '\r' left by splitting "\r\n"-joined text on '\n':
                    // "Ann\r\nLee\r\nCo\r\nx" splits into "Ann\r", "Lee\r", "Co\r", "x", which
                    // gives Ann, Lee, Co, x.
                    textBoxFirstName.Text = sRegDetails[0].Trim();
                    textBoxLastName.Text = sRegDetails[1].Trim();
                    textBoxCompany.Text = sRegDetails[2].Trim();
                    textBoxEmail.Text = sRegDetails[3].Trim();
            }
            catch
            {
                return;
            }

            // A valid stored user locks the fields and switches the button to its clear action.
            textBoxFirstName.Enabled = false;
            textBoxLastName.Enabled = false;
            textBoxCompany.Enabled = false;
            textBoxEmail.Enabled = false;
            buttonCreateRegistrationDetails.Text = "Clear Registration Details";

            if (reg.Length == 0)
            {
                textBoxRegistrationDetails.Text = getRegistryDetails(usingLocalMachine, "regDetails");
            }
            else
            {
                setRegistryDetails(usingLocalMachine, "regDetails", reg);
                textBoxRegistrationDetails.Text = reg;
            }

            if (lic.Length == 0)
            {
                textBoxLicense.Text = getRegistryDetails(usingLocalMachine, "license").Trim();
            }
            else
            {
                setRegistryDetails(usingLocalMachine, "license", lic);
                textBoxLicense.Text = lic;
            }

            // An empty license stays editable and is flagged so the closing handler saves what the
            // user types; a loaded license becomes read-only and isn't rewritten on close.
            if (textBoxLicense.Text == "")
            {
                licenseStartOffBlank = true;
                return;
            }
            textBoxLicense.ReadOnly = true;
            licenseStartOffBlank = false;
        }
        /// <summary>
        /// True while the license box started empty; FormFill and the clear action set it, and the
        /// closing handler saves a license only when it is true.
        /// </summary>
        bool licenseStartOffBlank = true;
        public FormRegistration()
        {
            InitializeComponent();
            CenterToParent();
            // Empty arguments make FormFill load everything from the registry.
            FormFill(false, "","","");
        }

        /// <summary>
        /// Lists network adapters as "MAC:type:description" strings, skipping tunnel and loopback
        /// types, blank addresses and the filtered ones below; never returns an empty list.
        /// </summary>
        private List<string> GetMacAddress()
        {
            List<string> macAddresses = new List<string>();
            foreach (NetworkInterface nic in NetworkInterface.GetAllNetworkInterfaces())
            {
                PhysicalAddress pa = nic.GetPhysicalAddress();
                NetworkInterfaceType nit = nic.NetworkInterfaceType;
                string mac = pa.ToString();
                byte[] macAddress = pa.GetAddressBytes();

                //try to exclude virtual interfaces
                if (String.IsNullOrEmpty(mac) == false &&
                    nit != NetworkInterfaceType.Tunnel &&
                    nit != NetworkInterfaceType.Loopback)
                {
                    //exclude Microsoft Loopback and virtual machine adaptor
                    bool continueOut = false;

                    try
                    {
                        // The MAC string is parsed as hex, and an address whose value equals 0xE0
                        // is skipped; a parse failure leaves the adapter in.
                        if (Convert.ToUInt64(mac, 16) == 0xE0)
                            continueOut = true;
                    }
                    catch
                    {
                    }

                    // Bit 1 of the first byte is the locally administered bit of a MAC address;
                    // addresses with it set are dropped, while an empty byte array passes.
                    if (continueOut == false)
                    {
                        //exclude Locally administered but exclude MAC for Hyper-V Virtual Ethernet Adapter
                        if (macAddress.Length == 0 || ((macAddress[0] & 2) != 2))
                        {
                            // Drops addresses whose first three bytes match any of the eight
                            // listed prefixes. Because && binds tighter than ||, addresses shorter
                            // than three bytes pass without the prefix checks.
                            if (macAddress.Length < 3 || ((macAddress[0] != 0x0) || (macAddress[1] != 0x50) || (macAddress[2] != 0x56)) &&
                                ((macAddress[0] != 0x0) || (macAddress[1] != 0xc) || (macAddress[2] != 0x29)) &&
                                ((macAddress[0] != 0x0) || (macAddress[1] != 0x5) || (macAddress[2] != 0x69)) &&
                                ((macAddress[0] != 0x0) || (macAddress[1] != 0x3) || (macAddress[2] != 0xff)) &&
                                ((macAddress[0] != 0x0) || (macAddress[1] != 0x1C) || (macAddress[2] != 0x42)) &&
                                ((macAddress[0] != 0x0) || (macAddress[1] != 0xF) || (macAddress[2] != 0x4B)) &&
                                ((macAddress[0] != 0x0) || (macAddress[1] != 0x16) || (macAddress[2] != 0x3E)) &&
                                ((macAddress[0] != 0x08) || (macAddress[1] != 0x00) || (macAddress[2] != 0x27)))
                            {
                                if (nic.Description.Contains("TAP-Windows Adapter") == false)
                                {
                                    macAddresses.Add(mac + ":" + nit.ToString()+":"+nic.Description);
                                }
                            }
                        }
                    }
                }
            }
            if (macAddresses.Count == 0)
            {
                // Placeholder entry, so the registration text always carries at least one adapter
                // line.
                macAddresses.Add("00:NULL:NULL");
            }
            return macAddresses;
        }

        /// <summary>
        /// True when the current Windows identity is in the built-in Administrators role, which
        /// decides whether LocalMachine is used.
        /// </summary>
        public bool isElevated()
        {
            WindowsIdentity identity = WindowsIdentity.GetCurrent();
            WindowsPrincipal principal = new WindowsPrincipal(identity);
            return principal.IsInRole(WindowsBuiltInRole.Administrator);
        }

        /// <summary>
        /// The caption "Clear Registration Details" means a registration is loaded, and any other
        /// caption means create one. FormFill and this handler both set it, so the strings must
        /// match.
        /// </summary>
        private void buttonCreateRegistrationDetails_Click(object sender, EventArgs e)
        {
            if (buttonCreateRegistrationDetails.Text == "Clear Registration Details")
            {
                textBoxFirstName.Enabled = true;
                textBoxLastName.Enabled = true;
                textBoxCompany.Enabled = true;
                textBoxEmail.Enabled = true;
                textBoxFirstName.Clear();
                textBoxLastName.Clear();
                textBoxCompany.Clear();
                textBoxEmail.Clear();
                buttonCreateRegistrationDetails.Text = "Create Registration Details";
                textBoxRegistrationDetails.Clear();
                licenseStartOffBlank = true;
                textBoxLicense.Clear();
                textBoxLicense.ReadOnly = false;

                // Deletes from the current hive only; failures such as a missing value or no write
                // rights are ignored.
                deleteRegistryDetails(usingLocalMachine, "user");
                deleteRegistryDetails(usingLocalMachine, "regDetails");
                deleteRegistryDetails(usingLocalMachine, "license");

                // An elevated process switches to LocalMachine so the next registration is stored
                // machine-wide; otherwise the hive stays as it was.
                if (isElevated())
                {
                    usingLocalMachine = true;
                }
            }
            else
            {
                if (textBoxFirstName.Text.Trim() == "" || textBoxLastName.Text.Trim() == "" || textBoxCompany.Text.Trim() == "" ||textBoxEmail.Text.Trim() == "")
                {
                    MessageBox.Show(this, "Please fill in all user details");
                    return;
                }

                // Each adapter becomes its own "\r\n"-separated line after the user details.
                string mac = string.Join("\r\n", GetMacAddress());

                // The leading field is the current millisecond, 0 to 999, so two codes made for
                // the same details usually differ.
                string userDetails = DateTime.Now.Millisecond.ToString() + "\r\n" + textBoxFirstName.Text + "\r\n" + textBoxLastName.Text + "\r\n" + textBoxCompany.Text + "\r\n" + textBoxEmail.Text;
                string regDetails = userDetails + "\r\n" + mac ;

                SymetricCrypt sc = new SymetricCrypt();
                // The UTF-8 bytes pass through SymetricCrypt.encode, and the result is
                // Base64-encoded for display, storage and copying.
                byte[] bb = sc.encode(Encoding.UTF8.GetBytes(regDetails));

                textBoxRegistrationDetails.Text = Convert.ToBase64String(bb);

                // The stored user value leaves out the millisecond and the MAC lines, so FormFill
                // later finds exactly four fields.
                userDetails = textBoxFirstName.Text + "\r\n" + textBoxLastName.Text + "\r\n" + textBoxCompany.Text + "\r\n" + textBoxEmail.Text;
                setRegistryDetails( usingLocalMachine, "user", Convert.ToBase64String(Encoding.UTF8.GetBytes(userDetails)));
                setRegistryDetails( usingLocalMachine, "regDetails", textBoxRegistrationDetails.Text);


                textBoxFirstName.Enabled = false;
                textBoxLastName.Enabled = false;
                textBoxCompany.Enabled = false;
                textBoxEmail.Enabled = false;
                buttonCreateRegistrationDetails.Text = "Clear Registration Details";
                // The code is copied for the user to send on; the fields are locked the same way
                // FormFill locks them.
                Clipboard.SetText((textBoxRegistrationDetails.Text));
                MessageBox.Show(this, "User details code copied to clipboard");
            }
        }

        /// <summary>
        /// Runs on every close, whatever the reason for closing.
        /// </summary>
        private void FormRegistration_FormClosing(object sender, FormClosingEventArgs e)
        {
            // temp license key
            resultLicense = textBoxLicense.Text.Trim();
            // Saves only a license typed into a box that started empty; one loaded from the
            // registry or the arguments is left as it is.
            if (licenseStartOffBlank && resultLicense != "")
            {
                setRegistryDetails(usingLocalMachine, "license", resultLicense);
            }
        }
    }
}
