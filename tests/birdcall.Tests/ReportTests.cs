/*
 * Builds a temporary workspace with normal, day and night sessions of generated 16-bit mono
 * records, each with its work-status setting and XML tag file, and drives a FormWorkspace's menu
 * handlers against it. xUnit creates a new ReportTests instance, and so a new fixture and folder,
 * for every test, and Dispose deletes them afterwards. Menu runs a handler and answers each form
 * it opens through a callback. SaveAs and ExportWave build on this: one fills in file dialogs, the
 * other drives FormExport. The tests then check the CSV reports, the synthetic wave and its INFO
 * chunk, and the HTML call library, using counts worked out from the fixture's tags.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml.Serialization;
using BirdDatabase;
using Tag;
using Util;
using VisualSpectrumView;
using Xunit;

namespace birdcall.Tests
{
    /// <summary>
    /// A workspace of tagged records (normal, day and night sessions) in a temporary folder, shown
    /// in a FormWorkspace whose menus the tests drive. Tags and sections are written as the
    /// spectrum window saves them.
    /// </summary>
    public class ReportFixture : IDisposable
    {
        /// <summary>
        /// Each fixture gets its own folder under the temp path, so no two tests share output
        /// files.
        /// </summary>
        public readonly string Root = Path.Combine(Path.GetTempPath(), "reports-" + Guid.NewGuid().ToString("N"));
        public FormMDIMain Main;
        public FormWorkspace Form;
        public Workspace Ws;

        public string Normal { get { return Path.Combine(Root, "normal"); } }
        public string Day { get { return Path.Combine(Root, "day"); } }
        public string Night { get { return Path.Combine(Root, "night"); } }

        public ReportFixture()
        {
            // normal: a record named with its start time (finished) and one without (edited)
            string rec = Record(Normal, "SM2_20120521_053000.wav", 16000, 12, RecordWorkStatus.eDone,
                T("AMRO", 1.0, 0.5), T("AMRO", 3.0, 0.4), T("BLJA", 0.2, 0.3), T("XXXX", 6.0, 0.5));
            Record(Normal, "plain.wav", 32000, 8, RecordWorkStatus.eRecordEdited, T("NOCA", 2.0, 1.0), T("AMRO", 7.6, 0.6));
            // day: two sections saved out of order; 10 s slots
            rec = Record(Day, "SM2_20120522_060000.wav", 8000, 40, RecordWorkStatus.eDone,
                T("SOSP", 5.0, 1.0), T("SOSP", 15.0, 1.0), T("BCCH", 25.5, 1.0), T("NOCA", 31.0, 1.0));
            // The sections cover 30–40 s and 5–26 s and are saved in that order; the tier1 report
            // must sort them by start time.
            Save(rec, AppParam.PERIOD_EXT, new List<PeriodSection> {
                new PeriodSection { StartTimeSecond = 30, DurationSecond = 10 },
                new PeriodSection { StartTimeSecond = 5, DurationSecond = 21 } });
            // night: 300 s sessions from the record's start, the 10 s tail left out
            Record(Night, "SM2_20120521_220000.wav", 2000, 610, RecordWorkStatus.eRecordEdited,
                T("AMRO", 10.0, 1.0), T("AMRO", 300.0, 1.0), T("BLJA", 605.0, 1.0));

            // Reports print the species list's file name and look up species names in it; a code
            // it lacks shows as Unknown(code).
            Main = new FormMDIMain { IsMdiContainer = true, Species = new BirdDb("birds.csv") };
            Ws = new Workspace { Filename = Path.Combine(Root, "field.ws") };
            Ws.AddSession(Normal);
            // AddSession returns the new session, so its mode can be set here and the reports
            // apply the day and night rules.
            Ws.AddSession(Day).Mode = SessionMode.eDayMode;
            Ws.AddSession(Night).Mode = SessionMode.eNightMode;
            Form = new FormWorkspace { MdiParent = Main, MdiMainForm = Main };
            Form.Workspace = Ws;
        }

        /// <summary>
        /// Every tag shares the same 1000–4000 Hz band; only the code, start and duration vary.
        /// </summary>
        public static BirdTag T(string code, double time, double duration)
        {
            return new BirdTag { Code = code, TimeSecond = time, Duration = duration, FreqLow = 1000, FreqHigh = 4000 };
        }

        /// <summary>
        /// A 16-bit PCM mono record with a 440 Hz tone, its setting and its tags.
        /// </summary>
        public static string Record(string dir, string name, int rate, int seconds, RecordWorkStatus status, params BirdTag[] tags)
        {
            string path = Path.Combine(dir, name);
            Directory.CreateDirectory(dir);
            // n counts samples, and each sample takes 2 bytes. For example, 16000 Hz × 12 s gives
            // 192000 samples, so the data chunk is 384000 bytes and the RIFF size is 36 + 384000.
            int n = rate * seconds;
            using (BinaryWriter w = new BinaryWriter(File.Create(path)))
            {
                w.Write(Encoding.ASCII.GetBytes("RIFF"));
                w.Write(36 + n * 2);
                w.Write(Encoding.ASCII.GetBytes("WAVEfmt "));
                // Format chunk of size 16: PCM (1), one channel, the sample rate, a byte rate of
                // rate × 2, a block align of 2 and 16 bits per sample.
                w.Write(16);
                w.Write((short)1);
                w.Write((short)1);
                w.Write(rate);
                w.Write(rate * 2);
                w.Write((short)2);
                w.Write((short)16);
                w.Write(Encoding.ASCII.GetBytes("data"));
                w.Write(n * 2);
                for (int i = 0; i < n; i++)
                {
                    // An amplitude of 8000 keeps each sample well inside the 16-bit range.
                    w.Write((short)(8000 * Math.Sin(2 * Math.PI * 440 * i / rate)));
                }
            }
            // The status decides the report names: eDone records produce "final" files and edited
            // ones "temp" files, as the later file names show.
            new RecordSetting { WorkStatus = status, Operator = "ann", Reviewer = "bob" }.SaveForRecord(path);
            Save(path, AppParam.BIRDTAG_EXT, tags.ToList());
            return path;
        }

        public static void Save<T>(string record, string ext, List<T> items)
        {
            // Side files go in AppParam.SESSION_DIR beside the record and are named after the
            // record without its extension, plus ext.
            string file = Path.Combine(Path.GetDirectoryName(record), AppParam.SESSION_DIR, Path.GetFileNameWithoutExtension(record) + ext);
            using (StreamWriter sw = new StreamWriter(file))
            {
                new XmlSerializer(typeof(List<T>)).Serialize(sw, items);
            }
        }

        /// <summary>
        /// With no record given, the session node is selected; otherwise its child whose text
        /// matches, and First throws if there is none.
        /// </summary>
        public TreeNode Select(string session, string record = null)
        {
            TreeNode node = Ws.FindSession(session).Node;
            if (record != null)
            {
                node = node.Nodes.Cast<TreeNode>().First(n => n.Text == record);
            }
            Ui.Get<TreeView>(Form, "tvWorkspace").SelectedNode = node;
            return node;
        }

        /// <summary>
        /// Runs a menu handler; dialogs are answered by answer, message boxes with OK.
        /// </summary>
        public List<string> Menu(string handler, Func<Form, DialogResult> answer = null)
        {
            // Every form the handler opens goes to answer, or gets OK when answer is null; the
            // returned list holds the texts that were shown.
            return Ui.WithDialogs(() => Ui.Call(Form, handler, Form, EventArgs.Empty), f => answer != null ? answer(f) : DialogResult.OK);
        }

        public void Dispose()
        {
            Form.Dispose();
            Main.Dispose();
            // Deletes the whole temporary tree, including every report and export written inside
            // it.
            Directory.Delete(Root, true);
        }
    }

    public class ReportTests : IDisposable
    {
        /// <summary>
        /// The fixture is created per test and disposed in Dispose, so one test's reports never
        /// reach another.
        /// </summary>
        readonly ReportFixture m_ws = new ReportFixture();

        public void Dispose()
        {
            m_ws.Dispose();
        }

        static string Read(string file)
        {
            // Folding CRLF to LF lets the expected texts use plain \n.
            return File.ReadAllText(file).Replace("\r\n", "\n");
        }

        [Fact]
        public void RecordReportsSavedUnderDefaultOrCustomName()
        {
            string rec = Path.Combine(m_ws.Day, "SM2_20120522_060000.wav");
            m_ws.Select(m_ws.Day, "SM2_20120522_060000.wav");
            m_ws.Menu("toolStripMenuItemSaveBirdcallsDetailCSV_Click");
            // Saving the same detail report a second time adds ".001" to the name instead of
            // overwriting the first file.
            m_ws.Menu("toolStripMenuItemSaveBirdcallsDetailCSV_Click");
            m_ws.Menu("saveTier1ReportCSVToolStripMenuItem_Click");
            string custom = Path.Combine(m_ws.Root, "my summary.csv");
            bool okWithEmptyPath = true, browseWithDefault = true;
            // The callback reads button states as it switches between the radio buttons: OK must
            // be off while the custom path is empty, and Browse off while the default path is
            // chosen. It returns None so that only the OK click closes the dialog.
            m_ws.Menu("toolStripMenuItemSaveCSV_Click", f =>
            {
                Ui.Get<RadioButton>(f, "rbUserInputPath").Checked = true;
                okWithEmptyPath = Ui.Get<Button>(f, "butOk").Enabled;
                Ui.Get<RadioButton>(f, "rbDefaultSavePath").Checked = true;
                browseWithDefault = Ui.Get<Button>(f, "butBrowse").Enabled;
                Ui.Get<RadioButton>(f, "rbUserInputPath").Checked = true;
                Ui.Get<TextBox>(f, "tbUserInput").Text = custom;
                Ui.Get<Button>(f, "butOk").PerformClick();
                return DialogResult.None;
            });

            Assert.False(okWithEmptyPath);
            Assert.False(browseWithDefault);
            string detail = Read(rec + ".detail.day.final.csv");
            Assert.Equal(detail, Read(rec + ".detail.day.final.001.csv"));
            Assert.StartsWith("SPECIES LIST FILE NAME,birds.csv\nRECORD FILE NAME,SM2_20120522_060000.wav\n" +
                "RECORD START ABS TIME,06:00:00\n", detail);
            Assert.Contains("OPERATOR,ann\nREVIEWER,bob\nCONTRAST MODE,Auto\n\nCODE,BIRD,OFFSET TIME,DURATION\n" +
                "SOSP,Song Sparrow,00:00:05.0,00:00:01.0\n", detail);
            Assert.Contains("f1t2,Song Sparrow\n", Read(rec + ".tier1.day.final.csv"));
            // The custom summary counts the day record's four tags: SOSP twice, and BCCH and NOCA
            // once each.
            Assert.Contains("BIRD,COUNT\nSong Sparrow,2\nBlack-capped Chickadee,1\nNorthern Cardinal,1\n", Read(custom));
            // With a custom path chosen, no summary is written under the default name.
            Assert.False(File.Exists(rec + ".summary.day.final.csv"));

            // a record named without a start time, not finished, in a normal session
            string plain = Path.Combine(m_ws.Normal, "plain.wav");
            m_ws.Select(m_ws.Normal, "plain.wav");
            m_ws.Menu("toolStripMenuItemSaveCSV_Click");
            // A file name without a start time gives N/A for the time and date, and the edited
            // status makes the file "temp".
            Assert.Contains("RECORD START ABS TIME,N/A\nRECORD START DATE,N/A\n", Read(plain + ".summary.temp.csv"));

            // the record menu offers no tier1 report in a recorder session
            m_ws.Ws.FindSession(m_ws.Day).Mode = SessionMode.eModeRecorder;
            TreeNode node = m_ws.Select(m_ws.Day, "SM2_20120522_060000.wav");
            // The right-click handler sets which record menu items are enabled, based on the
            // session's mode.
            Ui.Call(m_ws.Form, "tvWorkspace_NodeMouseClick", null, new TreeNodeMouseClickEventArgs(node, MouseButtons.Right, 1, 0, 0));
            Assert.False(Ui.Get<ToolStripMenuItem>(m_ws.Form, "saveTier1ReportCSVToolStripMenuItem").Enabled);
            Ui.Get<ContextMenuStrip>(m_ws.Form, "contextMenuStripPopRs").Close();
        }

        [Fact]
        public void WorkspaceAndSessionReports()
        {
            m_ws.Menu("saveAllBirdCallsCSVToolStripMenuItem_Click");
            m_ws.Select(m_ws.Normal);
            m_ws.Menu("saveSessionReportCSVToolStripMenuItem_Click");
            m_ws.Select(m_ws.Day);
            m_ws.Menu("saveSessionReportCSVToolStripMenuItem_Click");

            // the night record is not finished
            string ws = Read(m_ws.Ws.Filename + ".temp.csv");
            // The workspace totals add up across sessions. For example, American Robin is 5: 2 in
            // the named normal record, 1 in plain.wav and 2 in the night record. Northern Cardinal
            // is 2: 1 in plain.wav and 1 in the day record.
            Assert.Contains("Record file " + Path.Combine(m_ws.Night, "SM2_20120521_220000.wav") + "\n,American Robin,2\n,Blue Jay,1\n", ws);
            Assert.EndsWith("--- WORKSPACE SUM ---\n,Northern Cardinal,2\n,American Robin,5\n,Blue Jay,2\n,Unknown(XXXX),1\n" +
                ",Song Sparrow,2\n,Black-capped Chickadee,1\n", ws);
            // The session report lists plain.wav before the named record, puts a ",,," line before
            // the sum, and adds the counts for each species.
            Assert.Equal("SPECIES LIST FILE NAME,birds.csv\n\nRECORD FILE,BIRD,COUNT\n" +
                "Record file " + Path.Combine(m_ws.Normal, "plain.wav") + "\n,Northern Cardinal,1\n,American Robin,1\n" +
                "Record file " + Path.Combine(m_ws.Normal, "SM2_20120521_053000.wav") + "\n,American Robin,2\n,Blue Jay,1\n,Unknown(XXXX),1\n" +
                ",,,\n--- SESSION SUM ---\n,Northern Cardinal,1\n,American Robin,3\n,Blue Jay,1\n,Unknown(XXXX),1\n",
                Read(m_ws.Normal + ".temp.csv"));
            // Every record in the day session is done, so its session report is named "final".
            Assert.EndsWith("--- SESSION SUM ---\n,Song Sparrow,2\n,Black-capped Chickadee,1\n,Northern Cardinal,1\n", Read(m_ws.Day + ".day.final.csv"));
        }

        [Fact]
        public void Tier1SlotsOfDayAndNightSessions()
        {
            // BaReport is called directly here, without going through the menus or dialogs.
            BaReport report = new BaReport(m_ws.Main.Species);
            // Day: 10 s slots from each section's start, sections in time order; a tag on a slot
            // boundary goes to the later slot; a leftover of 1.5 s or less gets no slot.
            string day = report.GenBirdtagsTier1CSV(Path.Combine(m_ws.Day, "SM2_20120522_060000.wav"), SessionMode.eDayMode).Replace("\r\n", "\n");
            // Sorted, the sections are 5–26 s and 30–40 s. The first gives slots 5–15 and 15–25,
            // so SOSP at 15.0, on the boundary, becomes f1t2. The remaining 25–26 s is only 1 s
            // long, so BCCH at 25.5 is dropped. NOCA at 31 falls in f2t1.
            Assert.EndsWith("CONTRAST MODE,Auto\nFIRST SESSION OFFSET TIME,00:00:05\n\n" +
                "SESSION 1 START OFFSET TIME,00:00:05\nSESSION 1 START ABS TIME,06:00:05\nf1t1,Song Sparrow\nf1t2,Song Sparrow\n\n" +
                "SESSION 2 START OFFSET TIME,00:00:30\nSESSION 2 START ABS TIME,06:00:30\nf2t1,Northern Cardinal\n\n", day);
            // Night: 300 s sessions from the record's start; the shorter tail is left out.
            string night = report.GenBirdtagsTier1CSV(Path.Combine(m_ws.Night, "SM2_20120521_220000.wav"), SessionMode.eNightMode).Replace("\r\n", "\n");
            // The 610 s record gives sessions 0–300 and 300–600. AMRO at 300 opens session 2, and
            // BLJA at 605 lies in the 10 s tail, so it is dropped.
            Assert.EndsWith("CONTRAST MODE,Auto\n\n" +
                "SESSION 1 START OFFSET TIME,00:00:00\nSESSION 1 START ABS TIME,22:00:00\nf1,American Robin\n\n" +
                "SESSION 2 START OFFSET TIME,00:05:00\nSESSION 2 START ABS TIME,22:05:00\nf2,American Robin\n\n", night);
        }

        /// <summary>
        /// Answers a save dialog with file, once, and message boxes with Yes. The click is posted
        /// so that what it opens is answered too.
        /// </summary>
        static Func<Form, DialogResult> SaveAs(string file, List<string> offered)
        {
            // Shared by every call of the returned callback, so the file name is typed only into
            // the first file dialog.
            bool saved = false;
            return f =>
            {
                // File-dialog forms have a type declared inside CommonDialog; any other form, such
                // as an overwrite prompt or message box, gets Yes.
                if (f.GetType().DeclaringType != typeof(CommonDialog))
                {
                    return DialogResult.Yes;
                }
                if (!saved)
                {
                    saved = true;
                    // The dialog form's "owner" field holds the FileDialog, whose FileName is the
                    // default name offered, recorded for the tests.
                    FileDialog dlg = Ui.Get<FileDialog>(f, "owner");
                    offered.Add(dlg.FileName);
                    Ui.Get<ComboBox>(dlg, "fileNameComboBox").Text = file;
                    // The click is posted to run after this callback returns, inside the dialog's
                    // own loop, so any prompts it raises still come back here.
                    f.BeginInvoke(new Action(() => Ui.Get<Button>(dlg, "openSaveButton").PerformClick()));
                }
                // None leaves the dialog open for the posted click to close.
                return DialogResult.None;
            };
        }

        /// <summary>
        /// Session menu "Export Synthetic Wave" on the normal session: FormExport with all species
        /// or the first one the filter box finds, saved to file.
        /// </summary>
        List<string> ExportWave(string filter, string file, List<string> offered)
        {
            m_ws.Select(m_ws.Normal);
            Func<Form, DialogResult> save = SaveAs(file, offered);
            bool clicked = false, done = false;
            return m_ws.Menu("exportSyntheticWaveFileToolStripMenuItem_Click", f =>
            {
                if (!(f is FormExport))
                {
                    // Message boxes and save dialogs opened during the export go to the SaveAs
                    // callback.
                    return save(f);
                }
                if (!clicked)
                {
                    clicked = true;
                    if (filter != null)
                    {
                        Ui.Get<RadioButton>(f, "rbSelectRange").Checked = true;
                        Ui.Get<TextBox>(f, "tbFilterSrc").Text = filter;
                        // The filter narrows the source list, and index 0 selects the first
                        // species it finds.
                        Ui.Get<ListBox>(f, "listBoxSrc").SelectedIndex = 0;
                    }
                    // done becomes true only after the export click has run, so the next time
                    // FormExport comes here it is closed with Cancel.
                    f.BeginInvoke(new Action(() => { Ui.Get<Button>(f, "butExport").PerformClick(); done = true; }));
                }
                return done ? DialogResult.Cancel : DialogResult.None;
            });
        }

        /// <summary>
        /// Reads the record's single INFO chunk as ASCII text, which LoadFromString turns back into
        /// the session.
        /// </summary>
        static string Info(string wave)
        {
            using (NAudio.Wave.WaveFileReader r = new NAudio.Wave.WaveFileReader(wave))
            {
                return Encoding.ASCII.GetString(r.GetChunkData(r.ExtraChunks.Single(c => c.IdentifierAsString == "INFO")));
            }
        }

        [Fact]
        public void SyntheticWaveForAllOrOneSpecies()
        {
            string all = Path.Combine(m_ws.Root, "all.wav"), one = Path.Combine(m_ws.Root, "one.wav");
            List<string> offered = new List<string>();
            // The normal session has two records holding 4 and 2 tags, which gives 6 tags from 2
            // files.
            Assert.Equal("Export birdcall lib to \"" + all + "\" complete.\r\n\r\nExported 6 tags from 2 record files.",
                ExportWave(null, all, offered).Last());
            Assert.Equal("Exported 1 tags from 1 record files.", ExportWave("blue", one, offered).Last().Split('\n').Last());
            // The normal session has no SOSP tags, so the message is shown and no file is created.
            Assert.Equal("No tags for 'SOSP - Song Sparrow' in this session.", ExportWave("song", Path.Combine(m_ws.Root, "none.wav"), offered).Last());
            Assert.False(File.Exists(Path.Combine(m_ws.Root, "none.wav")));
            Assert.Equal("BLJA", ExportWork.ExportWaveSession.LoadFromString(Info(one)).Records.Single().Tags.Single().Code);
            // the records are not kept open
            using (new FileStream(Path.Combine(m_ws.Normal, "plain.wav"), FileMode.Open, FileAccess.ReadWrite, FileShare.None)) { }
            // a species filter that finds nothing leaves nothing to export
            bool exportable = true;
            // Here FormExport is the first form opened. After "zzz" filters the list to nothing,
            // Export must be disabled.
            m_ws.Menu("exportSyntheticWaveFileToolStripMenuItem_Click", f =>
            {
                Ui.Get<RadioButton>(f, "rbSelectRange").Checked = true;
                Ui.Get<ListBox>(f, "listBoxSrc").SelectedIndex = 0;
                Ui.Get<TextBox>(f, "tbFilterSrc").Text = "zzz";
                exportable = Ui.Get<Button>(f, "butExport").Enabled;
                return DialogResult.Cancel;
            });
            Assert.False(exportable);
            // Opening the file with FileShare.None blocks the export's write, which must end in
            // the "Can't write" message.
            using (new FileStream(one, FileMode.Open, FileAccess.Read, FileShare.None))
            {
                Assert.StartsWith("Can't write to file \"" + one + "\".", ExportWave(null, one, offered).Last());
            }
            // no access to the folder
            Assert.StartsWith("Can't write to file \"/sys/all.wav\".", ExportWave(null, "/sys/all.wav", offered).Last());
            // The names offered are the session name plus .wav, or code.name.session.wav when one
            // species was chosen.
            Assert.Equal(new[] { "normal.wav", "BLJA.Blue Jay.normal.wav", "SOSP.Song Sparrow.normal.wav", "normal.wav", "normal.wav" }, offered);

            // The INFO chunk gives the session back: each clip is 0.5 s before the tag (none
            // before a tag at 0.2 s), the tag, 0.5 s after it (up to the record's end), then 2 s
            // of silence, at 32 kHz.
            ExportWork.ExportWaveSession info = ExportWork.ExportWaveSession.LoadFromString(Info(all));
            Assert.Equal(m_ws.Normal, info.SessionPath);
            Assert.Equal(new[] { "plain.wav", "SM2_20120521_053000.wav" }, info.Records.Select(r => r.RecordWaveFileName));
            var tags = info.Records.SelectMany(r => r.Tags).ToList();
            Assert.Equal(new[] { "NOCA", "AMRO", "AMRO", "AMRO", "BLJA", "XXXX" }, tags.Select(t => t.Code));
            Assert.Equal(new[] { 2.0, 7.6, 1.0, 3.0, 0.2, 6.0 }, tags.Select(t => t.OriginTimeSecond));
            // At 32 kHz: NOCA at 2.0 lasting 1.0 gives 0.5 + 1.0 + 0.5 = 2 s = 64000. AMRO at 7.6
            // in an 8 s record is cut to 0.4 s, giving 0.5 + 0.4 = 0.9 s = 28800. BLJA at 0.2 has
            // no lead-in, giving 0.3 + 0.5 = 0.8 s = 25600.
            Assert.Equal(new[] { 64000, 28800, 48000, 44800, 25600, 48000 }, tags.Select(t => t.TotalSamples), new Near());
            Assert.Equal(new[] { 32000, 12800, 16000, 12800, 9600, 16000 }, tags.Select(t => t.DurationSamples), new Near());
            Assert.All(tags, t => Assert.Equal(64000, t.SilenceSamples));
            using (NAudio.Wave.WaveFileReader r = new NAudio.Wave.WaveFileReader(all))
            {
                Assert.Equal(32000, r.WaveFormat.SampleRate);
                // The file holds each clip followed by its silence, so its length is the sum of
                // both counts over all tags.
                Assert.Equal(tags.Sum(t => t.TotalSamples + t.SilenceSamples), r.SampleCount);
            }

            // a 22050 Hz record is resampled to 32 kHz
            string odd = Path.Combine(m_ws.Root, "odd");
            ReportFixture.Record(odd, "r.wav", 22050, 4, RecordWorkStatus.eDone, ReportFixture.T("AMRO", 1.0, 1.0));
            // One AMRO tag of 1 s at 1.0 in a 4 s record gives 2 s after resampling, so 64000
            // samples in total and 32000 for the tag.
            var oddTag = new BaReport(m_ws.Main.Species).ExportSessionWaveFile(new Session(odd), Path.Combine(m_ws.Root, "odd.wav"), null).Records.Single().Tags.Single();
            Assert.Equal(64000, oddTag.TotalSamples, new Near());
            Assert.Equal(32000, oddTag.DurationSamples, new Near());

            // Trailing NUL characters, as padding in a chunk may leave, must still parse.
            Assert.NotNull(ExportWork.ExportWaveSession.LoadFromString(info.SerializeToString() + "\0\0\0"));
            // XML with a different root element gives null rather than a session.
            Assert.Null(ExportWork.ExportWaveSession.LoadFromString("<RecordSetting />"));
        }

        /// <summary>
        /// Sample counts within a millisecond at 32 kHz (the reader's position is in whole ms).
        /// </summary>
        class Near : IEqualityComparer<int>
        {
            /// <summary>
            /// 32 samples is 1 ms at 32 kHz.
            /// </summary>
            public bool Equals(int a, int b) { return Math.Abs(a - b) <= 32; }
            /// <summary>
            /// A constant hash makes every pair of values compare through Equals.
            /// </summary>
            public int GetHashCode(int a) { return 0; }
        }

        [Fact]
        public void CollectionExportOpensInBrowser()
        {
            string bcl = Path.Combine(m_ws.Root, "lib.bcl");
            List<string> offered = new List<string>();
            m_ws.Select(m_ws.Normal);
            Assert.Equal("Export birdcall lib to \"" + bcl + "\" complete.",
                m_ws.Menu("exportCollectionToolStripMenuItem_Click", SaveAs(bcl, offered)).Last());
            // The default name offered is the session name plus .bcl.
            Assert.Equal(new[] { "normal.bcl" }, offered);

            using (FormBrowser browser = new FormBrowser(bcl))
            {
                Assert.Equal("Bird Call Lib - lib.bcl", browser.Text);
                // Mono's browser keeps no address; the page it is given is index.html there.
                string dir = Ui.Get<string>(browser, "m_libDir");
                // Each clip is named after its record and its tag's start time, plus the page and
                // its stylesheet; ordinal sorting keeps the order fixed.
                Assert.Equal(new[] { "SM2_20120521_053000_0.2.wav", "SM2_20120521_053000_1.wav", "SM2_20120521_053000_3.wav",
                    "SM2_20120521_053000_6.wav", "bcl_style.css", "index.html", "plain_2.wav", "plain_7.6.wav" },
                    Directory.GetFiles(dir).Select(Path.GetFileName).OrderBy(n => n, StringComparer.Ordinal));
                string html = File.ReadAllText(Path.Combine(dir, "index.html"));
                Assert.Contains("<h2>plain.wav</h2>", html);
                // A row gives the species name, start, duration and a link to the clip.
                Assert.Contains("<tr><td>American Robin</td><td>7.6 s</td><td>0.6 s</td><td><a href=\"plain_7.6.wav\">plain_7.6.wav</a></td></tr>", html);
                // A code missing from the species list is shown as it stands.
                Assert.Contains("<tr><td>XXXX</td><td>6.0 s</td><td>0.5 s</td>", html);
                // each clip is the tag's span of its record
                using (NAudio.Wave.WaveFileReader r = new NAudio.Wave.WaveFileReader(Path.Combine(dir, "SM2_20120521_053000_3.wav")))
                {
                    Assert.Equal(16000, r.WaveFormat.SampleRate);
                    // The tag at 3.0 s lasts 0.4 s, so at 16000 Hz the clip is 6400 samples, give
                    // or take 1 ms.
                    Assert.InRange(r.SampleCount, 6400 - 16, 6400 + 16);
                }
                browser.Show();
                browser.Close();
                // Closing the browser deletes the folder the library was unpacked into.
                Assert.False(Directory.Exists(dir));
            }

            // exported twice into one folder, leaving no record open
            string again = Directory.CreateDirectory(Path.Combine(m_ws.Root, "again")).FullName;
            BaReport report = new BaReport(m_ws.Main.Species);
            report.ExportSessionLib(m_ws.Ws.FindSession(m_ws.Normal), Path.Combine(again, "index.html"));
            // A second export into a folder that already holds the first must still succeed and
            // leave the page complete.
            report.ExportSessionLib(m_ws.Ws.FindSession(m_ws.Normal), Path.Combine(again, "index.html"));
            Assert.Contains("<h2>plain.wav</h2>", File.ReadAllText(Path.Combine(again, "index.html")));
            // An exclusive open succeeds only if neither export left the record open.
            using (new FileStream(Path.Combine(m_ws.Normal, "plain.wav"), FileMode.Open, FileAccess.ReadWrite, FileShare.None)) { }
        }
    }
}
