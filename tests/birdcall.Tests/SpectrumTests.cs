/*
 * Generates synthetic 16-bit PCM tone records in a fresh temporary folder and opens them in the
 * main record window, either directly or through a saved workspace. The tests then check the
 * spectrum view, its frequency scale, the overview bar, zoom, playback, the view settings that
 * come back on reopen, and the FFT cache, against values worked out from the tones. Each test
 * starts with Spec.Dir, which also points the shared configuration's cache at that folder. It then
 * waits by pumping the message loop until the view's FFT processor reports Processed. Input goes
 * through handlers invoked by name with synthetic event arguments, and most tests close with
 * Spec.Close, which answers No to every prompt raised while closing.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using BirdcallConfig;
using Cache;
using Util;
using Xunit;
using VSView = VisualSpectrumView.VisualSpectrumView;

namespace birdcall.Tests
{
    // Records with tones, and the spectrum window opened on them as the workspace opens it.
    static class Spec
    {
        /// <summary>
        /// Makes a uniquely named folder under the system temp path and points the shared
        /// AppConfig's global cache at its cache subfolder, so each test starts with a cache of its
        /// own. The cache subfolder itself is not created here, and the setting stays on the
        /// process-wide singleton until the next call.
        /// </summary>
        public static string Dir()
        {
            string d = Path.Combine(Path.GetTempPath(), "spec" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(d);
            AppConfig.Instance.GlobalCachePath = Path.Combine(d, "cache");
            return d;
        }

        // A 16-bit PCM record of segments (seconds, Hz, amplitude); 0 Hz is silence.
        public static string Wav(string dir, string name, int rate, int channels, params double[] seg)
        {
            string file = Path.Combine(dir, name);
            using (BinaryWriter bw = new BinaryWriter(File.Create(file)))
            {
                int frames = 0;
                // The frame count sums (int)(seconds × rate) for each segment, truncating per
                // segment. The sample loop below uses the same expression, so the sizes in the
                // header match the samples written. For example, 44100 Hz with segments of 1 s, 2
                // s and 1 s gives 44100 + 88200 + 44100 = 176400 frames.
                for (int i = 0; i < seg.Length; i += 3) frames += (int)(seg[i] * rate);
                // Writes the 44-byte RIFF/WAVE header in order: the RIFF chunk id, its size (36
                // header bytes after it plus the data bytes), the WAVE form id, and the fmt chunk
                // id.
                bw.Write(0x46464952); bw.Write(36 + frames * channels * 2); bw.Write(0x45564157); bw.Write(0x20746d66);
                // The fmt body is 16 bytes long: format tag 1 for PCM, the channel count, the
                // sample rate, and the byte rate, rate × channels × 2 bytes per 16-bit sample
                // (88200 for 44100 Hz mono).
                bw.Write(16); bw.Write((short)1); bw.Write((short)channels); bw.Write(rate); bw.Write(rate * channels * 2);
                // Block align is the byte count of one frame, followed by 16 bits per sample, the
                // data chunk id and the data size in bytes, frames × channels × 2.
                bw.Write((short)(channels * 2)); bw.Write((short)16); bw.Write(0x61746164); bw.Write(frames * channels * 2);
                // Each segment's sine restarts at phase zero because k counts from 0 within the
                // segment. Every channel gets the same sample, so stereo records carry identical
                // channels. Amplitude 0.5 peaks at 16384, and a 0 Hz segment is all zeros since
                // sin(0) is 0.
                for (int i = 0; i < seg.Length; i += 3)
                    for (int k = 0; k < (int)(seg[i] * rate); k++)
                        for (int c = 0; c < channels; c++)
                            bw.Write((short)Math.Round(seg[i + 2] * 32767 * Math.Sin(2 * Math.PI * seg[i + 1] * k / rate)));
            }
            return file;
        }

        /// <summary>
        /// Runs the Windows Forms message loop in 10 ms steps so queued window messages, timer
        /// ticks included, are handled. It stops once until returns true or after ms milliseconds.
        /// The body runs at least once, and a timeout returns silently, so callers assert
        /// afterwards; passing () =&gt; false just waits the full time.
        /// </summary>
        public static void Pump(Func<bool> until, int ms = 20000)
        {
            Stopwatch sw = Stopwatch.StartNew();
            do { Application.DoEvents(); Thread.Sleep(10); } while (!until() && sw.ElapsedMilliseconds < ms);
        }

        /// <summary>
        /// Opens file in a new, shown FormMain with the species list loaded from birds.csv beside
        /// the test binaries. It returns the spectrum view through vs and waits up to 20 s for the
        /// view's FFT processor to report Processed.
        /// </summary>
        public static FormMain Open(string file, out VSView vs)
        {
            FormMain f = new FormMain { Species = new BirdDatabase.BirdDb(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "birds.csv")) };
            f.Show();
            f.OpenWaveFile(file);
            vs = Ui.Get<VSView>(f, "vsView");
            // An out parameter cannot be captured by a lambda, so the view is copied into a local
            // for the wait condition.
            VSView v = vs;
            Pump(() => v.FftProcessor.Processed);
            return f;
        }

        // The main window on a saved workspace of dir's records, and the spectrum window that a
        // double click on the first record opens.
        public static FormMain OpenThroughWorkspace(string dir, out VSView vs)
        {
            // The workspace file lives in dir and holds one session built from dir. It is saved
            // before the MDI window is created, so the window can load it through
            // StartWorkspaceFile.
            Workspace ws = new Workspace { Filename = Path.Combine(dir, "w.ws") };
            ws.AddSession(dir);
            ws.Save();
            FormMDIMain main = new FormMDIMain { StartWorkspaceFile = ws.Filename };
            main.Show();
            FormWorkspace fw = Ui.Get<FormWorkspace>(main, "m_formWorkspace");
            // Selects the first child of the only session's node, then invokes the tree's
            // double-click handler with null sender and arguments. Single throws unless the
            // workspace holds exactly one session.
            Ui.Get<TreeView>(fw, "tvWorkspace").SelectedNode = fw.Workspace.Sessions.Single().Node.Nodes[0];
            Ui.Call(fw, "tvWorkspace_NodeMouseDoubleClick", null, null);
            // The double click must have opened exactly one record window as an MDI child; Single
            // fails the test otherwise.
            FormMain f = main.MdiChildren.OfType<FormMain>().Single();
            vs = Ui.Get<VSView>(f, "vsView");
            VSView v = vs;
            Pump(() => v.FftProcessor.Processed);
            return f;
        }

        public static void Close(FormMain f)
        {
            // The callback answers No to each dialog shown while closing, such as the prompt about
            // unsaved tags, and the form is then disposed explicitly.
            Ui.WithDialogs(() => f.Close(), d => DialogResult.No);
            f.Dispose();
        }

        public static void Mouse(VSView vs, string what, int x, int y, MouseButtons b = MouseButtons.Left, int clicks = 1)
        {
            // Calls the view's handler named by what directly, with a synthetic MouseEventArgs at
            // view coordinates x, y and a wheel delta of 0.
            Ui.Call(vs, what, new MouseEventArgs(b, clicks, x, y, 0));
        }

        // the row of the bin that holds hz (the view is one row a bin)
        public static int Y(VSView vs, double hz)
        {
            // Row 0 is the top of the view, so the highest bin is drawn at the top. In a 512-row
            // view, 2000 Hz (bin 46) is row 511 − 46 = 465.
            return vs.Height - 1 - Bin(vs, hz);
        }

        public static int Bin(VSView vs, double hz)
        {
            // Rounds to the nearest bin: at 44100 Hz with 1024 samples a bin is 43.07 Hz, so 2000
            // / 43.07 = 46.4 gives 46.
            return (int)Math.Round(hz / vs.FreqHzPerBin());
        }

        public static int Peak(byte[] chunk)
        {
            // Levels are stored as decibels below full scale, so the smallest byte is the loudest
            // bin and silence is 255. IndexOf returns the lowest bin when several tie.
            return Array.IndexOf(chunk, chunk.Min());
        }

        public static void Click(object form, string handler)
        {
            // Invokes a form's event handler by name with the form itself as sender and empty
            // event arguments, as a button or menu click would.
            Ui.Call(form, handler, form, EventArgs.Empty);
        }
    }

    [Collection("FormMain")]
    public class SpectrumTests : FormTests
    {
        /// <summary>
        /// A 4 s mono record at 44100 Hz, with 2000 Hz between 1 s and 3 s, checks the info text,
        /// sizes, levels, the mouse readout and the overview bar.
        /// </summary>
        [Fact]
        public void OpenShowsInfoToneScaleOverviewAndMouseReadout()
        {
            string wav = Spec.Wav(Spec.Dir(), "SM2_20120521_053000.wav", 44100, 1, 1, 0, 0, 2, 2000, 0.5, 1, 0, 0);
            FormMain f = Spec.Open(wav, out VSView vs);

            string info = Ui.Get<TextBox>(f, "textBoxWaveFileInfo").Text;
            Assert.Contains("Sample Rate: 44100\r\nBits per-sample: 16\r\nChannels: 1\r\nTotal time: 00:00:04", info);
            var panel = Ui.Get<WPanel.WPanelControl>(f, "wPanelControlSpectrumView");
            // At one pixel a chunk the content is 4 × 44100 / 1024 = 172.3, truncated to 172
            // chunks.
            Assert.Equal(172, panel.ContentWidth);
            var scale = Ui.Get<FrequencyScaleView.FreqScaleView>(f, "freqScaleViewBar");
            // A 1024-sample FFT gives 1024 / 2 = 512 frequency bins.
            Assert.Equal(512, scale.TotalBins);

            // 2000 Hz lies in bin 46 (43.07 Hz a bin); the silence around it is 255.
            byte[] chunk = vs.GetChunk(87);
            // Chunk 87 starts at 87 × 1024 / 44100 = 2.02 s, inside the tone; chunk 10 starts at
            // 0.23 s, in the leading silence.
            Assert.Equal(46, Spec.Peak(chunk));
            Assert.Equal(255, vs.GetChunk(10)[46]);

            Spec.Mouse(vs, "OnMouseMove", 87, Spec.Y(vs, 2000), MouseButtons.None);
            // The readout shows bin 46's frequency, 46 × 43.07 = 1981 Hz, and the level as minus
            // the stored byte. The second time adds the 2 s position to the 05:30:00 start that
            // this record's name carries.
            Assert.Equal("00:00:02 / 05:30:02, 1981 HZ, -" + chunk[46] + " dB", Ui.Get<ToolStripStatusLabel>(f, "toolStripStatusLabelCurrentMousePos").Text);
            Assert.Equal(46, scale.CurrentBin);

            // a click in the middle of the overview centres chunk 86 (chunk 100 is 2.32 s)
            for (int i = 0; i < 3; i++) Spec.Click(f, "toolStripButtonZoomIn_Click");
            // Three zoom-ins take the view to 8 pixels a chunk, so the 172 chunks span 1376 px.
            var nav = Ui.Get<FastNavView.FastNavView>(f, "fastNavBar");
            Ui.Call(nav, "OnMouseClick", new MouseEventArgs(MouseButtons.Left, 1, nav.Width / 2, 5, 0));
            // AutoScrollPosition is the negative of the scroll offset. Centring chunk 86 scrolls
            // 86 × 8 − Width / 2 px into the content.
            Assert.Equal(-(86 * 8 - panel.Width / 2), panel.AutoScrollPosition.X);
            Assert.Equal(2.32, vs.ChunkIdToTime(100).TotalSeconds, 2);
            Spec.Close(f);
        }

        /// <summary>
        /// A 100 s record opened through a workspace is zoomed to 8 px a chunk, scrolled to its end
        /// and drawn to a bitmap to find the tone at the far end.
        /// </summary>
        [Fact]
        public void LongRecordAtMaximumZoomScrollsToItsEndAndPaints()
        {
            // 100 s: 4306 chunks, 34,448 px at 8 px a chunk; a 4 kHz tone from 99 to 99.5 s
            string dir = Spec.Dir();
            // The record is 99 s of silence, 0.5 s of 4 kHz at half amplitude and 0.5 s of
            // silence. 100 × 44100 / 1024 = 4306.6 truncates to 4306 chunks.
            Spec.Wav(dir, "long.wav", 44100, 1, 99, 0, 0, 0.5, 4000, 0.5, 0.5, 0, 0);
            FormMain f = Spec.OpenThroughWorkspace(dir, out VSView vs);
            for (int i = 0; i < 3; i++) Spec.Click(f, "toolStripButtonZoomIn_Click");
            var nav = Ui.Get<FastNavView.FastNavView>(f, "fastNavBar");
            // A click on the overview's last pixel scrolls as far right as the panel allows.
            Ui.Call(nav, "OnMouseClick", new MouseEventArgs(MouseButtons.Left, 1, nav.Width - 1, 5, 0));
            var panel = Ui.Get<WPanel.WPanelControl>(f, "wPanelControlSpectrumView");
            int offset = -panel.AutoScrollPosition.X;
            // Fully scrolled, the offset is the content width less the visible width: 34448 −
            // ClientSize.Width.
            Assert.Equal(4306 * 8 - panel.ClientSize.Width, offset);
            // The view is only as wide as the panel's client area, not the whole content, so its
            // columns are relative to the scroll offset.
            Assert.Equal(panel.ClientSize.Width, vs.Width);

            vs.Refresh();
            // Maps a time to a view column: seconds × chunks a second × 8 px, minus the scroll
            // offset. For example, 99.25 s is chunk 4274.3, which is content pixel 34194.
            Func<double, int> x = second => (int)(second * vs.ChunksPerSecond * 8) - offset;
            using (Bitmap b = new Bitmap(vs.Width, vs.Height))
            {
                vs.DrawToBitmap(b, new Rectangle(0, 0, vs.Width, vs.Height));
                // In the default monochrome scale loud is dark. In the middle of the tone, at
                // 99.25 s, the 4 kHz row is nearly black; at 98.8 s, in silence, it is nearly
                // white.
                Assert.True(b.GetPixel(x(99.25), Spec.Y(vs, 4000)).R < 40);
                Assert.True(b.GetPixel(x(98.8), Spec.Y(vs, 4000)).R > 200);
            }
            // A double click at that column moves the position mark to the time under it, within
            // 0.05 s.
            Spec.Mouse(vs, "OnMouseDoubleClick", x(99.25), 100, MouseButtons.Left, 2);
            Assert.InRange(vs.PosMarkSecond, 99.2, 99.3);
            Spec.Close(f);
        }

        /// <summary>
        /// With two records in a workspace, finishing the first and going on to the next must show
        /// the second record's own work status.
        /// </summary>
        [Fact]
        public void NextRecordAfterAFinishedOneShowsItsOwnStatus()
        {
            string dir = Spec.Dir();
            Spec.Wav(dir, "a.wav", 22050, 1, 1, 3000, 0.3);
            Spec.Wav(dir, "b.wav", 22050, 1, 1, 3000, 0.3);
            FormMain f = Spec.OpenThroughWorkspace(dir, out VSView vs);
            var status = Ui.Get<ToolStripDropDownButton>(f, "toolStripDropDownButtonWorkStatus");
            Spec.Click(f, "finishWorkToolStripMenuItem_Click");
            Assert.Equal("Work Finished", status.Text);
            // The next-record button opens b.wav in the same window, so the same view is waited on
            // again.
            Spec.Click(f, "toolStripButtonNextRecord_Click");
            Spec.Pump(() => vs.FftProcessor.Processed);
            Assert.Equal(Path.Combine(dir, "b.wav"), f.WaveFileName);
            Assert.Equal("Work Status", status.Text);
            Spec.Close(f);
        }

        [Fact]
        public void StereoToneLevelIsDecibelsBelowFullScale()
        {
            // 32000 Hz and 1024 samples: 2000 Hz is bin 64 exactly; half amplitude is -6 dB.
            string wav = Spec.Wav(Spec.Dir(), "st.wav", 32000, 2, 1, 2000, 0.5, 1, 0, 0);
            FormMain f = Spec.Open(wav, out VSView vs);
            Assert.Contains("Channels: 2", Ui.Get<TextBox>(f, "textBoxWaveFileInfo").Text);
            // With identical channels the level at bin 64 is 20 × log10(0.5) = −6.02 dB, stored as
            // 6.
            Assert.Equal(6, vs.GetChunk(10)[64]);
            // MinDb is the smallest stored level, which is the loudest; MaxDb is the largest, here
            // the silence.
            Assert.Equal(6, vs.MinDb);
            Assert.Equal(255, vs.MaxDb);
            // Chunk 40 starts at 40 × 1024 / 32000 = 1.28 s, in the silent second.
            Assert.Equal(255, vs.GetChunk(40)[64]);
            // A record name without a time of day gives a start of zero.
            Assert.Equal(TimeSpan.Zero, vs.GetRecordStartTimeOfTheDay());
            Spec.Close(f);
        }

        [Fact]
        public void ZoomKeepsCentreWithinOneToEightSpaceAndFft512()
        {
            string wav = Spec.Wav(Spec.Dir(), "z.wav", 44100, 1, 20, 3000, 0.3);
            FormMain f = Spec.Open(wav, out VSView vs);
            var panel = Ui.Get<WPanel.WPanelControl>(f, "wPanelControlSpectrumView");
            Spec.Click(f, "toolStripButtonZoomIn_Click");
            // Centres on 12 s at 2 px a chunk; the zoom-ins that follow must keep that time in the
            // centre.
            Ui.Call(f, "SpectrumViewScrollToCenter", 12.0);
            // Four more zoom-ins stop at the 8 px maximum: 20 × 44100 / 1024 = 861.3 gives 861
            // chunks, or 6888 px.
            for (int i = 0; i < 4; i++) Spec.Click(f, "toolStripButtonZoomIn_Click");
            Assert.Equal(861 * 8, panel.ContentWidth);
            // The centre stays within 0.05 s of 12 s, about two chunks of 23 ms each.
            Assert.InRange((double)Ui.Call(f, "GetSpectrumViewCenterTime"), 11.95, 12.05);

            // space jumps 80% of the panel
            Ui.Call(f, "SpectrumViewScrollToCenter", 0.0);
            Ui.Call(vs, "OnKeyPress", new KeyPressEventArgs(' '));
            // From offset 0, a space press moves Width × 8 / 10 px, using integer division.
            Assert.Equal(-(panel.Width * 8 / 10), panel.AutoScrollPosition.X);
            for (int i = 0; i < 4; i++) Spec.Click(f, "toolStripButtonZoomOut_Click");
            // Four zoom-outs from 8 px reach the 1 px minimum.
            Assert.Equal(1, vs.PixelsPerChunk);

            // Switching to a 512-sample FFT processes the record again, so the test waits for
            // Processed once more.
            Spec.Click(f, "fFT512ToolStripMenuItem_Click");
            Spec.Pump(() => vs.FftProcessor.Processed);
            Assert.Equal(512, vs.GetWindow());
            // Halving the window doubles the chunk count: 20 × 44100 / 512 = 1722.7, truncated to
            // 1722 px at 1 px a chunk. The 512 / 2 = 256 bins make the view 256 rows high.
            Assert.Equal(1722, panel.ContentWidth);
            Assert.Equal(256, vs.Height);
            Assert.Equal(256, Ui.Get<FrequencyScaleView.FreqScaleView>(f, "freqScaleViewBar").TotalBins);
            Spec.Close(f);
        }

        [Fact]
        public void MonoColourAndManualContrast()
        {
            // The record is 1 s of silence then 1 s of 5000 Hz. Column 60 at 1 px a chunk is 60 ×
            // 1024 / 44100 = 1.39 s, inside the tone.
            string wav = Spec.Wav(Spec.Dir(), "c.wav", 44100, 1, 1, 0, 0, 1, 5000, 0.5);
            FormMain f = Spec.Open(wav, out VSView vs);
            Func<Color> tone = () =>
            {
                using (Bitmap b = new Bitmap(vs.Width, vs.Height))
                {
                    vs.DrawToBitmap(b, new Rectangle(0, 0, vs.Width, vs.Height));
                    return b.GetPixel(60, Spec.Y(vs, 5000));
                }
            };
            Color c = tone();
            // Monochrome draws the loud tone as dark grey, with equal red, green and blue.
            Assert.True(c.R == c.G && c.G == c.B && c.R < 40);
            Spec.Click(f, "colorToolStripMenuItem_Click");
            c = tone();
            // The colour scale draws the same level mostly red.
            Assert.True(c.R > 200 && c.B < 50);

            // With image adjustment enabled, the two track bars set the displayed upper and lower
            // dB limits directly.
            Ui.Get<CheckBox>(f, "chkBoxEnableImageAdj").Checked = true;
            Ui.Get<TrackBar>(f, "trackBarUp").Value = 120;
            Ui.Get<TrackBar>(f, "trackBarDown").Value = 30;
            Assert.Equal(120, vs.DispMaxDb);
            Assert.Equal(30, vs.DispMinDb);
            // Reset returns the displayed range to the record's measured MinDb and MaxDb.
            Spec.Click(f, "butResetImageThd_Click");
            Assert.Equal(vs.MinDb, vs.DispMinDb);
            Assert.Equal(vs.MaxDb, vs.DispMaxDb);
            Spec.Close(f);
        }

        [Fact]
        public void PlayStopClickDoubleClickAndEnd()
        {
            // A 1.5 s, 1000 Hz tone; each wait on playback allows at most 3 s.
            string wav = Spec.Wav(Spec.Dir(), "p.wav", 44100, 1, 1.5, 1000, 0.3);
            FormMain f = Spec.Open(wav, out VSView vs);
            var play = Ui.Get<ToolStripButton>(f, "toolStripButtonPlay");
            Spec.Click(f, "toolStripButtonPlay_Click");
            Spec.Pump(() => vs.PosMarkSecond > 0.5, 3000);
            // Play stays disabled while playing.
            Assert.False(play.Enabled);
            Spec.Click(f, "toolStripButtonStop_Click");
            // Stop rewinds the position to zero.
            Assert.Equal(0, vs.PosMarkSecond);

            // a click plays after 300 ms; a double click moves the position instead
            Spec.Mouse(vs, "OnMouseClick", 20, 100);
            // Right after the click Play is still enabled. Pumping for up to 1 s lets the delayed
            // start run and disable it.
            Assert.True(play.Enabled);
            Spec.Pump(() => !play.Enabled, 1000);
            Assert.False(play.Enabled);
            // Pause halts the playback that the click started.
            Spec.Click(f, "toolStripButtonPause_Click");
            Spec.Mouse(vs, "OnMouseClick", 20, 100);
            // A double click at column 43 right after a single click cancels the pending delayed
            // play. After 400 ms, longer than the delay, Play is still enabled and the mark sits
            // at chunk 43's time, 0.998 s.
            Spec.Mouse(vs, "OnMouseDoubleClick", 43, 100, MouseButtons.Left, 2);
            Spec.Pump(() => false, 400);
            Assert.True(play.Enabled);
            Assert.Equal(vs.ChunkIdToTime(43).TotalSeconds, vs.PosMarkSecond);

            // playing on to the end stops and rewinds
            Spec.Click(f, "toolStripButtonPlay_Click");
            Spec.Pump(() => play.Enabled, 3000);
            Assert.Equal(0, vs.PosMarkSecond);
            Spec.Close(f);
        }

        [Fact]
        public void ViewSettingsNamesAndStatusComeBackOnReopen()
        {
            string wav = Spec.Wav(Spec.Dir(), "s.wav", 44100, 1, 30, 3000, 0.3);
            // The user name on the process-wide AppConfig is kept here and restored at the end.
            string user = AppConfig.Instance.UserName;
            // ForceOverwrite makes the opened record take the configured user name as its
            // reviewer.
            AppConfig.Instance.ReviewerOption = UserNameOptionE.ForceOverwrite;
            AppConfig.Instance.UserName = "rita";
            FormMain f = Spec.Open(wav, out VSView vs);
            Assert.Equal("rita", Ui.Get<TextBox>(f, "txtReviewer").Text);
            // NoIdentity is set before the reopen, so the reviewer check after reopening relies on
            // the names saved here.
            AppConfig.Instance.ReviewerOption = UserNameOptionE.NoIdentity;
            Ui.Get<TextBox>(f, "txtOperator").Text = "otto";
            // Editing a name enables the save-names button.
            Assert.True(Ui.Get<Button>(f, "butSaveNames").Enabled);
            Spec.Click(f, "butSaveNames_Click");

            // Starting from eRecordNew lets the assertion prove that the event reported Finished.
            RecordWorkStatus told = RecordWorkStatus.eRecordNew;
            f.RecordWorkStatusChangedEvent += (s, r, st) => told = st;
            Spec.Click(f, "finishWorkToolStripMenuItem_Click");
            Assert.Equal(RecordWorkStatus.Finished, told);
            Assert.Equal("Work Finished", Ui.Get<ToolStripDropDownButton>(f, "toolStripDropDownButtonWorkStatus").Text);

            // These settings should come back on reopen: FFT 512, 2 px a chunk, the centre at 15
            // s, the position mark at chunk 1000 and a 90 dB upper display limit.
            Spec.Click(f, "fFT512ToolStripMenuItem_Click");
            Spec.Pump(() => vs.FftProcessor.Processed);
            Spec.Click(f, "toolStripButtonZoomIn_Click");
            Ui.Call(f, "SpectrumViewScrollToCenter", 15.0);
            // The double-click handler is called with a chunk id, 1000, in place of mouse
            // arguments; it sets the mark to that chunk's time.
            Ui.Call(f, "vsView_MouseDoubleClickEvent", f, 1000);
            Ui.Get<CheckBox>(f, "chkBoxEnableImageAdj").Checked = true;
            Ui.Get<TrackBar>(f, "trackBarUp").Value = 90;
            // The scroll offset is read before closing so it can be compared, within a pixel,
            // after reopening.
            int scroll = Ui.Get<WPanel.WPanelControl>(f, "wPanelControlSpectrumView").AutoScrollPosition.X;
            Spec.Close(f);

            f = Spec.Open(wav, out vs);
            Assert.Equal(512, vs.GetWindow());
            Assert.Equal(2, vs.PixelsPerChunk);
            Assert.InRange(Ui.Get<WPanel.WPanelControl>(f, "wPanelControlSpectrumView").AutoScrollPosition.X, scroll - 1, scroll + 1);
            Assert.Equal(vs.ChunkIdToTime(1000).TotalSeconds, vs.PosMarkSecond);
            Assert.Equal(90, vs.DispMaxDb);
            // A finished record opens with tagging locked.
            Assert.True(vs.TagLocked);
            Assert.Equal("otto", Ui.Get<TextBox>(f, "txtOperator").Text);
            Assert.Equal("rita", Ui.Get<TextBox>(f, "txtReviewer").Text);

            // a record opened next in the window keeps its own view
            f.OpenWaveFile(Spec.Wav(Path.GetDirectoryName(wav), "t.wav", 44100, 1, 2, 3000, 0.3));
            // t.wav, opened in the same window, shows the default 1024 window with image
            // adjustment off.
            Spec.Pump(() => vs.FftProcessor.Processed);
            Assert.Equal(1024, vs.GetWindow());
            Assert.False(Ui.Get<CheckBox>(f, "chkBoxEnableImageAdj").Checked);
            Spec.Close(f);
            AppConfig.Instance.UserName = user;
        }

        [Fact]
        public void NextRecordCacheHitAndErrorOfANonWave()
        {
            string dir = Spec.Dir();
            string a = Spec.Wav(dir, "a.wav", 22050, 1, 3, 3000, 0.3);
            string b = Spec.Wav(dir, "b.wav", 22050, 1, 3, 6000, 0.3);
            FormMain f = new FormMain { Species = new BirdDatabase.BirdDb(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "birds.csv")) };
            f.Show();
            string next = null;
            f.GoNextEvent += (s, r) => next = r;
            // The next record is named before the current one opens. The wait needs both the
            // view's result and two files in the cache folder.
            f.NextRecordWaveFileName = b;
            f.OpenWaveFile(a);
            VSView vs = Ui.Get<VSView>(f, "vsView");
            Spec.Pump(() => vs.FftProcessor.Processed && Directory.GetFiles(Path.Combine(dir, "cache")).Length == 2);
            // GoNextEvent passes the name of the record being left, a.wav.
            Spec.Click(f, "toolStripButtonNextRecord_Click");
            Assert.Equal(a, next);

            // the next record was computed ahead: it opens from the cache at once
            f.NextRecordWaveFileName = null;
            // With no next record the button is disabled.
            Assert.False(Ui.Get<ToolStripButton>(f, "toolStripButtonNextRecord").Enabled);
            f.OpenWaveFile(b);
            // No pump precedes this check: the result is in place as soon as OpenWaveFile returns.
            Assert.True(vs.FftProcessor.Processed);
            // Chunk 5 (0.23 s) peaks at the 6000 Hz bin, so the view holds b's data and not a's.
            Assert.Equal(Spec.Bin(vs, 6000), Spec.Peak(vs.GetChunk(5)));

            File.WriteAllText(Path.Combine(dir, "junk.wav"), "not a wave");
            // Opening a file that is not a wave shows an error dialog and leaves b.wav as the
            // current record.
            var dialogs = Ui.WithDialogs(() => f.OpenWaveFile(Path.Combine(dir, "junk.wav")));
            Assert.Contains("junk.wav' ERROR:\r\nNot a WAVE file", dialogs[0]);
            Assert.Equal(b, f.WaveFileName);
            f.OpenWaveFile(a);
            Spec.Pump(() => vs.FftProcessor.Processed);
            // a.wav then opens normally and peaks at the 3000 Hz bin.
            Assert.Equal(Spec.Bin(vs, 3000), Spec.Peak(vs.GetChunk(5)));
            Spec.Close(f);
        }

        [Fact]
        public void CacheIsFoundAgainAndOldestEvicted()
        {
            string dir = Spec.Dir();
            string wav = Spec.Wav(dir, "k.wav", 44100, 1, 2, 1000, 0.3);
            // Opening and closing once leaves one cache file for the record.
            Spec.Close(Spec.Open(wav, out VSView vs));
            string cached = Directory.GetFiles(Path.Combine(dir, "cache"))[0];
            byte[] data = File.ReadAllBytes(cached);
            // Byte 11 is changed; the assertion below reads it back as bin 3 of chunk 0, which
            // puts chunk data after the file's first 8 bytes.
            data[8 + 3] = 42;
            File.WriteAllBytes(cached, data);
            for (int i = 0; i < 2; i++)
            {
                // found again for the same file; a file written since is computed anew
                FormMain f = Spec.Open(wav, out vs);
                // On the first pass the changed cache file is used, so bin 3 reads 42. The
                // record's write time is then moved a minute ahead, and on the second pass the
                // record is processed again, so the byte no longer reads 42.
                Assert.Equal(i == 0, vs.GetChunk(0)[3] == 42);
                Spec.Close(f);
                File.SetLastWriteTime(wav, DateTime.Now.AddMinutes(1));
            }

            // Two 700000-byte files take the cache past a 1 MB limit; old.fft is dated a day back,
            // so it is the oldest.
            File.WriteAllBytes(Path.Combine(dir, "cache", "old.fft"), new byte[700000]);
            File.SetLastWriteTime(Path.Combine(dir, "cache", "old.fft"), DateTime.Now.AddDays(-1));
            File.WriteAllBytes(Path.Combine(dir, "cache", "new.fft"), new byte[700000]);
            int size = AppConfig.Instance.GlobalCacheSizeMb;
            AppConfig.Instance.GlobalCacheSizeMb = 1;
            // Deleting old.fft alone brings the folder under 1 MB, and the asserts show that
            // new.fft and the record's own cache file stay.
            FftCache.CheckCacheFolder();
            // The limit is restored before the asserts, so a failing assertion cannot leave it
            // lowered on the shared configuration.
            AppConfig.Instance.GlobalCacheSizeMb = size;
            Assert.False(File.Exists(Path.Combine(dir, "cache", "old.fft")));
            Assert.True(File.Exists(Path.Combine(dir, "cache", "new.fft")));
            Assert.True(File.Exists(cached));
        }
    }
}
