/*
 * Tests of the workspace window and its model. Each test builds throwaway session folders of
 * silent WAV records under the temp directory and opens a FormWorkspace as an MDI child. The tests
 * drive it through the Ui helpers, reaching private fields and handlers by reflection and
 * answering folder, file, edit and message dialogs through WithDialogs. They check the tree, the
 * info labels, dirty tracking, the save, reload and open round trip, icons taken from saved record
 * statuses, RecordSetting persistence and start-time parsing from file names. FormTests closes
 * whatever a test leaves open.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Util;
using Xunit;

namespace birdcall.Tests
{
    public class WorkspaceTests : FormTests
    {
        /// <summary>
        /// A session folder holding silent 16-bit mono records of the given names.
        /// </summary>
        static string SessionFolder(params string[] records)
        {
            // A fresh GUID-named parent per call keeps tests from sharing files; the leaf folder
            // is "Dawn", which SaveReloadReopenAndRefresh expects as the session's name.
            string dir = Path.Combine(Path.GetTempPath(), "ws_" + Guid.NewGuid().ToString("N"), "Dawn");
            Directory.CreateDirectory(dir);
            foreach (string r in records)
            {
                // Each record is 8000 Hz for 1.0 s, so 8000 zero samples.
                WriteWave(Path.Combine(dir, r), 8000, 1.0);
            }
            return dir;
        }

        static void WriteWave(string file, int rate, double seconds)
        {
            // The cast truncates: 0.5 s at 8000 Hz gives 4000 samples.
            int samples = (int)(rate * seconds);
            using (BinaryWriter w = new BinaryWriter(File.Create(file)))
            {
                // This writes a canonical PCM RIFF/WAVE header. The RIFF size is 36 header bytes
                // after it plus the data, e.g. 36 + 8000 * 2 = 16036. BinaryWriter writes these
                // ints little-endian, as the format requires.
                w.Write("RIFF".ToCharArray()); w.Write(36 + samples * 2); w.Write("WAVEfmt ".ToCharArray());
                // The fmt chunk is 16 bytes: format 1 (PCM), 1 channel, the rate, and a byte rate
                // of rate * 2 because each frame is one 2-byte sample.
                w.Write(16); w.Write((short)1); w.Write((short)1); w.Write(rate); w.Write(rate * 2);
                // Block align is 2 and there are 16 bits per sample, followed by the data chunk
                // header with its byte count.
                w.Write((short)2); w.Write((short)16); w.Write("data".ToCharArray()); w.Write(samples * 2);
                // All-zero 16-bit samples are silence.
                w.Write(new byte[samples * 2]);
            }
        }

        static FormWorkspace Open(Workspace ws)
        {
            // The parent form is left open; FormTests.Dispose closes it along with the child.
            Form parent = new Form { IsMdiContainer = true };
            FormWorkspace f = new FormWorkspace { MdiParent = parent, Workspace = ws };
            parent.Show();
            f.Show();
            return f;
        }

        static TreeView Tree(FormWorkspace f)
        {
            return Ui.Get<TreeView>(f, "tvWorkspace");
        }

        static void Select(FormWorkspace f, TreeNode n)
        {
            Tree(f).SelectedNode = n;
        }

        [Fact]
        public void AddEditAndRemoveSessions()
        {
            string dir = SessionFolder("b.wav", "a.wav");
            FormWorkspace f = Open(new Workspace());
            // The folder dialog is answered with dir. The single session under the root node is
            // expected to list its records by name, although b.wav was written first.
            var seen = Ui.WithDialogs(() => Ui.Call(f, "AddSession"), d => Ui.Choose(d, dir));
            TreeNode session = Tree(f).Nodes[0].Nodes.Cast<TreeNode>().Single();
            Assert.Equal(new[] { "a.wav", "b.wav" }, session.Nodes.Cast<TreeNode>().Select(n => n.Text));

            // Selecting a record node is expected to fill labInfo, starting with the session's
            // mode.
            Select(f, session.Nodes[0]);
            Assert.StartsWith("Mode: Normal", Ui.Get<Label>(f, "labInfo").Text);

            Select(f, session);
            // The edit dialog is answered by choosing index 2 in its only combo box, which the
            // assertions below expect to mean Night, and by setting its first text box as the
            // title. Its accept button is then clicked; OK is returned in case it is still open on
            // that tick.
            Ui.WithDialogs(() => Ui.Call(f, "EditSelected"), d =>
            {
                ((ComboBox)d.Controls.OfType<ComboBox>().Single()).SelectedIndex = 2;
                d.Controls.OfType<TextBox>().First().Text = "Dawn chorus";
                d.AcceptButton.PerformClick();
                return DialogResult.OK;
            });
            Assert.Equal("Dawn chorus", Ui.Get<Label>(f, "labelInfoTitle").Text);
            Assert.Equal("Dawn chorus", session.Text);
            Assert.Equal("Mode: Night\r\nPath: " + dir + "\r\n", Ui.Get<Label>(f, "labInfo").Text);
            Assert.True(f.IsDirty());

            // Choosing "/" is expected to raise a message box whose text WithDialogs records.
            var warn = Ui.WithDialogs(() => Ui.Call(f, "AddSession"), d => Ui.Choose(d, "/"));
            Assert.Contains("A Session folder must be selected.", warn);

            // The handler gets a null sender; the session selected above is what it deletes.
            Ui.Call(f, "toolStripButtonDelete_Click", null, EventArgs.Empty);
            Assert.Empty(f.Workspace.Sessions);
            Assert.Empty(Tree(f).Nodes[0].Nodes);

            // Sessions are added to the model directly, dir and its parent folder. Reassigning the
            // same Workspace runs the property setter again, which the test relies on before
            // removing all.
            f.Workspace.AddSession(dir);
            f.Workspace.AddSession(Path.GetDirectoryName(dir));
            f.Workspace = f.Workspace;
            Ui.Get<ToolStripMenuItem>(f, "removeAllSessionToolStripMenuItem").PerformClick();
            Assert.Empty(f.Workspace.Sessions);
            Assert.Empty(Tree(f).Nodes[0].Nodes);
        }

        [Fact]
        public void RightClickMenuActsOnTheClickedNode()
        {
            string dir = SessionFolder("a.wav");
            Workspace ws = new Workspace();
            ws.AddSession(dir);
            ws.AddSession(SessionFolder("b.wav"));
            FormWorkspace f = Open(ws);
            TreeNode[] sessions = Tree(f).Nodes[0].Nodes.Cast<TreeNode>().ToArray();
            Select(f, sessions[0]);
            // A right click on the second session while the first is selected; the remove item is
            // expected to act on the clicked node, leaving only dir.
            Ui.Call(f, "tvWorkspace_NodeMouseClick", null, new TreeNodeMouseClickEventArgs(sessions[1], MouseButtons.Right, 1, 0, 0));
            Ui.Get<ToolStripMenuItem>(f, "removeSessionToolStripMenuItem").PerformClick();
            Assert.Equal(dir, ws.Sessions.Single().SessionPath);
        }

        [Fact]
        public void SaveReloadReopenAndRefresh()
        {
            // The record name follows the recorder pattern that
            // StartTimeIsReadFromRecorderFileNames parses.
            string dir = SessionFolder("SM2_20120521_053000.wav");
            // The workspace file sits beside the session folder inside the GUID folder, so the
            // temp tree holds both.
            string file = Path.Combine(Path.GetDirectoryName(dir), "field.ws");
            Workspace ws = new Workspace();
            ws.AddSession(dir).GeoLocation = "Marsh";
            FormWorkspace f = Open(ws);
            // A workspace with no file name is shown as Untitled.
            Assert.Equal("Workspace - Untitled", Tree(f).Nodes[0].Text);

            // With no file name, saving opens a dialog captioned "Save Workspace" and then a
            // message box. Choose types the path and clicks the save button, returning None so the
            // dialog closes itself; the message box is OKed. The name is expected to come from the
            // file name without extension.
            var seen = Ui.WithDialogs(() => Assert.True(f.SaveWorkspace()), d => Ui.Choose(d, file));
            Assert.Equal(new[] { "Save Workspace", "Workspace saved to: " + file }, seen);
            Assert.False(f.IsDirty());
            Assert.Equal("field", ws.Name);

            ws.FindSession(dir).Comment = "windy";
            // Once a file name is known, saving is expected to open no dialog at all.
            Assert.Empty(Ui.WithDialogs(() => Assert.True(f.SaveWorkspace())));
            ws.FindSession(dir).Comment = "calm";
            Assert.True(f.IsDirty());
            // Reload drops the unsaved "calm" and restores the saved "windy".
            f.ReloadWorkspace();
            Assert.False(f.IsDirty());
            Assert.Equal("windy", f.Workspace.Sessions.Single().Comment);

            Workspace again = Workspace.Open(file);
            Session s = again.Sessions.Single();
            Assert.Equal(new[] { "Dawn", dir, "Marsh", "windy" }, new[] { s.Name, s.SessionPath, s.GeoLocation, s.Comment });
            Assert.False(again.IsDirty());

            // A record added after the save is expected to be picked up by refreshing the session
            // node, giving 2 records.
            WriteWave(Path.Combine(dir, "late.wav"), 8000, 0.5);
            FormWorkspace g = Open(again);
            Select(g, s.Node);
            Ui.Call(g, "refreshRecordsToolStripMenuItem_Click", null, EventArgs.Empty);
            Assert.Equal(2, s.Node.Nodes.Count);
        }

        [Fact]
        public void RecordAndSessionIconsFollowSavedStatus()
        {
            string dir = SessionFolder("a.wav", "b.wav", "c.wav");
            // Sorted so statuses[i] lines up with the tree's name order a, b, c.
            string[] records = Directory.GetFiles(dir).OrderBy(p => p).ToArray();
            // Writes one status per record, opens a fresh workspace over the folder, and returns
            // the session icon followed by each record's icon in tree order.
            Func<RecordWorkStatus[], int[]> icons = statuses =>
            {
                for (int i = 0; i < records.Length; i++)
                {
                    RecordSetting st = RecordSetting.LoadForRecord(records[i]);
                    st.WorkStatus = statuses[i];
                    st.SaveForRecord(records[i]);
                }
                Workspace ws = new Workspace();
                ws.AddSession(dir);
                TreeNode session = Tree(Open(ws)).Nodes[0].Nodes[0];
                return new[] { session.ImageIndex }.Concat(session.Nodes.Cast<TreeNode>().Select(n => n.ImageIndex)).ToArray();
            };
            var S = FormWorkspace.TreeIconIdx.eIconIdxSession;
            int session_plain = (int)S, working = (int)FormWorkspace.TreeIconIdx.eIconIdxSessionWorking, finished = (int)FormWorkspace.TreeIconIdx.eIconIdxSessionFinish;
            int init = (int)FormWorkspace.TreeIconIdx.eIconIdxRecordInit, edit = (int)FormWorkspace.TreeIconIdx.eIconIdxRecordEdit, fin = (int)FormWorkspace.TreeIconIdx.eIconIdxRecordFinish;

            // The expected rows map the same statuses to record icons and combine them into a
            // session icon: a mix gives the working icon, all finished gives the finish icon, and
            // the other two rows keep the plain icon.
            Assert.Equal(new[] { working, edit, init, fin }, icons(new[] { RecordWorkStatus.Started, RecordWorkStatus.Locked, RecordWorkStatus.Finished }));
            Assert.Equal(new[] { session_plain, fin, fin, init }, icons(new[] { RecordWorkStatus.eDone, RecordWorkStatus.Finished, RecordWorkStatus.eRecordNew }));
            Assert.Equal(new[] { finished, fin, fin, fin }, icons(new[] { RecordWorkStatus.Finished, RecordWorkStatus.eRecordFinish, RecordWorkStatus.eDone }));
            Assert.Equal(new[] { session_plain, init, init, init }, icons(new[] { RecordWorkStatus.eRecordNew, RecordWorkStatus.eRecordViewed, RecordWorkStatus.Locked }));
        }

        [Fact]
        public void RecordSettingSurvivesSaveAndLoad()
        {
            string record = Path.Combine(SessionFolder("r.wav"), "r.wav");
            RecordSetting fresh = RecordSetting.LoadForRecord(record);
            // The defaults expected for a record with no saved setting.
            Assert.Equal(new object[] { "", "", RecordWorkStatus.eRecordNew, 1024, 1, false, "r.wav" },
                new object[] { fresh.Operator, fresh.Reviewer, fresh.WorkStatus, fresh.FftWindow, fresh.PixelsPerChunk, fresh.ManualImageAdj, fresh.RecordFileNameOnly });

            fresh.Operator = "Ann"; fresh.WorkStatus = RecordWorkStatus.Locked; fresh.FftWindow = 512; fresh.PixelsPerChunk = 4;
            fresh.PosMarkSecond = 1.5; fresh.CurrentViewStartSecond = 0.25; fresh.ManualImageAdj = true; fresh.DispMaxDb = 90; fresh.DispMinDb = 10;
            Assert.True(fresh.SaveForRecord(record));
            RecordSetting back = RecordSetting.LoadForRecord(record);
            Assert.Equal(new object[] { "Ann", "", RecordWorkStatus.Locked, 512, 4, 1.5, 0.25, true, 90, 10 },
                new object[] { back.Operator, back.Reviewer, back.WorkStatus, back.FftWindow, back.PixelsPerChunk, back.PosMarkSecond, back.CurrentViewStartSecond, back.ManualImageAdj, back.DispMaxDb, back.DispMinDb });
            // The setting file is expected in the AppParam.SESSION_DIR subfolder beside the
            // record, named after the record's base name plus SETTING_EXT.
            Assert.True(File.Exists(Path.Combine(Path.GetDirectoryName(record), AppParam.SESSION_DIR, "r" + AppParam.SETTING_EXT)));
        }

        [Fact]
        public void StartTimeIsReadFromRecorderFileNames()
        {
            double seconds;
            DateTime date;
            Assert.True(MiscHelper.ExtractStartTimeFromFileName(@"/data/SM2_20120521_053000.wav", out seconds, out date));
            // 05:30:00 is 5 * 3600 + 30 * 60 = 19800 seconds.
            Assert.Equal(5 * 3600 + 30 * 60, seconds);
            Assert.Equal(new DateTime(2012, 5, 21), date);
            Assert.False(MiscHelper.ExtractStartTimeFromFileName("dawn_chorus.wav", out seconds, out date));
            // Month 13 and hour 99 must be rejected, not rolled over.
            Assert.False(MiscHelper.ExtractStartTimeFromFileName("SM2_20121340_993000.wav", out seconds, out date));
        }

        [Fact]
        public void WorkspaceTurnsDirtyOnChangesUntilSaved()
        {
            string dir = SessionFolder();
            Workspace ws = new Workspace { Filename = Path.Combine(Path.GetDirectoryName(dir), "d.ws") };
            Assert.False(ws.IsDirty());
            Session s = ws.AddSession(dir);
            Assert.True(ws.IsDirty());
            Assert.True(ws.Save());
            Assert.False(ws.IsDirty());
            // Assigning an unchanged value must not mark the workspace dirty.
            s.Name = s.Name;
            Assert.False(ws.IsDirty());
            s.Mode = SessionMode.eDayMode;
            Assert.True(ws.IsDirty());
            // Reload returns the workspace to its saved, clean state.
            ws.Reload();
            Assert.False(ws.IsDirty());
            ws.RemoveSession(ws.FindSession(dir));
            Assert.True(ws.IsDirty());
        }
    }
}
