using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using BirdDatabase;
using Cache;
using NAudio.Dsp;
using NAudio.Wave;
using Util;
using WPanel;

namespace VisualSpectrumView
{
    /// <summary>
    /// The FFT pass over a record: one chunk is one window of samples, without overlap, the
    /// channels mixed to one.
    /// </summary>
    public class FftProcessor
    {
        public bool Processed { get; set; }

        /// <summary>
        /// For each chunk, window/2 bytes: the level of each bin in dB below full scale, 0 the
        /// loudest and 255 the quietest (and silence). A sine of amplitude 1 centred on a bin
        /// gives 0 there. progress is called with each chunk index.
        /// </summary>
        public static byte[][] Compute(string waveFile, int window, Action<int> progress)
        {
            using (WaveFileReader reader = new WaveFileReader(waveFile))
            {
                int channels = reader.WaveFormat.Channels;
                int count = (int)(reader.Length / reader.WaveFormat.BlockAlign / window);
                int m = (int)Math.Round(Math.Log(window, 2));
                ISampleProvider samples = reader.ToSampleProvider();
                float[] buffer = new float[window * channels];
                Complex[] fft = new Complex[window];
                double[] hann = new double[window];
                for (int n = 0; n < window; n++)
                {
                    hann[n] = FastFourierTransform.HannWindow(n, window);
                }

                byte[][] chunks = new byte[count][];
                for (int i = 0; i < count; i++)
                {
                    int read = 0;
                    while (read < buffer.Length)
                    {
                        int r = samples.Read(buffer, read, buffer.Length - read);
                        if (r <= 0)
                        {
                            break;
                        }
                        read += r;
                    }
                    Array.Clear(buffer, read, buffer.Length - read);

                    for (int n = 0; n < window; n++)
                    {
                        float sum = 0;
                        for (int c = 0; c < channels; c++)
                        {
                            sum += buffer[n * channels + c];
                        }
                        fft[n].X = (float)(sum / channels * hann[n]);
                        fft[n].Y = 0;
                    }
                    FastFourierTransform.FFT(true, m, fft);

                    byte[] bins = new byte[window / 2];
                    for (int b = 0; b < bins.Length; b++)
                    {
                        // The forward FFT divides by the window length; one side of the spectrum
                        // holds half of a sine's amplitude and the Hann window halves it again.
                        double amplitude = 4.0 * Math.Sqrt(fft[b].X * fft[b].X + fft[b].Y * fft[b].Y);
                        double db = (amplitude > 0) ? -20.0 * Math.Log10(amplitude) : 255.0;
                        bins[b] = (byte)Math.Max(0.0, Math.Min(255.0, Math.Round(db)));
                    }
                    chunks[i] = bins;

                    if (progress != null)
                    {
                        progress(i);
                    }
                }
                return chunks;
            }
        }
    }

    /// <summary>
    /// The spectrogram of one record: each chunk a column PixelsPerChunk pixels wide, its bins
    /// spread over the height with the low frequencies at the bottom. In a WPanelControl the
    /// control is as wide as the panel and shows the part of all its chunks at the panel's scroll
    /// offset; its X coordinates are the control's, the offset added where they meet the record.
    /// </summary>
    public partial class VisualSpectrumView : UserControl
    {
        public delegate void MouseMoveEventHandler(object sender, int currentChunkId, int currentBinId);
        public delegate void AnalyseInitEventHandler(object sender, int totalChunks);
        public delegate void AnalyseEventHandler(object sender, int currentChunkId);
        public delegate void MouseClickEventHandler(object sender, int currentChunkId);
        public delegate void MouseDoubleClickEventHandler(object sender, int currentChunkId);
        public delegate void CurrentPosChangedEventHandler(object sender, int currentChunkId);

        public event MouseMoveEventHandler MouseMoveEvent;
        public event AnalyseInitEventHandler AnalyseInitEvent;
        public event AnalyseEventHandler AnalyseEvent;
        public event MouseClickEventHandler MouseClickEvent;
        public event MouseDoubleClickEventHandler MouseDoubleClickEvent;
        public event CurrentPosChangedEventHandler CurrentPosChangedEvent;

        // AnalyseEvent is raised once for this many chunks while the pass runs.
        private const int PROGRESS_STEP = 256;

        private string m_waveFile = null;
        private long m_totalFrames = 0;
        private int m_window = 1024;
        private byte[][] m_chunks = null;
        private int m_pixelsPerChunk = 1;
        private double m_posMarkSecond = 0.0;
        private FFTColorScheme m_fftColor = FFTColorScheme.Mono;
        private Color[] m_palette = null;
        // True until ChangeDispDbRange is called during a pass: the pass then shows its own range.
        private bool m_autoDispRange = true;

        public FftProcessor FftProcessor { get; } = new FftProcessor();
        public BirdDb Species { get; set; }
        public int StartChunkId { get; set; }
        public double SampleRate { get; set; } = 44100;
        public double ChunksPerSecond { get { return SampleRate / m_window; } }
        public bool Inited { get; set; }
        public bool IsBusy { get; set; }
        public byte MinDb { get; set; }
        public byte MaxDb { get; set; } = 255;
        public byte DispMinDb { get; set; }
        public byte DispMaxDb { get; set; } = 255;

        public VisualSpectrumView()
        {
            this.DoubleBuffered = true;
            this.SetStyle(ControlStyles.ResizeRedraw, true);
            this.InitTags();
        }

        /// <summary>
        /// The record shown; its rate and length are read when it is set, and a file that is not
        /// a wave throws, leaving the view as it was.
        /// </summary>
        public string WaveFile
        {
            get { return m_waveFile; }
            set
            {
                if (value != null)
                {
                    using (WaveFileReader reader = new WaveFileReader(value))
                    {
                        this.SampleRate = reader.WaveFormat.SampleRate;
                        m_totalFrames = reader.Length / reader.WaveFormat.BlockAlign;
                    }
                }
                else
                {
                    m_totalFrames = 0;
                }
                m_waveFile = value;
                m_chunks = null;
                this.FftProcessor.Processed = false;
                this.UpdateSize();
                this.Invalidate();
            }
        }

        public int PixelsPerChunk
        {
            get { return m_pixelsPerChunk; }
            set
            {
                m_pixelsPerChunk = Math.Max(1, value);
                this.UpdateSize();
                this.Invalidate();
            }
        }

        public double PosMarkSecond
        {
            get { return m_posMarkSecond; }
            set
            {
                this.InvalidatePosMark();
                m_posMarkSecond = value;
                this.InvalidatePosMark();
                if (this.CurrentPosChangedEvent != null)
                {
                    this.CurrentPosChangedEvent(this, (int)(m_posMarkSecond * this.ChunksPerSecond));
                }
            }
        }

        public FFTColorScheme FFTColor
        {
            get { return m_fftColor; }
            set
            {
                m_fftColor = value;
                m_palette = null;
                this.Invalidate();
            }
        }

        /// <summary>
        /// The number of chunks: those computed, or before that those the record's length holds.
        /// </summary>
        internal int TotalChunks
        {
            get { return (m_chunks != null) ? m_chunks.Length : (int)(m_totalFrames / m_window); }
        }

        public void SetWindow(int window)
        {
            if (window != m_window)
            {
                m_window = window;
                m_chunks = null;
                this.FftProcessor.Processed = false;
            }
            this.UpdateSize();
            this.Invalidate();
        }

        public int GetWindow()
        {
            return m_window;
        }

        public double FreqHzPerBin()
        {
            return SampleRate / m_window;
        }

        public TimeSpan ChunkIdToTime(int id)
        {
            return TimeSpan.FromSeconds(id * (double)m_window / SampleRate);
        }

        public byte[] GetChunk(int id)
        {
            byte[][] chunks = m_chunks;
            if ((chunks == null) || (id < 0) || (id >= chunks.Length))
            {
                return null;
            }
            return chunks[id];
        }

        /// <summary>
        /// The record's start as a time of day, from its file name; zero when the name has none.
        /// </summary>
        public TimeSpan GetRecordStartTimeOfTheDay()
        {
            double seconds;
            DateTime date;
            if (MiscHelper.ExtractStartTimeFromFileName(m_waveFile, out seconds, out date))
            {
                return TimeSpan.FromSeconds(seconds);
            }
            return TimeSpan.Zero;
        }

        /// <summary>
        /// Sets the range of levels spread over the palette: min and louder is the darkest (or
        /// hottest) colour, max and quieter the lightest.
        /// </summary>
        public void ChangeDispDbRange(byte min, byte max)
        {
            DispMinDb = min;
            DispMaxDb = max;
            m_autoDispRange = false;
            m_palette = null;
        }

        public void UiThread(Action action)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(action);
            }
            else
            {
                action();
            }
        }

        /// <summary>
        /// Computes every chunk of the record on a background thread, or takes them from the cache
        /// at once. AnalyseInitEvent gives the chunk count, AnalyseEvent the progress and then
        /// the count again at the end.
        /// </summary>
        public void ProcessWithThread()
        {
            if ((this.IsBusy) || (m_waveFile == null))
            {
                return;
            }
            string file = m_waveFile;
            int window = m_window;
            int total = this.TotalChunks;

            m_autoDispRange = true;
            this.FftProcessor.Processed = false;

            byte[][] cached = FftCache.Load(file, window);
            if (cached != null)
            {
                if (this.AnalyseInitEvent != null)
                {
                    this.AnalyseInitEvent(this, cached.Length);
                }
                this.ProcessFinished(file, window, cached);
                if (this.AnalyseEvent != null)
                {
                    this.AnalyseEvent(this, cached.Length);
                }
                return;
            }

            this.IsBusy = true;
            Thread thread = new Thread(() =>
            {
                byte[][] chunks = null;
                try
                {
                    if (this.AnalyseInitEvent != null)
                    {
                        this.AnalyseInitEvent(this, total);
                    }
                    chunks = FftProcessor.Compute(file, window, (i) =>
                    {
                        if ((i % PROGRESS_STEP == 0) && (this.AnalyseEvent != null))
                        {
                            this.AnalyseEvent(this, i);
                        }
                    });
                    FftCache.Save(file, window, chunks);
                }
                catch
                {
                    chunks = null;
                }

                try
                {
                    this.UiThread(() =>
                    {
                        this.IsBusy = false;
                        if (chunks != null)
                        {
                            this.ProcessFinished(file, window, chunks);
                        }
                    });
                    if (this.AnalyseEvent != null)
                    {
                        this.AnalyseEvent(this, total);
                    }
                }
                catch
                {
                    // the window was closed meanwhile
                    this.IsBusy = false;
                }
            });
            thread.IsBackground = true;
            thread.Start();
        }

        private void ProcessFinished(string file, int window, byte[][] chunks)
        {
            // A pass for a record or window that is no longer shown is dropped.
            if ((file != m_waveFile) || (window != m_window))
            {
                return;
            }

            byte min = 255;
            byte max = 0;
            foreach (byte[] chunk in chunks)
            {
                foreach (byte b in chunk)
                {
                    if (b < min) min = b;
                    if (b > max) max = b;
                }
            }
            if (min > max)
            {
                min = 0;
                max = 255;
            }
            this.MinDb = min;
            this.MaxDb = max;
            if (m_autoDispRange)
            {
                this.DispMinDb = min;
                this.DispMaxDb = max;
                m_palette = null;
            }

            m_chunks = chunks;
            this.FftProcessor.Processed = true;
            this.Inited = true;
            this.UpdateSize();
            this.Invalidate();
            // lets the overview know that the data is there
            this.PosMarkSecond = m_posMarkSecond;
        }

        /// <summary>
        /// Computes another record's chunks in the background into the cache, so that opening it
        /// next is fast.
        /// </summary>
        public void StartPreProcess(string file)
        {
            int window = m_window;
            Thread thread = new Thread(() =>
            {
                try
                {
                    if (FftCache.Load(file, window) == null)
                    {
                        FftCache.Save(file, window, FftProcessor.Compute(file, window, null));
                    }
                }
                catch
                {
                    // the record is computed when it is opened
                }
            });
            thread.IsBackground = true;
            thread.Priority = ThreadPriority.BelowNormal;
            thread.Start();
        }

        private void UpdateSize()
        {
            int total = this.TotalChunks;
            if (total > 0)
            {
                this.Height = m_window / 2;
                WPanelControl panel = this.Parent as WPanelControl;
                if (panel != null)
                {
                    panel.ContentWidth = total * m_pixelsPerChunk;
                }
            }
        }

        public override Size GetPreferredSize(Size proposedSize)
        {
            int total = this.TotalChunks;
            if (total > 0)
            {
                return new Size(this.Width, m_window / 2);
            }
            return this.Size;
        }

        /// <summary>
        /// The pixel of all the chunks at the control's left edge.
        /// </summary>
        internal int ScrollOffset
        {
            get
            {
                WPanelControl panel = this.Parent as WPanelControl;
                return (panel != null) ? -panel.AutoScrollPosition.X : 0;
            }
        }

        /// <summary>
        /// The X just past the record's last chunk: the control may be wider than what is left.
        /// </summary>
        private int RecordRight
        {
            get { return this.TotalChunks * m_pixelsPerChunk - this.ScrollOffset; }
        }

        private int TimeToX(double second)
        {
            return (int)Math.Round(second * this.ChunksPerSecond * m_pixelsPerChunk) - this.ScrollOffset;
        }

        private double XToTime(int x)
        {
            return (x + this.ScrollOffset) / (double)m_pixelsPerChunk / this.ChunksPerSecond;
        }

        private int XToChunk(int x)
        {
            return (x + this.ScrollOffset) / m_pixelsPerChunk;
        }

        private int YToBin(int y)
        {
            int bins = m_window / 2;
            int bin = (int)((this.Height - 1 - y) * (long)bins / Math.Max(1, this.Height));
            return Math.Max(0, Math.Min(bins - 1, bin));
        }

        private double YToFreq(int y)
        {
            return (this.Height - y) * (m_window / 2) / (double)Math.Max(1, this.Height) * this.FreqHzPerBin();
        }

        private int FreqToY(double hz)
        {
            return (int)Math.Round(this.Height - hz / this.FreqHzPerBin() * this.Height / (m_window / 2));
        }

        private void InvalidatePosMark()
        {
            this.Invalidate(new Rectangle(TimeToX(m_posMarkSecond) - 2, 0, 5, this.Height));
        }

        /// <summary>
        /// The colour of each level byte: DispMinDb and louder the darkest grey or hottest colour,
        /// DispMaxDb and quieter white or black.
        /// </summary>
        internal Color[] Palette
        {
            get
            {
                if (m_palette == null)
                {
                    Color[] palette = new Color[256];
                    double range = Math.Max(1, DispMaxDb - DispMinDb);
                    for (int v = 0; v < 256; v++)
                    {
                        double t = Math.Max(0.0, Math.Min(1.0, (v - DispMinDb) / range));
                        palette[v] = (m_fftColor == FFTColorScheme.Mono) ? GrayColor(t) : HeatColor(1.0 - t);
                    }
                    m_palette = palette;
                }
                return m_palette;
            }
        }

        private static Color GrayColor(double t)
        {
            int g = (int)(255 * t);
            return Color.FromArgb(g, g, g);
        }

        private static readonly Color[] s_heat = { Color.Black, Color.FromArgb(0, 0, 160), Color.FromArgb(0, 160, 160), Color.Yellow, Color.Red };

        private static Color HeatColor(double loud)
        {
            double pos = loud * (s_heat.Length - 1);
            int i = Math.Min(s_heat.Length - 2, (int)pos);
            double f = pos - i;
            Color a = s_heat[i];
            Color b = s_heat[i + 1];
            return Color.FromArgb((int)(a.R + (b.R - a.R) * f), (int)(a.G + (b.G - a.G) * f), (int)(a.B + (b.B - a.B) * f));
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            byte[][] chunks = m_chunks;
            Rectangle clip = Rectangle.Intersect(e.ClipRectangle, this.ClientRectangle);
            clip.Width = Math.Min(clip.Width, this.RecordRight - clip.Left);
            if ((chunks != null) && (clip.Width > 0) && (clip.Height > 0))
            {
                Color[] palette = this.Palette;
                int[] argb = new int[256];
                for (int v = 0; v < 256; v++)
                {
                    argb[v] = palette[v].ToArgb();
                }
                int[] rowBin = new int[clip.Height];
                for (int y = 0; y < clip.Height; y++)
                {
                    rowBin[y] = YToBin(clip.Top + y);
                }
                int[] pixels = new int[clip.Width * clip.Height];
                for (int x = 0; x < clip.Width; x++)
                {
                    int chunk = XToChunk(clip.Left + x);
                    if (chunk >= chunks.Length)
                    {
                        continue;
                    }
                    byte[] data = chunks[chunk];
                    for (int y = 0; y < clip.Height; y++)
                    {
                        pixels[y * clip.Width + x] = argb[data[rowBin[y]]];
                    }
                }
                using (Bitmap bmp = new Bitmap(clip.Width, clip.Height, PixelFormat.Format32bppRgb))
                {
                    BitmapData bd = bmp.LockBits(new Rectangle(0, 0, clip.Width, clip.Height), ImageLockMode.WriteOnly, PixelFormat.Format32bppRgb);
                    for (int y = 0; y < clip.Height; y++)
                    {
                        Marshal.Copy(pixels, y * clip.Width, bd.Scan0 + y * bd.Stride, clip.Width);
                    }
                    bmp.UnlockBits(bd);
                    g.DrawImageUnscaled(bmp, clip.Left, clip.Top);
                }
            }

            this.PaintTags(g);

            int px = TimeToX(m_posMarkSecond);
            g.DrawLine(Pens.Red, px, 0, px, this.Height);
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            if ((e.Button == MouseButtons.Left) && (e.X < this.RecordRight) && (this.MouseDoubleClickEvent != null))
            {
                this.MouseDoubleClickEvent(this, XToChunk(e.X));
            }
        }

        private void RaiseMouseMove(MouseEventArgs e)
        {
            if (this.MouseMoveEvent != null)
            {
                this.MouseMoveEvent(this, XToChunk(e.X), YToBin(e.Y));
            }
        }

        private void RaiseMouseClick(MouseEventArgs e)
        {
            if (this.MouseClickEvent != null)
            {
                int chunk = XToChunk(e.X);
                this.MouseClickEvent(this, (chunk < ((m_chunks != null) ? m_chunks.Length : 0)) ? chunk : -1);
            }
        }
    }
}
