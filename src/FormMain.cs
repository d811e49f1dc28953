/*
 * Opens one wave file at a time, shows its spectrogram in a scrolling panel with a navigation bar
 * and frequency scale, plays it through a DirectSound output, and lets the user tag the record and
 * save the tags. FormMain_Load must run before any file is opened, because it creates the output
 * device and wires the view and panel events. OpenWaveFile drives each load: it saves the previous
 * record, reads the header and any INFO chunk to choose wave-lib mode, builds a 16-bit PCM
 * playback stream and loads per-record settings. StartAnalyseAudio then restores the view state,
 * starts the background FFT and loads the tags. timerUpdate polls the stream position to move the
 * marker, end tag playback and auto-scroll, while the dirty flags set by view events control the
 * save buttons and the close prompt.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using BirdDatabase;
using System.Diagnostics;
using NAudio.Wave;
using NAudio.Dsp;
using System.Threading;
using VisualSpectrumView;
using System.IO;
using Cache;
using BirdcallConfig;
using ExportWork;
using System.Xml.Serialization;
using Util;

namespace birdcall
{
    public partial class FormMain : Form
    {
        /// <summary>
        /// Created in FormMain_Load; if creation fails it stays null and none of the view, panel or
        /// close handlers are attached.
        /// </summary>
        private IWavePlayer m_waveOutDevice = null;
        /// <summary>
        /// Path of the record on screen; null until the first open, and set to null by SaveUserData
        /// so that OpenWaveFile reloads the same file.
        /// </summary>
        private string m_waveFileName = null;
        /// <summary>
        /// Playback stream, a WaveChannel32 built by CreateInputStream; ReleaseWaveOutputStream
        /// closes it and sets it to null, and the playback and restore code checks for null.
        /// </summary>
        private WaveStream m_mainOutputStream = null;
        /// <summary>
        /// Set by ExtractWaveFileInfo when an INFO chunk parses into an export session;
        /// LoadUserData uses it to choose the session loader over the folder loader.
        /// </summary>
        private bool m_isWaveLib = false;
        /// <summary>
        /// True from StartPlayWaveFile until a pause or stop. Space and mouse clicks toggle on it,
        /// and auto-scroll runs only while it is set.
        /// </summary>
        private bool m_playStatus = false;
        /// <summary>
        /// While set, timerUpdate pauses playback once the position passes m_playTagEndTimeSecond,
        /// which is measured in seconds from the start of the record.
        /// </summary>
        private bool m_isPlayingTag = false;
        private double m_playTagEndTimeSecond = 0.0;
        /// <summary>
        /// Set from the view's tag and period-section change events; either flag enables Save and
        /// triggers the save prompt on close or before a reload.
        /// </summary>
        private bool m_tagIsDirty = false;
        private bool m_psIsDirty = false;
        /// <summary>
        /// Command that timerPlayCmd runs 300 ms after a single click, so that a double click
        /// arriving first can cancel it.
        /// </summary>
        PlayCommand m_queuedCmd = PlayCommand.eCmdNone;
        ExportWaveSession m_wavLibSession = null;
        /// <summary>
        /// Written only by SaveSpectrumViewScrollStart and read back by RestoreSpectrumViewScroll.
        /// </summary>
        private System.Drawing.Point m_spectrumScrollPointSaved;
        private bool m_autoScroll = true;
        /// <summary>
        /// Per-record settings: LoadSettings replaces this object on each open, and SaveSettings,
        /// WorkStatusChangeTo and the name buttons write it back to the record.
        /// </summary>
        private RecordSetting m_setting = new RecordSetting();
        /// <summary>
        /// Names shown in the text boxes; they can differ from the stored names in m_setting until
        /// Save is pressed.
        /// </summary>
        private string m_operator;
        private string m_reviewer;
        /// <summary>
        /// Read by StartAnalyseAudio to pre-process the following record in the view.
        /// </summary>
        private string m_nextRecordWaveFileName;

        public delegate void RecordWorkStatusChangedEventHandler(object sender, string record, RecordWorkStatus status);
        public delegate void GoNextEventHandler(object sender, string record);
        public event RecordWorkStatusChangedEventHandler RecordWorkStatusChangedEvent;
        public event GoNextEventHandler GoNextEvent;

        /// <summary>
        /// Given to the view on load and used to turn tag codes into bird names for the statistics
        /// box.
        /// </summary>
        public BirdDb Species
        {
            get;
            set;
        }

        /// <summary>
        /// Null marks the last record in the list, so the setter disables Next Record; any other
        /// value enables it.
        /// </summary>
        public string NextRecordWaveFileName
        {
            set
            {
                this.m_nextRecordWaveFileName = value;
                if (value == null)
                {
                    this.LastRecordInTheList = true;
                }
                else
                {
                    this.LastRecordInTheList = false;
                }
            }
            get { return this.m_nextRecordWaveFileName; }
        }

        public string WaveFileName
        {
            get { return this.m_waveFileName; }
        }

        /// <summary>
        /// Write-only; it only switches the Next Record button.
        /// </summary>
        public bool LastRecordInTheList
        {
            set { this.toolStripButtonNextRecord.Enabled = !value; }
        }


        public FormMain()
        {
            this.InitializeComponent();

            toolStripButtonPlay.Enabled = false;
            toolStripButtonPause.Enabled = false;
            toolStripButtonStop.Enabled = false;

            // The view height is fixed here; AdjustVsViewContainerHeight later sizes the panel,
            // the split container and the form from it.
            this.vsView.Height = 510;

            this.vsView.BorderStyle = BorderStyle.None;

            // The form sees the keys before the focused spectrum view, so Space reaches play and pause.
            this.KeyPreview = true;
            // Every key reaching this handler is marked handled, not only Space.
            this.KeyDown += new KeyEventHandler(MainFormKeyDownEventHandler);

            // Hooked here because the designer does not wire this event.
            this.flowLayoutPanelMisc.ClientSizeChanged += new EventHandler(flowLayoutPanelMisc_ClientSizeChanged);
        }

        /// <summary>
        /// The parent of both boxes is the flow panel, so each box stays 5 pixels narrower than the
        /// left pane when the splitter moves.
        /// </summary>
        private void flowLayoutPanelMisc_ClientSizeChanged(object sender, EventArgs e)
        {
            this.textBoxBirdTagStat.Width = this.textBoxBirdTagStat.Parent.Width - 5;
            this.textBoxWaveFileInfo.Width = this.textBoxWaveFileInfo.Parent.Width - 5;
        }

        private void MainFormKeyDownEventHandler(object sender, KeyEventArgs e)
        {
            e.Handled = true;
            if (e.KeyCode == Keys.Space)
            {
                if (this.m_playStatus == true)
                {
                    toolStripButtonPause_Click(sender, null);
                }
                else
                {
                    toolStripButtonPlay_Click(sender, null);
                }
            }
        }

        private void menuStripMain_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {

        }

        /// <summary>
        /// Fills the info box and decides wave-lib mode. It reads the first extra RIFF chunk named
        /// "INFO" as ASCII XML and parses it into an export session; a session marks the file as a
        /// wave lib, and otherwise the header format is listed. A read error is written into the
        /// box rather than thrown, so OpenWaveFile goes on. The reader is used only here and is
        /// closed in finally.
        /// </summary>
        private void ExtractWaveFileInfo(string waveFileName)
        {
            this.textBoxWaveFileInfo.Text = "";

            this.AddInfoLine("Wave File: \r\n" + waveFileName);

            WaveFileReader wfr = null;
            // Reset before reading so that a file without a session opens in record mode.
            m_isWaveLib = false;

            try
            {
                wfr = new WaveFileReader(waveFileName);

                // check the for INFO chunk first
                string xmlString = null;
                foreach (RiffChunk chunk in wfr.ExtraChunks)
                {
                    if (chunk.IdentifierAsString == "INFO")
                    {
                        byte[] infoData = wfr.GetChunkData(chunk);
                        xmlString = System.Text.Encoding.ASCII.GetString(infoData);
                        break;
                    }
                }
                if ((xmlString != null) && (xmlString.Length>0))
                {
                    m_wavLibSession = ExportWaveSession.LoadFromString(xmlString);
                    if (m_wavLibSession != null)
                    {
                        m_isWaveLib = true;
                    }
                }

                if ((m_isWaveLib == true) &&
                     (m_wavLibSession != null))
                {
                    AddInfoLine("Type: Wave Lib");
                    AddInfoLine("Exported from: \r\n" + m_wavLibSession.SessionPath);
                    AddInfoLine(string.Format("Total Records: {0}", m_wavLibSession.Records.Count));
                    // Tag total summed over all records of the session.
                    AddInfoLine(string.Format("Total Tags: {0}", m_wavLibSession.Records.AsEnumerable().Sum(o => o.Tags.Count)));
                }
                else
                {
                    AddInfoLine("Type: Wave Record");
                    AddInfoLine(string.Format("Sample Rate: {0}", wfr.WaveFormat.SampleRate));
                    AddInfoLine(string.Format("Bits per-sample: {0}", wfr.WaveFormat.BitsPerSample));
                    AddInfoLine(string.Format("Channels: {0}", wfr.WaveFormat.Channels));
                    TimeSpan span = wfr.TotalTime;
                    // Formats the length as hh:mm:ss with two-digit fields, the same form
                    // TimeSpanToString uses.
                    string all = span.Hours.ToString("00") + ":" + span.Minutes.ToString("00") + ":" + span.Seconds.ToString("00");
                    AddInfoLine("Total time: " + all);
                }

            }
            catch (Exception e)
            {
                AddInfoLine(e.Message);
            }
            finally
            {
                if (wfr != null)
                {
                    wfr.Close();
                    wfr.Dispose();
                }
            }

            this.textBoxWaveFileInfo.SelectionStart = 0;
            this.textBoxWaveFileInfo.ScrollToCaret();

            // Passed to the view even when reading failed, in which case it is false.
            vsView.WaveLibMode = m_isWaveLib;
        }

        private void AddInfoLine(string msg)
        {
            this.textBoxWaveFileInfo.AppendText(msg+"\r\n");

        }

        /// <summary>
        /// Creates the cache folder, hands the bird database to the view and creates the output
        /// device. The view, panel, navigation and closing handlers are attached only after the
        /// device exists, so a device error shows a message and leaves the form without them.
        /// </summary>
        private void FormMain_Load(object sender, EventArgs e)
        {
            FftCache.CheckCacheFolder();

            this.vsView.Species = this.Species;

            this.vsView.Focus();

            try
            {
                m_waveOutDevice = new DirectSoundOut();
            }
            catch (Exception driverCreateException)
            {
                MessageBox.Show(String.Format("{0}", driverCreateException.Message),
                                "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // Mouse move, click and double click events from the view drive the status bar and
            // playback; the analyse events drive the progress bar.
            this.vsView.MouseMoveEvent += new VisualSpectrumView.VisualSpectrumView.MouseMoveEventHandler(OnVsViewMouseMoveHandler);
            this.vsView.AnalyseInitEvent += new VisualSpectrumView.VisualSpectrumView.AnalyseInitEventHandler(InitAnalyseProgress);
            this.vsView.AnalyseEvent += new VisualSpectrumView.VisualSpectrumView.AnalyseEventHandler(UpdateAnalyseProgress);
            this.vsView.MouseClickEvent += new VisualSpectrumView.VisualSpectrumView.MouseClickEventHandler(OnVsViewMouseClickHandler);
            this.vsView.TagChangedEvent += new VisualSpectrumView.VisualSpectrumView.TagChangedEventHandler(vsView_TagChangedEvent);
            this.vsView.Click += new EventHandler(vsView_Click);
            this.vsView.MouseDoubleClickEvent += new VisualSpectrumView.VisualSpectrumView.MouseDoubleClickEventHandler(vsView_MouseDoubleClickEvent);
            this.vsView.TagPlayEvent += new VisualSpectrumView.VisualSpectrumView.TagPlayEventHandler(vsView_TagPlayEvent);
            this.vsView.KeyPress += new KeyPressEventHandler(vsView_KeyPress);
            this.vsView.CurrentPosChangedEvent += new VisualSpectrumView.VisualSpectrumView.CurrentPosChangedEventHandler(vsView_CurrentPosChangedEvent);
            this.vsView.MouseEnter += new EventHandler(vsView_MouseEnter);
            this.vsView.PeriodSectionChangedEvent += new VisualSpectrumView.VisualSpectrumView.PeriodSectionChangedEventHandler(vsView_PeriodSectionChangedEvent);

            this.wPanelControlSpectrumView.Scroll += new ScrollEventHandler(wPanelControlSpectrumView_Scroll);
            this.wPanelControlSpectrumView.Resize += new EventHandler(wPanelControlSpectrumView_Resize);
            this.wPanelControlSpectrumView.MouseWheel += new MouseEventHandler(wPanelControlSpectrumView_MouseWheel);

            this.fastNavBar.ChunkClickedEvent += new FastNavView.FastNavView.ChunkClickedEventHandler(fastNavBar_ChunkClickedEvent);

            this.FormClosing += new FormClosingEventHandler(FormMain_FormClosing);
        }

        /// <summary>
        /// Period-section changes share the dirty handling of tag changes through
        /// UpdateDataButtonUi.
        /// </summary>
        void vsView_PeriodSectionChangedEvent(object sender, bool dirty)
        {
            this.m_psIsDirty = dirty;
            UpdateDataButtonUi();
        }

        /// <summary>
        /// Focusing the view when the pointer enters lets its key input work without a click first.
        /// </summary>
        void vsView_MouseEnter(object sender, EventArgs e)
        {
            if (this.vsView.Focused == false)
            {
                this.vsView.Focus();
            }
        }



        /// <summary>
        /// Turns a clicked chunk into seconds as chunk id times window size divided by sample rate,
        /// then centres the view on that time.
        /// </summary>
        void fastNavBar_ChunkClickedEvent(object sender, int currentChunkId)
        {
            double second = currentChunkId * this.vsView.GetWindow() / this.vsView.SampleRate;
            SpectrumViewScrollToCenter(second);
        }

        void wPanelControlSpectrumView_MouseWheel(object sender, MouseEventArgs e)
        {
            SpectrumViewScrollChanged();
        }

        void wPanelControlSpectrumView_Resize(object sender, EventArgs e)
        {
            this.SpectrumViewScrollChanged();
        }

        /// <summary>
        /// AutoScrollPosition.X is negative when the panel is scrolled right, so it is negated to
        /// give a pixel offset. Dividing the offset and the panel width by PixelsPerChunk gives the
        /// first visible chunk and the visible chunk count: X = -800, 2 pixels per chunk and width
        /// 767 give chunk 400 and 383 chunks. The nav bar is told only after the FFT has processed.
        /// </summary>
        void SpectrumViewScrollChanged()
        {
            System.Drawing.Point p = this.wPanelControlSpectrumView.AutoScrollPosition;
            int offset = p.X * -1;
            if(this.vsView.FftProcessor.Processed == true)
            {
                int currentChunk = offset / this.vsView.PixelsPerChunk;
                int size = this.wPanelControlSpectrumView.Width / this.vsView.PixelsPerChunk;
                this.fastNavBar.SetDispWindow(currentChunk, size);
            }
        }

        void wPanelControlSpectrumView_Scroll(object sender, ScrollEventArgs e)
        {
            SpectrumViewScrollChanged();
        }

        void vsView_CurrentPosChangedEvent(object sender, int currentChunkId)
        {
            this.fastNavBar.CurrentChunk = currentChunkId;
        }


        /// <summary>
        /// Space pages right by 80% of the panel width. The getter gives a negative X but the
        /// setter takes a positive offset: at offset 1000 with width 767, 767*8/10 - (-1000) =
        /// 1613.
        /// </summary>
        void vsView_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == ' ')
            {
                Point p = this.wPanelControlSpectrumView.AutoScrollPosition;
                int width = this.wPanelControlSpectrumView.Width;
                p.X = width * 8 / 10 - p.X;
                this.wPanelControlSpectrumView.AutoScrollPosition = p;
                this.SpectrumViewScrollChanged();
            }
        }


        /// <summary>
        /// Settings are saved and playback stopped before the prompt. Yes saves, No discards, and
        /// Cancel keeps the form open.
        /// </summary>
        void FormMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            this.SaveSettings();

            this.StopPlayWaveFile();

            if (this.IsUserDataDirty() == true)
            {
                switch (MessageBox.Show("Tag changes not saved. Save it now ?", "Save Changes", MessageBoxButtons.YesNoCancel,
                                        MessageBoxIcon.Question))
                {
                    case DialogResult.No:
                        break;
                    case DialogResult.Yes:
                        // A failed save keeps the form open with its tags.
                        e.Cancel = (this.SaveUserData() == false);
                        break;
                    case DialogResult.Cancel:
                        e.Cancel = true;
                        break;
                }
            }

            // The stream is kept when Cancel keeps the form open, so it can still play.
            if (e.Cancel == false)
            {
                ReleaseWaveOutputStream();
            }
        }



        /// <summary>
        /// Accepts only .wav files; any other extension throws, and OpenWaveFile catches it.
        /// Non-PCM data is converted to PCM and block-aligned, and a bit depth other than 16 is
        /// converted to 16 bits at the same rate and channel count. The result is wrapped in a
        /// WaveChannel32 for the output device.
        /// </summary>
        private WaveStream CreateInputStream(string fileName)
        {
            WaveChannel32 inputStream;
            if (fileName.EndsWith(".wav", StringComparison.OrdinalIgnoreCase))
            {
                WaveStream readerStream = new WaveFileReader(fileName);

                try
                {
                    if (readerStream.WaveFormat.Encoding != WaveFormatEncoding.Pcm)
                    {
                        readerStream = NAudio.Wave.WaveFormatConversionStream.CreatePcmStream(readerStream);
                        readerStream = new NAudio.Wave.BlockAlignReductionStream(readerStream);
                    }

                    if (readerStream.WaveFormat.BitsPerSample != 16)
                    {
                        var format = new WaveFormat(readerStream.WaveFormat.SampleRate,
                            16, readerStream.WaveFormat.Channels);
                        readerStream = new NAudio.Wave.WaveFormatConversionStream(format, readerStream);
                    }
                }
                catch
                {
                    // A format that can't be converted leaves no file open.
                    readerStream.Dispose();
                    throw;
                }

                inputStream = new WaveChannel32(readerStream);
            }
            else
            {
                throw new InvalidOperationException("Unsupported extension");
            }

            return inputStream;
        }

        /// <summary>
        /// Closing and clearing the stream lets RestoreSetting and the playback code see that
        /// nothing is loaded.
        /// </summary>
        private void ReleaseWaveOutputStream()
        {
            if (m_mainOutputStream != null)
            {
                m_mainOutputStream.Close();
                m_mainOutputStream = null;
            }
        }

        /// <summary>
        /// Does nothing when the same file is already open. Inside the try block the order matters:
        /// file info sets wave-lib mode, the view gets the file, the name is set, LoadSettings
        /// reads settings by that name, the device is bound to a new stream, and StopPlayWaveFile
        /// and StartAnalyseAudio follow.
        /// </summary>
        public void OpenWaveFile(string filename)
        {
            if ((m_waveFileName == null) ||
                 (m_waveFileName != filename))
            {

                if (m_waveFileName != null)
                {
                    // save user data (tag etc) for a record first; a wave lib is not opened again,
                    // and a failed save of changes keeps the record shown with its tags
                    this.SaveSettings();
                    this.StopPlayWaveFile();
                    // false stops a wave lib from reopening the old file during the save; on
                    // failure with changes still pending, the old record stays on screen.
                    if ((this.SaveUserData(false) == false) && this.IsUserDataDirty())
                    {
                        return;
                    }
                }

                try
                {
                    this.ReleaseWaveOutputStream();

                    this.ExtractWaveFileInfo(filename);

                    this.vsView.WaveFile = filename;

                    this.m_waveFileName = filename;

                    this.LoadSettings();

                    this.Text = "Spectrum - " + Path.GetFileName(m_waveFileName);

                    m_mainOutputStream = CreateInputStream(m_waveFileName);
                    if (m_mainOutputStream != null)
                    {
                        // Init binds the device to the new stream; Play in StartPlayWaveFile
                        // depends on it.
                        this.m_waveOutDevice.Init(m_mainOutputStream);
                    }

                    // Rewinds to zero and resets the buttons and marker; RestoreSetting then moves
                    // them to the saved position.
                    StopPlayWaveFile();
                    StartAnalyseAudio();
                }
                catch (Exception error)
                {
                    // The file name and view may already have been updated, depending on which
                    // step threw.
                    MessageBox.Show("Open file '" + filename + "' ERROR:\r\n" + error.Message,
                                    "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

            }

        }

        /// <summary>
        /// Moves only the marker and the scroll; the stream position is left as it is.
        /// </summary>
        public void ResetPlayPosition()
        {
            this.vsView.PosMarkSecond = 0;
            Point p = this.wPanelControlSpectrumView.AutoScrollPosition;
            p.X = 0;
            this.wPanelControlSpectrumView.AutoScrollPosition = p;
            this.SpectrumViewScrollChanged();
        }

        private void toolStripButtonPlay_Click(object sender, EventArgs e)
        {
            StartPlayWaveFile();
        }


        /// <summary>
        /// When a stream exists the device is stopped, with a 300 ms wait, before Play. Play
        /// continues from the stream's current position, which tag play, double click or
        /// RestoreSetting may have set. On error a message is shown and the buttons keep their
        /// state.
        /// </summary>
        private void StartPlayWaveFile()
        {
            try
            {
                if (m_mainOutputStream != null)
                {
                    m_waveOutDevice.Stop();
                    Thread.Sleep(300);
                }

                m_waveOutDevice.Play();

                toolStripButtonPlay.Enabled = false;
                toolStripButtonPause.Enabled = true;
                toolStripButtonStop.Enabled = true;
                m_playStatus = true;

                // Starts the polling that moves the marker and ends tag playback.
                timerUpdate.Enabled = true;
                return;
            }
            catch (Exception error)
            {
                MessageBox.Show(String.Format("{0}", error.Message),
                    "Error Initializing Output", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }

        /// <summary>
        /// The analysis runs on another thread, so progress bar changes go through vsView.UiThread.
        /// </summary>
        private void InitAnalyseProgress(object sender, int totalChunks)
        {
            this.vsView.UiThread(() =>
            {
                this.toolStripProgressBarAnalyse.Minimum = 0;
                this.toolStripProgressBarAnalyse.Value = 0;
                this.toolStripProgressBarAnalyse.Maximum = totalChunks;
            });
        }

        private void UpdateAnalyseProgress(object sender, int currentChunkId)
        {
            this.vsView.UiThread(() =>
            {
                // A report equal to Maximum means the last chunk is done, and the bar returns to
                // 0.
                if (currentChunkId == toolStripProgressBarAnalyse.Maximum)
                {
                    toolStripProgressBarAnalyse.Value = 0;
                }
                else
                {
                    toolStripProgressBarAnalyse.Value = currentChunkId;
                }
            });
        }

        /// <summary>
        /// Loads the stored settings for the record, then applies the configured name policy.
        /// OnlyIfNull fills an empty name with the configured user name, ForceOverwrite always
        /// replaces it, and NoIdentity keeps the stored one. For example, a stored operator of ""
        /// under OnlyIfNull becomes the user name.
        /// </summary>
        private void LoadSettings()
        {
            AppConfig appConfig = AppConfig.Instance;
            m_setting = RecordSetting.LoadForRecord(m_waveFileName);

            m_operator = m_setting.Operator;
            m_reviewer = m_setting.Reviewer;

            switch (appConfig.OperatorOption)
            {
                case UserNameOptionE.OnlyIfNull:
                    if (m_operator.Length == 0)
                    { 
                        m_operator = appConfig.UserName;
                    }
                    break;

                case UserNameOptionE.ForceOverwrite:
                    m_operator = appConfig.UserName;
                    break;

                case UserNameOptionE.NoIdentity:
                    break;
            }

            switch (appConfig.ReviewerOption)
            {
                case UserNameOptionE.OnlyIfNull:
                    if (m_reviewer.Length == 0)
                    {
                        m_reviewer = appConfig.UserName;
                    }
                    break;

                case UserNameOptionE.ForceOverwrite:
                    m_reviewer = appConfig.UserName;
                    break;

                case UserNameOptionE.NoIdentity:
                    break;
            }

            // Saving only when a name differs from the stored one avoids rewriting the settings
            // file on every open. Only the names are written: SaveSettings would store the view
            // state of the record shown before over this record's.
            if ((m_operator.Equals(m_setting.Operator) == false) ||
                (m_reviewer.Equals(m_setting.Reviewer) == false))
            {
                m_setting.Operator = m_operator;
                m_setting.Reviewer = m_reviewer;
                m_setting.SaveForRecord(m_waveFileName);
            }
        }

        /// <summary>
        /// Stores zoom, marker, manual image flag and dB range, and turns the scroll offset into
        /// seconds as offset / (ChunksPerSecond * PixelsPerChunk). With 1600 pixels, 40 chunks per
        /// second and 2 pixels per chunk that is 20 s. Names are written from m_setting, so edits
        /// not yet saved with the names button are not included.
        /// </summary>
        private void SaveSettings()
        {
            m_setting.PixelsPerChunk = this.vsView.PixelsPerChunk;
            m_setting.PosMarkSecond = this.vsView.PosMarkSecond;

            m_setting.ManualImageAdj = this.chkBoxEnableImageAdj.Checked;
            m_setting.DispMaxDb = this.vsView.DispMaxDb;
            m_setting.DispMinDb = this.vsView.DispMinDb;

            Point p = this.wPanelControlSpectrumView.AutoScrollPosition;
            int offset = -p.X;
            m_setting.CurrentViewStartSecond = offset / (this.vsView.ChunksPerSecond * this.vsView.PixelsPerChunk);

            m_setting.SaveForRecord(m_waveFileName);
        }

        /// <summary>
        /// Keeps the controls in line with state. The FFT menu is set only for windows 1024 and
        /// 512, and other values leave it as it is. The name boxes are disabled when the record is
        /// Locked. The names Save button is enabled only when a name differs from its stored value
        /// and the record is not Locked.
        /// </summary>
        private void UpdateUi()
        {
            if (m_setting.FftWindow == 1024)
            {
                this.fFT1024ToolStripMenuItem.Checked = true;
                this.fFT512ToolStripMenuItem.Checked = false;
                this.toolStripDropDownButtonFftSample.Text = "1024";
            }
            else if (m_setting.FftWindow == 512)
            {
                this.fFT1024ToolStripMenuItem.Checked = false;
                this.fFT512ToolStripMenuItem.Checked = true;
                this.toolStripDropDownButtonFftSample.Text = "512";
            }

            this.AutoScrollButtonUpdateIconImage();
            this.FftColorSchemeButtonUpdate();

            this.txtOperator.Text = m_operator;
            this.txtReviewer.Text = m_reviewer;

            if (m_setting.WorkStatus == RecordWorkStatus.Locked)
            {
                this.txtOperator.Enabled = false;
                this.txtReviewer.Enabled = false;
            }
            else
            {
                this.txtOperator.Enabled = true;
                this.txtReviewer.Enabled = true;
            }

            if (((m_operator == m_setting.Operator) &&
                  (m_reviewer == m_setting.Reviewer)) ||
                  (m_setting.WorkStatus == RecordWorkStatus.Locked))
            {
                this.butSaveNames.Enabled = false;
            }
            else
            {
                this.butSaveNames.Enabled = true;
            }


        }

        /// <summary>
        /// Runs only when a stream is loaded. The FFT window is applied first, then the marker,
        /// work status and stream position, then the zoom. The scroll is restored as seconds *
        /// ChunksPerSecond * PixelsPerChunk, for example 20 s * 40 * 2 = 1600 pixels.
        /// </summary>
        private void RestoreSetting()
        {
            if (this.m_mainOutputStream != null)
            {
                this.vsView.SetWindow(m_setting.FftWindow);
                this.vsView.PosMarkSecond = m_setting.PosMarkSecond;
                // This also saves the settings and raises RecordWorkStatusChangedEvent each time a
                // record is opened.
                this.WorkStatusChangeTo(m_setting.WorkStatus);

                m_mainOutputStream.CurrentTime = TimeSpan.FromSeconds(m_setting.PosMarkSecond);

                this.vsView.PixelsPerChunk = m_setting.PixelsPerChunk;

                Point p = this.wPanelControlSpectrumView.AutoScrollPosition;
                p.X = (int)(m_setting.CurrentViewStartSecond * this.vsView.ChunksPerSecond * this.vsView.PixelsPerChunk);
                this.wPanelControlSpectrumView.AutoScrollPosition = p;
                this.SpectrumViewScrollChanged();
            }

        }

        /// <summary>
        /// The order of steps matters. The UI is refreshed, the method stops if the view is busy,
        /// settings are restored and the FFT starts on its thread. The frequency scale is set to
        /// window/2 bins (512 for 1024), and the track bars are set to the view's default dB range.
        /// Pending tags are then saved and the record's tags loaded. After that come the height
        /// adjustment, pre-processing of the next record, nav bar data, and finally any stored
        /// manual thresholds.
        /// </summary>
        private void StartAnalyseAudio()
        {
            UpdateUi();

            if (this.vsView.IsBusy)
            {
                MessageBox.Show("FFT in processing, please try later.", "Busy", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            this.RestoreSetting();

            this.toolStripProgressBarAnalyse.Minimum = 0;

            this.vsView.ProcessWithThread();
            this.vsView.Invalidate();

            this.freqScaleViewBar.TotalBins = this.vsView.GetWindow() / 2;
            this.freqScaleViewBar.HzPerBin = this.vsView.FreqHzPerBin();
            this.freqScaleViewBar.ScaleHeight = this.vsView.GetWindow() / 2;

            this.trackBarDown.Value = this.vsView.MinDb;
            this.trackBarUp.Value = this.vsView.MaxDb;

            // Matters when analysis is re-run from the FFT window menu with unsaved tags, because
            // LoadUserData below replaces them.
            if (this.IsUserDataDirty())
            {
                this.SaveUserData();
            }

            // A failed load disables Save and Reload; a successful load leaves them for
            // UpdateDataButtonUi to set.
            if (this.LoadUserData() == false)
            {
                toolStripButtonSave.Enabled = false;
                toolStripButtonReload.Enabled = false;
            }

            this.AdjustVsViewContainerHeight();

            if ((m_nextRecordWaveFileName != null) && (m_nextRecordWaveFileName != m_waveFileName))
            {
                vsView.StartPreProcess(m_nextRecordWaveFileName);
            }

            this.fastNavBar.SetData(this.vsView);

            // restore image thresholds
            this.chkBoxEnableImageAdj.Checked = m_setting.ManualImageAdj;

            // Values outside 0..255 would wrap in the byte cast below (256 becomes 0), so they are
            // ignored and the view keeps its own range.
            if ((m_setting.ManualImageAdj) &&
                (m_setting.DispMaxDb >= 0) &&
                (m_setting.DispMaxDb <= 255) &&
                (m_setting.DispMinDb >= 0) &&
                (m_setting.DispMinDb <= 255))
            {
                this.trackBarDown.Value = m_setting.DispMinDb;
                this.trackBarUp.Value = m_setting.DispMaxDb;

                this.vsView.ChangeDispDbRange((byte)m_setting.DispMinDb, (byte)m_setting.DispMaxDb);
            }
         }

        /// <summary>
        /// The stream position is kept, so Play resumes from the same point; Stop stays enabled.
        /// </summary>
        private void PausePlayWaveFile()
        {
            m_waveOutDevice.Pause();
            toolStripButtonPause.Enabled = false;
            toolStripButtonPlay.Enabled = true;
            timerUpdate.Enabled = false;
            m_playStatus = false;
        }

        private void toolStripButtonPause_Click(object sender, EventArgs e)
        {
            PausePlayWaveFile();
        }

        /// <summary>
        /// The stream is rewound to zero before the device stops. With no stream or device, only
        /// the buttons, flags, timer and marker are reset.
        /// </summary>
        private void StopPlayWaveFile()
        {
            if (m_mainOutputStream != null)
            {
                m_mainOutputStream.CurrentTime = TimeSpan.FromSeconds(0);

                if (m_waveOutDevice != null)
                {
                    m_waveOutDevice.Stop();
                }

            }

            toolStripButtonPlay.Enabled = true;
            toolStripButtonPause.Enabled = false;
            toolStripButtonStop.Enabled = false;
            m_playStatus = false;
            timerUpdate.Enabled = false;

            this.vsView.PosMarkSecond = 0;
        }



        private void toolStripButtonStop_Click(object sender, EventArgs e)
        {
            StopPlayWaveFile();
            m_isPlayingTag = false;
        }

        /// <summary>
        /// A positive duration plays from Start to Start + Duration: Start 12.5 and Duration 2 give
        /// an end of 14.5 s, which timerUpdate checks. A duration of zero or less only moves the
        /// stream and marker. Start is set after StopPlayWaveFile because that call rewinds the
        /// stream to zero.
        /// </summary>
        private void vsView_TagPlayEvent(object sender, double Start, double Duration)
        {
            if (m_mainOutputStream != null)
            {
                if (Duration > 0)
                {
                    m_isPlayingTag = true;
                    m_playTagEndTimeSecond = Start + Duration;

                    StopPlayWaveFile();

                    if (m_mainOutputStream != null)
                    {
                        m_mainOutputStream.CurrentTime = TimeSpan.FromSeconds(Start);
                    }

                    StartPlayWaveFile();
                }
                else
                {
                    m_isPlayingTag = false;
                    StopPlayWaveFile();

                    if (m_mainOutputStream != null)
                    {
                        m_mainOutputStream.CurrentTime = TimeSpan.FromSeconds(Start);
                    }


                    // Update the spectrumview line marker as well as the audio time
                    SetCurrentTime(Start);
                    
                }
            }

        }

        /// <summary>
        /// Polls the stream on each tick. A position past the end stops and rewinds, and a position
        /// past the tag end pauses and clears tag playback in the view. The time label and marker
        /// then follow the position.
        /// </summary>
        private void timerUpdate_Tick(object sender, EventArgs e)
        {
            if (m_mainOutputStream != null)
            {
                TimeSpan ts = m_mainOutputStream.CurrentTime;

                if (ts > m_mainOutputStream.TotalTime)
                {
                    StopPlayWaveFile();
                    ts = m_mainOutputStream.CurrentTime;
                }

                if ((m_isPlayingTag) &&
                     (ts.TotalSeconds > this.m_playTagEndTimeSecond))
                {
                    this.PausePlayWaveFile();
                    m_isPlayingTag = false;
                    vsView.TagStopPlayAllTags();
                }

                toolStripLabelPlayInfo.Text = this.TimeSpanToString(ts);
                vsView.PosMarkSecond = ts.TotalSeconds;

                if ((this.m_playStatus) &&
                    (this.m_autoScroll))
                {
                    int x;
                    Point p = this.wPanelControlSpectrumView.AutoScrollPosition;
                    int width = this.wPanelControlSpectrumView.Width;

                    // Marker position in content pixels. The view scrolls when the marker is left
                    // of the view or within 50 pixels of the right edge. At offset 1300 with width
                    // 767, a marker at 2050 gives 750 > 717, so p.X becomes 2050 - 76 = 1974.
                    x = (int)(vsView.PosMarkSecond * vsView.ChunksPerSecond * vsView.PixelsPerChunk);

                    if ((x + p.X) < 0)
                    {
                        // Places the marker one third of the width from the left edge; the other
                        // branch places it one tenth in.
                        p.X = x - (width / 3);
                        this.wPanelControlSpectrumView.AutoScrollPosition = p;
                        this.SpectrumViewScrollChanged();
                    }
                    else if ((x + p.X) > (width - 50))
                    {
                        p.X = x - (width / 10);
                        this.wPanelControlSpectrumView.AutoScrollPosition = p;
                        this.SpectrumViewScrollChanged();
                    }
                }
            }

        }

        /// <summary>
        /// Centres the view on a time. At 10 s, 40 chunks per second and 2 pixels per chunk, x =
        /// 800, and with width 767 the offset becomes 800 - 383 = 417; the setter takes a positive
        /// offset.
        /// </summary>
        private void SpectrumViewScrollToCenter(double TimeSecond)
        {
            int x;
            int width = this.wPanelControlSpectrumView.Width;
            Point p = this.wPanelControlSpectrumView.AutoScrollPosition;

            x = (int)(TimeSecond * vsView.ChunksPerSecond * vsView.PixelsPerChunk);

            p.X = x - width / 2;
            this.wPanelControlSpectrumView.AutoScrollPosition = p;
            this.SpectrumViewScrollChanged();
        }

        /// <summary>
        /// Inverse of SpectrumViewScrollToCenter: offset 417 plus half of 767 gives 800.5 pixels,
        /// divided by 2 pixels per chunk and 40 chunks per second gives about 10 s.
        /// </summary>
        private double GetSpectrumViewCenterTime()
        {
            int width = this.wPanelControlSpectrumView.Width;
            return (this.wPanelControlSpectrumView.AutoScrollPosition.X * -1 + width / 2.0) / this.vsView.PixelsPerChunk / this.vsView.ChunksPerSecond;
        }


        private void SaveSpectrumViewScrollStart()
        {
            this.m_spectrumScrollPointSaved = this.wPanelControlSpectrumView.AutoScrollPosition;
        }

        private void RestoreSpectrumViewScroll()
        {
            this.wPanelControlSpectrumView.AutoScrollPosition = this.m_spectrumScrollPointSaved;
            this.SpectrumViewScrollChanged();
        }

        private void RestoreSpectrumViewScroll(Point p)
        {
            this.wPanelControlSpectrumView.AutoScrollPosition = p;
            this.SpectrumViewScrollChanged();
        }

        private string TimeSpanToString(TimeSpan ts)
        {
            return ts.Hours.ToString("00") + ":" + ts.Minutes.ToString("00") + ":" + ts.Seconds.ToString("00");
        }

        /// <summary>
        /// Only bins 1 to window/2 - 1 are shown, and a chunk with no data yet is ignored. World
        /// time adds the record's start time of day and is shown only when it differs. The
        /// frequency is Hz per bin times bin, truncated: with 21.5 Hz per bin, bin 100 shows 2150
        /// HZ. The stored byte is shown negated, so 60 gives "-60 dB".
        /// </summary>
        private void OnVsViewMouseMoveHandler(object sender, int currentChunkId, int currentBinId)
        {
            int totalBins = this.vsView.GetWindow() / 2;

            if ((currentBinId > 0) && (currentBinId < totalBins))
            {
                byte[] data = this.vsView.GetChunk(currentChunkId);

                if (data == null)
                    return;

                TimeSpan ts = this.vsView.ChunkIdToTime(currentChunkId);
                TimeSpan worldTime = ts + this.vsView.GetRecordStartTimeOfTheDay();
                int hzPerBin = 0;
                string currentInfo = TimeSpanToString(ts) + ((worldTime.TotalSeconds == ts.TotalSeconds) ? "" : (" / " + TimeSpanToString(worldTime)));
                if (currentBinId > 0)
                {
                    hzPerBin = (int)(this.vsView.FreqHzPerBin() * currentBinId);

                    if (this.freqScaleViewBar.TotalBins !=totalBins)
                    {
                        freqScaleViewBar.TotalBins = totalBins;
                    }

                    if ((freqScaleViewBar.HzPerBin- this.vsView.FreqHzPerBin()) > 0.1)
                    {
                        freqScaleViewBar.HzPerBin = this.vsView.FreqHzPerBin();
                    }
                    freqScaleViewBar.CurrentBin = currentBinId;
                    currentInfo = currentInfo + ", " + hzPerBin.ToString() + " HZ";
                    currentInfo = currentInfo + ", -" + data[currentBinId].ToString() + " dB";
                }
                toolStripStatusLabelCurrentMousePos.Text = currentInfo;
            }
        }


        private void SetCurrentTimeToChunk(int chunkId)
        {
            TimeSpan ts = this.vsView.ChunkIdToTime(chunkId);
            vsView.PosMarkSecond = ts.TotalSeconds;
            if (m_mainOutputStream != null)
            {
                m_mainOutputStream.CurrentTime = ts;
            }
        }

        private void SetCurrentTime(double TimeSecond)
        {
            vsView.PosMarkSecond = TimeSecond;
            if (m_mainOutputStream != null)
            {
                m_mainOutputStream.CurrentTime = TimeSpan.FromSeconds(TimeSecond);
            }
        }

        /// <summary>
        /// The pending play command is cancelled first. A negative chunk id pauses only when it is
        /// -1 and playback is running. A click on a chunk pauses at once if playing; otherwise play
        /// is queued on the 300 ms timer, so a double click can cancel it and seek instead.
        /// </summary>
        private void OnVsViewMouseClickHandler(object sender, int currentChunkId)
        {

            this.timerPlayCmd.Enabled = false;


            if (currentChunkId < 0)
            {
                if (m_playStatus == true)
                {
                    if (currentChunkId == -1)
                    {
                        m_queuedCmd = PlayCommand.eCmdNone;
                        this.PausePlayWaveFile();
                        return;
                    }
                }
            }
            else
            {
                if (m_playStatus == true)
                {
                    m_queuedCmd = PlayCommand.eCmdNone;
                    this.PausePlayWaveFile();
                }
                else
                {
                    m_queuedCmd = PlayCommand.eCmdPlay;
                    this.timerPlayCmd.Enabled = true;
                }
            }

        }

        /// <summary>
        /// Cancels any queued play, pauses, then moves both marker and stream to the double-clicked
        /// chunk.
        /// </summary>
        private void vsView_MouseDoubleClickEvent(object sender, int currentChunkId)
        {

            this.timerPlayCmd.Enabled = false;

            this.m_queuedCmd = PlayCommand.eCmdNone;
            this.PausePlayWaveFile();
            this.SetCurrentTimeToChunk(currentChunkId);
        }


        /// <summary>
        /// Counts the view's tags per bird code, one entry per distinct code.
        /// </summary>
        private Dictionary<string, int> BirdTagStatisticInfoGetDictionary()
        {

            LinkedList<BirdTag> tags = this.vsView.TagList;
            Dictionary<string, int> counters = new Dictionary<string, int>();

            foreach (BirdTag tag in tags)
            {
                if (counters.ContainsKey(tag.Code) == true)
                {
                    counters[tag.Code] = counters[tag.Code] + 1;
                }
                else
                {
                    counters.Add(tag.Code, 1);
                }
            }

            return counters;
        }

        /// <summary>
        /// Codes missing from the bird database are left out of the text; lines follow the
        /// dictionary's key order.
        /// </summary>
        private void BirdTagStatisticInfoUpdate()
        {
            Dictionary<string, int> counters = this.BirdTagStatisticInfoGetDictionary();

            string info = "";
            foreach (String s in counters.Keys)
            {
                BirdInfo b = this.Species.FindBird(s);
                if (b != null)
                {
                    info = info + b.Name + ": " + counters[s].ToString() + "\r\n";
                }

            }
            this.textBoxBirdTagStat.Text = info;
        }

        void vsView_TagChangedEvent(object sender, bool dirty)
        {
            this.m_tagIsDirty = dirty;
            UpdateDataButtonUi();
        }

        /// <summary>
        /// Save is enabled only while either flag is set, while Reload becomes enabled after any
        /// change event. The statistics are refreshed and the nav bar is flagged to redraw.
        /// </summary>
        private void UpdateDataButtonUi()
        {
            if ((this.m_tagIsDirty == true) ||
                 (this.m_psIsDirty == true))
            {
                toolStripButtonSave.Enabled = true;
                toolStripButtonReload.Enabled = true;
            }
            else
            {
                toolStripButtonSave.Enabled = false;
                toolStripButtonReload.Enabled = true;
            }

            BirdTagStatisticInfoUpdate();

            this.fastNavBar.ConfigChanged = true;
        }

        public bool IsUserDataDirty()
        {
            return ((this.m_tagIsDirty == true) ||
                     (this.m_psIsDirty == true));
        }

        /// <summary>
        /// Keeps the centre time fixed while halving the zoom, down to 1 pixel per chunk (8, 4, 2,
        /// 1).
        /// </summary>
        private void toolStripButtonZoomOut_Click(object sender, EventArgs e)
        {
            if (this.vsView.Inited)
            {
                double sec = GetSpectrumViewCenterTime();
                if (this.vsView.PixelsPerChunk > 1)
                {
                    this.vsView.PixelsPerChunk /= 2;
                }
                SpectrumViewScrollToCenter(sec);
            }
        }

        /// <summary>
        /// Doubles the zoom up to 8 pixels per chunk, keeping the same centre time.
        /// </summary>
        private void toolStripButtonZoomIn_Click(object sender, EventArgs e)
        {
            if (this.vsView.Inited)
            {
                double sec = GetSpectrumViewCenterTime();
                if (this.vsView.PixelsPerChunk < 8)
                {
                    this.vsView.PixelsPerChunk *= 2;
                }
                SpectrumViewScrollToCenter(sec);
            }
        }

        private void AutoScrollButtonUpdateIconImage()
        {
            if (m_autoScroll == true)
            {
                this.toolStripButtonAutoScroll.Image = Properties.Resources.world_link;
            }
            else
            {
                this.toolStripButtonAutoScroll.Image = Properties.Resources.world;
            }
        }

        private void toolStripButtonAutoScroll_Click(object sender, EventArgs e)
        {
            m_autoScroll = !m_autoScroll;
            AutoScrollButtonUpdateIconImage();
        }

        /// <summary>
        /// Saves tags into the session folder beside the file and tells the user when changes fail to
        /// save. In wave-lib mode the stream is released first and the file reopened after a save.
        /// </summary>
        public bool SaveUserData(bool reopenWaveLib = true)
        {
            bool result = false;
            // Tags go into the session subfolder beside the wave file, which is created when
            // missing.
            string folder = Path.Combine(Path.GetDirectoryName(m_waveFileName), AppParam.SESSION_DIR);

            try
            {
                if (Directory.Exists(folder) == false)
                {
                    Directory.CreateDirectory(folder);
                }

                // In wave-lib mode playback stops, the stream is released and the settings are
                // saved before the view writes its data.
                if (this.vsView.WaveLibMode == true)
                {
                    this.StopPlayWaveFile();
                    this.ReleaseWaveOutputStream();
                    this.SaveSettings();
                }

                // Exceptions in any step are swallowed; result stays false unless SaveData already
                // returned true.
                result = this.vsView.SaveData(folder, m_waveFileName);

                if (result == true)
                {
                    if ((this.m_tagIsDirty == true) ||
                         (this.m_psIsDirty == true))
                    {
                        this.m_tagIsDirty = false;
                        this.m_psIsDirty = false;
                    }
                }

                if ((this.vsView.WaveLibMode == true) && (result == true) && reopenWaveLib)
                {
                    string file = this.m_waveFileName;
                    // Clearing the name makes OpenWaveFile load the same file again and skip its
                    // save-the-previous-record branch.
                    this.m_waveFileName = null;
                    this.OpenWaveFile(file);
                    this.ResetPlayPosition();
                }
                else if ((this.vsView.WaveLibMode == true) && (result == false))
                {
                    // A failed save keeps the tags shown: only the released stream is opened again.
                    m_mainOutputStream = CreateInputStream(m_waveFileName);
                    this.m_waveOutDevice.Init(m_mainOutputStream);
                }


            }
            catch
            {
            }
            // A failed save is reported only when changes are still pending.
            if ((result == false) && this.IsUserDataDirty())
            {
                MessageBox.Show("Save tags of '" + m_waveFileName + "' ERROR.", "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return result;
        }

        /// <summary>
        /// A wave lib loads tags from the parsed session, and a record loads them from the session
        /// folder. Both dirty flags are cleared even when loading fails, so a reload drops unsaved
        /// changes.
        /// </summary>
        public bool LoadUserData()
        {
            bool result = false;
            string folder = Path.Combine(Path.GetDirectoryName(m_waveFileName), AppParam.SESSION_DIR);
            try
            {
                if (m_isWaveLib == true)
                {
                    result = this.vsView.LoadWaveLibSessionData(m_wavLibSession, m_waveFileName);
                }
                else
                {
                    result = this.vsView.LoadData(folder, m_waveFileName);
                }
            }
            catch
            {
            }
            m_tagIsDirty = false;
            m_psIsDirty = false;
            return result;
        }

        private void toolStripButtonSave_Click(object sender, EventArgs e)
        {
            this.SaveUserData();
        }

        private void toolStripButtonReload_Click(object sender, EventArgs e)
        {
            this.LoadUserData();
        }

        private void birdDatabaseToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FormBirdDB dialog = new FormBirdDB();

            dialog.ShowDialog();
        }

        private void vsView_Load(object sender, EventArgs e)
        {

        }

        private void vsView_Click(object sender, EventArgs e)
        {

        }

        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FormAbout about = new FormAbout();
            about.ShowDialog();
        }

        /// <summary>
        /// The menu items act only while the matching toolbar button is enabled, so both follow the
        /// same state.
        /// </summary>
        private void saveToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (this.toolStripButtonSave.Enabled == true)
            {
                this.toolStripButtonSave_Click(sender, e);
            }
        }

        private void loadToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (this.toolStripButtonReload.Enabled == true)
            {
                this.toolStripButtonReload_Click(sender, e);
            }
        }

        /// <summary>
        /// Works as a one-shot: it runs the queued command once and then disables itself.
        /// </summary>
        private void timerPlayCmd_Tick(object sender, EventArgs e)
        {
            switch (m_queuedCmd)
            {
                case PlayCommand.eCmdPause:
                    this.PausePlayWaveFile();
                    break;
                case PlayCommand.eCmdPlay:
                    this.StartPlayWaveFile();
                    break;
                case PlayCommand.eCmdStop:
                    this.StopPlayWaveFile();
                    break;
                case PlayCommand.eCmdNone:
                    break;

            }
            this.timerPlayCmd.Enabled = false;
        }

        private void toolStripButtonFFT_Click(object sender, EventArgs e)
        {
            this.StartAnalyseAudio();
        }

        private void FftWindowsChanged()
        {
            this.StartAnalyseAudio();
        }

        /// <summary>
        /// Analysis is re-run only when the window actually changes; RestoreSetting applies the new
        /// size through m_setting.
        /// </summary>
        private void fFT1024ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (m_setting.FftWindow != 1024)
            {
                m_setting.FftWindow = 1024;
                this.FftWindowsChanged();
            }
        }

        private void fFT512ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (m_setting.FftWindow != 512)
            {
                m_setting.FftWindow = 512;
                this.FftWindowsChanged();
            }
        }

        /// <summary>
        /// Tags are editable only in Started; Locked, Finished and any other status lock them.
        /// </summary>
        private void WorkStatusChangeTo(RecordWorkStatus s)
        {
            if (s == RecordWorkStatus.Started)
            {
                this.vsView.TagLocked = false;
            }
            else
            {
                this.vsView.TagLocked = true;
            }

            this.startWorkToolStripMenuItem.Checked = false;
            this.lockWorkToolStripMenuItem.Checked = false;
            this.finishWorkToolStripMenuItem.Checked = false;

            switch (s)
            {
                case RecordWorkStatus.Started:
                    this.startWorkToolStripMenuItem.Checked = true;
                    this.toolStripDropDownButtonWorkStatus.Image = Properties.Resources.map_edit;
                    this.toolStripDropDownButtonWorkStatus.Text = "Work Started";
                    break;

                case RecordWorkStatus.Locked:
                    this.lockWorkToolStripMenuItem.Checked = true;
                    this.toolStripDropDownButtonWorkStatus.Image = Properties.Resources.map_delete;
                    this.toolStripDropDownButtonWorkStatus.Text = "Work Locked";
                    break;

                case RecordWorkStatus.Finished:
                    this.finishWorkToolStripMenuItem.Checked = true;
                    this.toolStripDropDownButtonWorkStatus.Image = Properties.Resources.map_go;
                    this.toolStripDropDownButtonWorkStatus.Text = "Work Finished";
                    break;

                default:
                    this.toolStripDropDownButtonWorkStatus.Image = Properties.Resources.map;
                    this.toolStripDropDownButtonWorkStatus.Text = "Work Status";
                    break;
            }

            this.m_setting.WorkStatus = s;
            // Saves the settings object as held in memory, without the view state that
            // SaveSettings captures.
            this.m_setting.SaveForRecord(this.m_waveFileName);

            if (this.RecordWorkStatusChangedEvent != null)
            {
                this.RecordWorkStatusChangedEvent(this, m_waveFileName, s);
            }

            // UpdateUi then enables or disables the name boxes and the names button for the new
            // status.
            this.UpdateUi();
        }

        private void startWorkToolStripMenuItem_Click(object sender, EventArgs e)
        {
            WorkStatusChangeTo(RecordWorkStatus.Started);
        }

        private void lockWorkToolStripMenuItem_Click(object sender, EventArgs e)
        {
            WorkStatusChangeTo(RecordWorkStatus.Locked);
        }

        private void finishWorkToolStripMenuItem_Click(object sender, EventArgs e)
        {
            WorkStatusChangeTo(RecordWorkStatus.Finished);
        }

        private void toolStripDropDownButtonWorkStatus_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Only raises the event with the current file; the owner chooses and opens the next
        /// record.
        /// </summary>
        private void toolStripButtonNextRecord_Click(object sender, EventArgs e)
        {
            if (this.GoNextEvent != null)
            {
                this.GoNextEvent(this, this.m_waveFileName);
            }
        }

        private void FftColorSchemeButtonUpdate()
        {
            bool mono = (this.vsView.FFTColor == FFTColorScheme.Mono);

            this.monoToolStripMenuItem.Checked = mono;
            this.colorToolStripMenuItem.Checked = !mono;
        }

        private void monoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.vsView.FFTColor = FFTColorScheme.Mono;
            this.FftColorSchemeButtonUpdate();
        }

        private void colorToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.vsView.FFTColor = FFTColorScheme.Color;
            this.FftColorSchemeButtonUpdate();
        }

        /// <summary>
        /// Keeps the field in step with the box, so UpdateUi can compare it with the stored name
        /// and enable the names button.
        /// </summary>
        private void txtOperator_TextChanged(object sender, EventArgs e)
        {
            m_operator = this.txtOperator.Text;
            UpdateUi();
        }

        private void txtReviewer_TextChanged(object sender, EventArgs e)
        {
            m_reviewer = this.txtReviewer.Text;
            UpdateUi();
        }

        /// <summary>
        /// Copies the edited names into the settings, and SaveSettings writes them together with
        /// the view state.
        /// </summary>
        private void butSaveNames_Click(object sender, EventArgs e)
        {
            m_setting.Operator = m_operator;
            m_setting.Reviewer = m_reviewer;
            this.SaveSettings();
            UpdateUi();
        }

        /// <summary>
        /// The track bars run from 0 to 255, so the byte casts keep their values. The range is sent
        /// to the view only when it changes and manual control is checked.
        /// </summary>
        private void ChangeSpectrumImagePalettes()
        {
            byte min = (byte)this.trackBarDown.Value;
            byte max = (byte)this.trackBarUp.Value;

            if ((min != this.vsView.DispMinDb) ||
                 (max != this.vsView.DispMaxDb))
            {
                if (this.chkBoxEnableImageAdj.Checked == true)
                {
                    this.vsView.ChangeDispDbRange(min, max);
                    this.vsView.Invalidate();
                }
            }
        }

        /// <summary>
        /// The label's Tag holds the prefix, so the text reads like "Lower: 40".
        /// </summary>
        private void trackBarDown_ValueChanged(object sender, EventArgs e)
        {
            this.labDownThd.Text = this.labDownThd.Tag.ToString() + this.trackBarDown.Value.ToString();
            ChangeSpectrumImagePalettes();
        }

        private void trackBarUp_ValueChanged(object sender, EventArgs e)
        {
            this.labUpThd.Text = this.labUpThd.Tag.ToString() + this.trackBarUp.Value.ToString();
            ChangeSpectrumImagePalettes();
        }

        /// <summary>
        /// Only enables the controls; the thresholds take effect when a track bar value changes.
        /// </summary>
        private void chkBoxEnableImageAdj_CheckedChanged(object sender, EventArgs e)
        {
            bool enabled = this.chkBoxEnableImageAdj.Checked;
            this.trackBarUp.Enabled = enabled;
            this.trackBarDown.Enabled = enabled;
            this.labDownThd.Enabled = enabled;
            this.labUpThd.Enabled = enabled;
        }

        /// <summary>
        /// Returns the bars to the view's own dB range; their ValueChanged handlers apply it when
        /// manual control is on.
        /// </summary>
        private void butResetImageThd_Click(object sender, EventArgs e)
        {
            this.trackBarUp.Value = this.vsView.MaxDb;
            this.trackBarDown.Value = this.vsView.MinDb;
        }

        /// <summary>
        /// With a view of 510, a nav bar of 39 and a tool strip of 38, the panel becomes 528, the
        /// split container 571 and the form 528 + 39 + 38 + 72 = 677.
        /// </summary>
        private void AdjustVsViewContainerHeight()
        {
            this.wPanelControlSpectrumView.Height = this.vsView.Height + 18;
            this.splitContainerTopSpectrumView.Height = this.vsView.Height + this.fastNavBar.Height + 22;
            this.Height = this.wPanelControlSpectrumView.Height + this.fastNavBar.Height + this.toolStripMain.Height + 72;
        }

    }
}
