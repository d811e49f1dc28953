/*
 * Drives the MDI main window end to end: each test opens FormMDIMain, works its menus and forms,
 * and checks the workspace, saved settings, species list and files that result. Dialogs are
 * answered by callbacks, each of which gets the form and returns a result. Dispose writes back the
 * AppConfig loaded when the test object was built and nulls AppConfig's static s_instance, so no
 * test inherits another's settings. Press and FileAnswer share the static s_pressing flag, so a
 * dialog button is clicked once even when the callback is asked again while that click runs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using BirdcallConfig;
using BirdDatabase;
using Util;
using Xunit;

namespace birdcall.Tests
{
    public class MainWindowTests : FormTests
    {
        /// <summary>
        /// Loaded before the test changes any setting, so Dispose can put these values back.
        /// </summary>
        readonly AppConfig m_saved = AppConfig.Load();

        public override void Dispose()
        {
            base.Dispose();
            // The settings on disk as they were; the next Instance reads them again.
            m_saved.Save();
            ForgetConfig();
        }

        /// <summary>
        /// GetField gives null if AppConfig has no private static s_instance, and SetValue then
        /// throws NullReferenceException; the field name must follow any rename.
        /// </summary>
        static void ForgetConfig()
        {
            typeof(AppConfig).GetField("s_instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        }

        static string TempDir()
        {
            // The GUID in N format has no hyphens, which keeps each call's folder distinct from
            // every other test's and run's.
            string dir = Path.Combine(Path.GetTempPath(), "mainwin_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        static FormMDIMain OpenMain(string wsFile = null)
        {
            // The file is set before Show; the first test expects null to give a new workspace and
            // a saved path to load that file.
            FormMDIMain main = new FormMDIMain();
            main.StartWorkspaceFile = wsFile;
            main.Show();
            return main;
        }

        static FormWorkspace WsForm(FormMDIMain main)
        {
            // Tests compare the window returned here before and after New to tell whether it was
            // replaced.
            return Ui.Get<FormWorkspace>(main, "m_formWorkspace");
        }

        static void Click(FormMDIMain main, string item)
        {
            Ui.Get<ToolStripMenuItem>(main, item).PerformClick();
        }

        /// <summary>
        /// Yields every descendant depth-first, each control before its own children, so controls
        /// nested inside containers are found.
        /// </summary>
        static IEnumerable<Control> AllControls(Control c)
        {
            foreach (Control x in c.Controls)
            {
                yield return x;
                foreach (Control y in AllControls(x)) yield return y;
            }
        }

        /// <summary>
        /// True from the moment Press queues a click until that click's handler returns; it is
        /// static, so nested dialogs see it too.
        /// </summary>
        static bool s_pressing;

        /// <summary>
        /// Presses the button from the dialog's own loop; while that runs (it may open a dialog
        /// of its own) the dialog is left alone.
        /// </summary>
        static DialogResult Press(Form f, Button b)
        {
            // Only the first call queues a click; calls made while it is pending or running queue
            // nothing.
            if (!s_pressing)
            {
                s_pressing = true;
                // BeginInvoke posts the click to the dialog's message loop, so this callback
                // returns first. The handler may open dialogs of its own, and the flag clears only
                // after PerformClick returns.
                f.BeginInvoke((Action)(() => { b.PerformClick(); s_pressing = false; }));
            }
            return DialogResult.None;
        }

        /// <summary>
        /// Answers a file dialog by typing the path and pressing its Open/Save button, any other
        /// dialog with OK.
        /// </summary>
        static Func<Form, DialogResult> FileAnswer(string path)
        {
            return f =>
            {
                // A dialog with no DropDown-style combo box, such as the message confirming a
                // save, is answered OK.
                ComboBox name = AllControls(f).OfType<ComboBox>().FirstOrDefault(c => c.DropDownStyle == ComboBoxStyle.DropDown);
                if (name == null) return DialogResult.OK;
                // The path is typed only when no press is pending, so a repeated call does not
                // retype it while the click is queued.
                if (!s_pressing) name.Text = path;
                // First throws if there is no button whose text is exactly Save or Open, with no
                // mnemonic ampersand.
                return Press(f, AllControls(f).OfType<Button>().First(x => x.Text == "Save" || x.Text == "Open"));
            };
        }

        static void CloseDiscarding(FormMDIMain main)
        {
            // The callback returns No for every form; for the unsaved-workspace question this
            // discards the changes, and the window closes.
            Ui.WithDialogs(main.Close, f => DialogResult.No);
        }

        [Fact]
        public void OpensNewWorkspaceOrTheGivenFile()
        {
            FormMDIMain main = OpenMain();
            FormWorkspace fw = WsForm(main);
            Assert.True(main.IsMdiContainer);
            Assert.Same(main, fw.MdiParent);
            Assert.Same(main, fw.MdiMainForm);
            Assert.True(fw.Visible);
            Assert.True(fw.Workspace.IsNew());
            Assert.NotEmpty(main.Species.Birds);
            // The new workspace is unchanged, so a plain Close asks nothing and disposes the
            // window.
            main.Close();
            Assert.True(main.IsDisposed);

            string dir = TempDir();
            Workspace ws = new Workspace { Filename = Path.Combine(dir, "given.ws") };
            ws.AddSession(dir);
            Assert.True(ws.Save());

            // Reopening with the saved path loads that file with its one session folder.
            main = OpenMain(ws.Filename);
            Assert.Equal(ws.Filename, WsForm(main).Workspace.Filename);
            Assert.Equal(dir, WsForm(main).Workspace.Sessions.Single().SessionPath);
            main.Close();
        }

        [Fact]
        public void SaveAndSaveAsWriteTheWorkspace()
        {
            string dir = TempDir();
            string a = Path.Combine(dir, "a.ws"), b = Path.Combine(dir, "b.ws");
            FormMDIMain main = OpenMain();
            Workspace ws = WsForm(main).Workspace;
            // The added session makes the new workspace dirty and gives Save something to write.
            ws.AddSession(TempDir());

            // A new workspace asks for its file.
            var seen = Ui.WithDialogs(() => Click(main, "saveWorkspaceToolStripMenuItem"), FileAnswer(a));
            // Expected in order: the save-file dialog, then the confirmation naming the chosen
            // file, which FileAnswer answers OK.
            Assert.Equal(new[] { "Save Workspace", "Workspace saved to: " + a }, seen);
            Assert.False(ws.IsDirty());

            // Then it is saved in place.
            ws.AddSession(TempDir());
            // Once the workspace has a file name, Save raises no dialog, and the file on disk
            // holds both sessions.
            Assert.Empty(Ui.WithDialogs(() => Click(main, "saveWorkspaceToolStripMenuItem")));
            Assert.Equal(2, Workspace.Open(a).Sessions.Count());

            // Save As asks even though the workspace already has a file, and afterwards Filename
            // is the new path.
            seen = Ui.WithDialogs(() => Click(main, "saveWorkspaceAsToolStripMenuItem"), FileAnswer(b));
            Assert.Equal(new[] { "Save Workspace As", "Workspace saved to: " + b }, seen);
            Assert.Equal(b, ws.Filename);
            Assert.Equal(2, Workspace.Open(b).Sessions.Count());
            main.Close();
        }

        [Fact]
        public void NewAndOpenReplaceTheWorkspaceOnlyAfterTheQuestion()
        {
            string dir = TempDir();
            Workspace saved = new Workspace { Filename = Path.Combine(dir, "saved.ws") };
            saved.AddSession(dir);
            saved.Save();

            FormMDIMain main = OpenMain();
            FormWorkspace old = WsForm(main);
            old.Workspace.AddSession(TempDir());

            // Cancel on the question keeps the same window, and the workspace stays dirty.
            var seen = Ui.WithDialogs(() => Click(main, "newWorkspaceToolStripMenuItem"), f => DialogResult.Cancel);
            Assert.Equal(new[] { "Workspace is not saved. Save it now ?" }, seen);
            Assert.Same(old, WsForm(main));
            Assert.True(old.Workspace.IsDirty());

            // No discards the changes: the old window is disposed and a new, clean workspace takes
            // its place.
            Ui.WithDialogs(() => Click(main, "newWorkspaceToolStripMenuItem"), f => DialogResult.No);
            Assert.True(old.IsDisposed);
            Assert.True(WsForm(main).Workspace.IsNew());
            Assert.False(WsForm(main).Workspace.IsDirty());

            // The workspace is clean now, so Open shows only its file dialog.
            seen = Ui.WithDialogs(() => Click(main, "openWorkspaceToolStripMenuItem"), FileAnswer(saved.Filename));
            Assert.Equal(new[] { "Open Workspace" }, seen);
            Assert.Equal(saved.Filename, WsForm(main).Workspace.Filename);
            Assert.Equal(dir, WsForm(main).Workspace.Sessions.Single().SessionPath);
            // dir is both the folder of saved.ws and its session folder, so this check cannot tell
            // which of the two is stored.
            Assert.Equal(dir, AppConfig.Load().LastWorkspacePath);
            // A single MDI child shows the replaced window did not remain.
            Assert.Single(main.MdiChildren);
            main.Close();
        }

        [Fact]
        public void CtrlIAndTheCloseButtonHideAndShowTheWorkspace()
        {
            FormMDIMain main = OpenMain();
            FormWorkspace fw = WsForm(main);
            ToolStripMenuItem view = Ui.Get<ToolStripMenuItem>(main, "workspaceToolStripMenuItem");
            TreeView tree = Ui.Get<TreeView>(fw, "tvWorkspace");
            // The key as it reaches the focused tree of the workspace window.
            Func<bool> ctrlI = () => (bool)Ui.Call(tree, "ProcessCmdKey",
                Message.Create(tree.Handle, 0x100, (IntPtr)Keys.I, IntPtr.Zero), Keys.Control | Keys.I);

            Assert.True(ctrlI());
            Assert.False(fw.Visible);
            Assert.False(view.Checked);
            view.PerformClick();
            Assert.True(fw.Visible);
            Assert.True(view.Checked);

            // The toolbar's close button only hides the window, and the same form comes back with
            // Ctrl+I.
            Ui.Get<ToolStrip>(fw, "toolStripWorkspace").Items["toolStripButtonClose"].PerformClick();
            Assert.False(fw.Visible);
            Assert.True(ctrlI());
            Assert.True(fw.Visible);
            main.Close();
        }

        [Fact]
        public void ClosingTheMainWindowAsksAboutTheUnsavedWorkspace()
        {
            FormMDIMain main = OpenMain();
            WsForm(main).Workspace.AddSession(TempDir());
            // The dirty workspace is hidden first, so the check shows the question on close does
            // not depend on the window being shown.
            main.ShowWorkspace(false);

            var seen = Ui.WithDialogs(main.Close, f => DialogResult.Cancel);
            Assert.Equal(new[] { "Workspace is not saved. Save it now ?" }, seen);
            // Cancel stops the close, so the window is not disposed.
            Assert.False(main.IsDisposed);

            CloseDiscarding(main);
            Assert.True(main.IsDisposed);
        }

        [Fact]
        public void PreferencesAreKeptAndAMissingCacheFolderRefused()
        {
            string cache = TempDir();
            string missing = Path.Combine(cache, "missing");
            FormMDIMain main = OpenMain();
            // Counts fills of the form; it should reach 2 because the refused folder leaves the
            // dialog open for a second OK.
            int asked = 0;
            var seen = Ui.WithDialogs(() => Click(main, "preferencesToolStripMenuItem"), f =>
            {
                // Any other form, here the missing-folder message, is answered OK.
                if (!(f is FormPreference)) return DialogResult.OK;
                // While the OK click is pending, the fields are not refilled and asked does not
                // rise.
                if (s_pressing) return DialogResult.None;
                // First with a folder that does not exist, then with one that does.
                Ui.Get<TextBox>(f, "txtCurrentUser").Text = "Tester " + asked;
                Ui.Get<RadioButton>(f, "rbOperatorOverwrite").Checked = true;
                Ui.Get<RadioButton>(f, "rbReviewerDefault").Checked = true;
                Ui.Get<TrackBar>(f, "tbCacheSize").Value = 60;
                Ui.Get<RadioButton>(f, "rbCustomizeCachePath").Checked = true;
                // asked++ == 0 is true only on the first fill: pass 0 types the missing folder and
                // pass 1 the real one. The user name carries the pass number, so "Tester 1" below
                // proves the second values were saved.
                Ui.Get<TextBox>(f, "txtCustomizeCachePath").Text = asked++ == 0 ? missing : cache;
                return Press(f, Ui.Get<Button>(f, "butOk"));
            });
            Assert.Equal(new[] { "Preference", "Cache folder '" + missing + "' does not exist !" }, seen);
            Assert.Equal(2, asked);
            main.Close();

            // A fresh Load after the window closed, so these values must have been stored, not
            // just held by the open form.
            AppConfig saved = AppConfig.Load();
            Assert.Equal("Tester 1", saved.UserName);
            Assert.Equal(UserNameOptionE.ForceOverwrite, saved.OperatorOption);
            Assert.Equal(UserNameOptionE.OnlyIfNull, saved.ReviewerOption);
            // The trackbar value 60 is expected to be stored as 2400 MB, and the reopened dialog
            // must show 60 again.
            Assert.Equal(2400, saved.GlobalCacheSizeMb);
            Assert.Equal(cache, saved.GlobalCachePath);

            // Reopened after a restart, the dialog shows them.
            ForgetConfig();
            using (FormPreference again = new FormPreference())
            {
                Assert.Equal("Tester 1", Ui.Get<TextBox>(again, "txtCurrentUser").Text);
                Assert.True(Ui.Get<RadioButton>(again, "rbOperatorOverwrite").Checked);
                Assert.True(Ui.Get<RadioButton>(again, "rbReviewerDefault").Checked);
                Assert.Equal(60, Ui.Get<TrackBar>(again, "tbCacheSize").Value);
                Assert.Equal(cache, Ui.Get<TextBox>(again, "txtCustomizeCachePath").Text);
            }
        }

        [Fact]
        public void SpectrumWindowMergesItsMenuAndOpensBirdDatabaseAndAbout()
        {
            FormMDIMain main = OpenMain();
            FormMain spectrum = new FormMain();
            spectrum.MdiParent = main;
            spectrum.Species = main.Species;
            spectrum.Show();
            // DoEvents lets the child's activation and menu merge finish before the menu is read.
            Application.DoEvents();

            MenuStrip menu = main.MainMenuStrip;
            Func<string, ToolStripMenuItem> top = t => menu.Items.OfType<ToolStripMenuItem>().Single(i => i.Text == t);
            Func<ToolStripMenuItem, string[]> texts = m => m.DropDownItems.Cast<ToolStripItem>().Select(i => i.Text).ToArray();
            Assert.Equal(new[] { "&File", "&View", "&Tools", "&Help" }, menu.Items.Cast<ToolStripItem>().Select(i => i.Text));
            // The merged File menu has 9 items: the main window's 6 plus "Save tags", "Reload
            // tags" and a separator from the spectrum window. Help appears only while that window
            // is active.
            Assert.Equal(new[] { "&New Workspace", "&Open Workspace...", "&Save Workspace", "Save Workspace &As...", "",
                "Save tags", "Reload tags", "", "E&xit" }, texts(top("&File")));
            Assert.Equal(new[] { "&Preferences...", "Bird Database" }, texts(top("&Tools")));

            List<string[]> rows = null;
            // DropDownItems[1] is Bird Database; the callback copies each row's code and name
            // before answering Cancel.
            var seen = Ui.WithDialogs(() => top("&Tools").DropDownItems[1].PerformClick(), f =>
            {
                rows = Ui.Get<ListView>(f, "lvBirds").Items.Cast<ListViewItem>()
                    .Select(i => new[] { i.SubItems[0].Text, i.SubItems[1].Text }).ToList();
                return DialogResult.Cancel;
            });
            Assert.Equal(new[] { "Bird Database - " + AppConfig.Instance.CurrentCSV }, seen);
            // The rows must match the species list in order, code then name.
            Assert.Equal(main.Species.Birds.Select(b => new[] { b.Code, b.Name }), rows);

            string version = typeof(FormMain).Assembly.GetName().Version.ToString();
            List<string> labels = null;
            seen = Ui.WithDialogs(() => top("&Help").DropDownItems[0].PerformClick(), f =>
            {
                labels = f.Controls.OfType<Label>().Select(l => l.Text).ToList();
                return DialogResult.OK;
            });
            Assert.Equal(new[] { "About birdcall" }, seen);
            // The About box must have exactly two labels: the product name and the assembly
            // version.
            Assert.Equal(new[] { "birdcall", "Version " + version }, labels);

            // The workspace window active again: the main window's own menu.
            WsForm(main).Activate();
            Application.DoEvents();
            // With the workspace window active, Help is gone and File is back to 6 items: the 9
            // above minus the 3 merged in.
            Assert.Equal(new[] { "&File", "&View", "&Tools" }, menu.Items.Cast<ToolStripItem>().Select(i => i.Text));
            Assert.Equal(6, top("&File").DropDownItems.Count);
            main.Close();
        }

        [Fact]
        public void SpeciesFileSkipsMalformedLinesAndFindsOnlyKnownCodes()
        {
            string csv = Path.Combine(TempDir(), "species.csv");
            // Only two lines should survive. " Great Tit" loses its leading space; "no comma
            // here", ",Nameless" (empty code), "BLTI," (empty name) and the blank line are
            // dropped; "ROBI,Robin, European" splits at its first comma only.
            File.WriteAllLines(csv, new[] { "GRTI, Great Tit", "no comma here", ",Nameless", "BLTI,", "", "ROBI,Robin, European" });

            BirdDb db = new BirdDb(csv);
            Assert.Equal(new[] { "GRTI - Great Tit", "ROBI - Robin, European" }, db.Birds.Select(b => b.DisplayName()));
            Assert.Equal("Great Tit", db.FindBird("GRTI").Name);
            // BLTI was dropped, so lookup gives null, not an entry with an empty name.
            Assert.Null(db.FindBird("BLTI"));
        }

        [Fact]
        public void UiThreadExceptionEndsInAReportFileAndTheBugReport()
        {
            Exception failure = null;
            string reportText = null;
            List<string> seen = null, listed = null;
            // Program's handler ends with Application.Exit(), so it runs on a thread of its own.
            Thread t = new Thread(() =>
            {
                try
                {
                    // The inner exception makes the report list both messages under an
                    // inner-exception heading.
                    Exception error = new InvalidOperationException("outer failure", new IOException("inner cause"));
                    // The callback copies the report text the dialog shows before answering OK.
                    seen = Ui.WithDialogs(() => Program.Application_ThreadException(null, new ThreadExceptionEventArgs(error)), f =>
                    {
                        reportText = Ui.Get<TextBox>(f, "txtReport").Text;
                        return DialogResult.OK;
                    });
                    // The preference form's log list should now include the new report's file
                    // name.
                    using (FormPreference pref = new FormPreference())
                    {
                        listed = Ui.Get<ListBox>(pref, "listBoxLogFiles").Items.Cast<object>().Select(o => o.ToString()).ToList();
                    }
                }
                catch (Exception e)
                {
                    // An exception left unhandled on this thread would end the whole test process,
                    // so it is kept and asserted after Join.
                    failure = e;
                }
            });
            // Must come before Start, since a thread's apartment can't change once it runs; the
            // forms opened here run in STA.
            t.SetApartmentState(ApartmentState.STA);
            t.Start();
            // The 30-second limit makes a dialog that never closes fail the test instead of
            // blocking it.
            Assert.True(t.Join(30000));
            Assert.Null(failure);

            Assert.Equal(new[] { "Error Report" }, seen);
            // The report is picked out by its content, since the folder may hold reports from
            // other runs; Single fails if none or several match.
            string report = Directory.GetFiles(AppConfig.DefaultErrorReportPath(), "*.txt")
                .Single(f => File.ReadAllText(f) == reportText);
            Assert.Contains("Message: outer failure", reportText);
            Assert.Contains("Type: System.InvalidOperationException", reportText);
            Assert.Contains("--- Inner exception ---", reportText);
            Assert.Contains("Message: inner cause", reportText);
            Assert.Contains(Path.GetFileName(report), listed);
            // Deleted so that a later run with the same text still finds a single match.
            File.Delete(report);
        }
    }
}
