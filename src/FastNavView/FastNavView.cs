/*
 * Draws a compressed picture of the whole record from the attached VisualSpectrumView's FFT
 * chunks, then overlays the tags, the visible range and the current chunk. SetData attaches the
 * view. The owner pushes CurrentChunk and SetDispWindow, and each of these only invalidates the
 * control. OnPaint rebuilds the cached bitmap only when something it depends on changed. A click
 * maps the x position back to a chunk index and raises ChunkClickedEvent. Until the view's
 * FftProcessor reports Processed, nothing is drawn and no click is raised.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using VisualSpectrumView;

namespace FastNavView
{
    /// <summary>
    /// An overview strip of the whole record above the spectrum view: each column the loudest
    /// level of the chunks it covers, the tags as marks, the visible part framed and the
    /// position as a line. A click gives the chunk under the mouse.
    /// </summary>
    public class FastNavView : UserControl
    {
        public delegate void ChunkClickedEventHandler(object sender, int currentChunkId);
        public event ChunkClickedEventHandler ChunkClickedEvent;

        private VisualSpectrumView.VisualSpectrumView m_view = null;
        private Bitmap m_overview = null;
        /// <summary>
        /// OnPaint compares this and m_overviewPalette with the view's current objects by
        /// reference, not by content.
        /// </summary>
        private byte[] m_overviewOf = null;
        private Color[] m_overviewPalette = null;
        private int m_currentChunk = 0;
        private bool m_configChanged = false;
        /// <summary>
        /// A count of zero means SetDispWindow has not been called yet; OnPaint then works the
        /// frame out from the view's scroll state.
        /// </summary>
        private int m_dispFirstChunk = 0;
        private int m_dispChunkCount = 0;

        public FastNavView()
        {
            this.DoubleBuffered = true;
            // ResizeRedraw repaints the whole control after a resize, and the size check in
            // OnPaint then rebuilds the bitmap at the new size.
            this.SetStyle(ControlStyles.ResizeRedraw, true);
        }

        public int CurrentChunk
        {
            get { return m_currentChunk; }
            set
            {
                // This only repaints and raises no event, so the owner can set it from a
                // ChunkClickedEvent handler without a loop.
                m_currentChunk = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Set when what the overview shows (tags, levels) changed: it is drawn again.
        /// </summary>
        public bool ConfigChanged
        {
            get { return m_configChanged; }
            set
            {
                m_configChanged = value;
                this.Invalidate();
            }
        }

        public void SetData(VisualSpectrumView.VisualSpectrumView view)
        {
            m_view = view;
            this.ConfigChanged = true;
        }

        public void SetDispWindow(int firstChunk, int chunkCount)
        {
            m_dispFirstChunk = firstChunk;
            m_dispChunkCount = chunkCount;
            this.Invalidate();
        }

        private int TotalChunks
        {
            get { return ((m_view != null) && m_view.FftProcessor.Processed) ? m_view.TotalChunks : 0; }
        }

        private void BuildOverview(int total)
        {
            int width = Math.Max(1, this.ClientSize.Width);
            int height = Math.Max(1, this.ClientSize.Height);
            int bins = m_view.GetWindow() / 2;
            Color[] palette = m_view.Palette;

            if (m_overview != null)
            {
                m_overview.Dispose();
            }
            m_overview = new Bitmap(width, height, PixelFormat.Format32bppRgb);
            byte[] column = new byte[height];
            for (int x = 0; x < width; x++)
            {
                // Column x covers chunks [c0, c1). With total 10000 and width 500, x = 3 gives c0
                // = 60 and c1 = 80. When total is smaller than width, c1 is raised to c0 + 1 so
                // every column reads a chunk. For example, total 100, width 400, x = 5 gives c0 =
                // 1 and c1 = max(2, 1) = 2.
                int c0 = (int)((long)x * total / width);
                int c1 = Math.Max(c0 + 1, (int)((long)(x + 1) * total / width));
                for (int y = 0; y < height; y++)
                {
                    // Each row keeps the smallest byte of every chunk and bin mapped to it. A row
                    // that no bin maps to, which happens when height exceeds bins, stays 255.
                    column[y] = 255;
                }
                for (int c = c0; (c < c1) && (c < total); c++)
                {
                    byte[] data = m_view.GetChunk(c);
                    for (int b = 0; b < bins; b++)
                    {
                        // Bin 0 lands on the bottom row. With 256 bins and height 100, bin 255
                        // maps to row 99 − 99 = 0, and several bins share each row.
                        int y = height - 1 - (int)((long)b * height / bins);
                        if (data[b] < column[y])
                        {
                            column[y] = data[b];
                        }
                    }
                }
                for (int y = 0; y < height; y++)
                {
                    // The palette is indexed by byte value, so it must have entries up to index
                    // 255. SetPixel is called once for every pixel of the bitmap.
                    m_overview.SetPixel(x, y, palette[column[y]]);
                }
            }
            // Remembered so that OnPaint can tell when the view hands out another chunk array or
            // palette.
            m_overviewOf = m_view.GetChunk(0);
            m_overviewPalette = palette;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            int total = this.TotalChunks;
            if (total <= 0)
            {
                return;
            }
            Graphics g = e.Graphics;
            int width = this.ClientSize.Width;
            int height = this.ClientSize.Height;

            // Drawn again for new settings, a new record or pass, new colours, or a new size.
            if ((m_overview == null) || (m_configChanged) || (m_overviewOf != m_view.GetChunk(0)) ||
                (m_overviewPalette != m_view.Palette) ||
                (m_overview.Width != width) || (m_overview.Height != height))
            {
                this.BuildOverview(total);
                // This writes the field rather than the ConfigChanged property, because the
                // property's setter would invalidate again and start another paint.
                m_configChanged = false;
            }
            g.DrawImageUnscaled(m_overview, 0, 0);

            // Pixels per chunk: 2000 chunks over 500 pixels gives 0.25.
            double scale = width / (double)total;
            double chunkSecond = m_view.GetWindow() / m_view.SampleRate;
            foreach (BirdTag tag in m_view.TagList)
            {
                // The tag time is turned into chunks by dividing by the chunk length in seconds,
                // then into pixels by scale. Marks are 5 px high along the bottom edge and at
                // least 2 px wide.
                int x = (int)(tag.TimeSecond / chunkSecond * scale);
                g.FillRectangle(Brushes.LimeGreen, x, height - 5, Math.Max(2, (int)(tag.Duration / chunkSecond * scale)), 5);
            }

            int first = m_dispFirstChunk;
            int count = m_dispChunkCount;
            if ((count <= 0) && (m_view.Parent != null))
            {
                // Before the first scroll the visible part is worked out from the view itself.
                first = m_view.ScrollOffset / m_view.PixelsPerChunk;
                count = m_view.Parent.ClientSize.Width / m_view.PixelsPerChunk;
            }
            using (Pen pen = new Pen(Color.Yellow, 2))
            {
                // The frame is at least 2 px wide, so a range narrower than one pixel stays
                // visible.
                g.DrawRectangle(pen, (int)(first * scale), 1, Math.Max(2, (int)(count * scale)), height - 2);
            }
            int cx = (int)(m_currentChunk * scale);
            g.DrawLine(Pens.Red, cx, 0, cx, height);
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            int total = this.TotalChunks;
            if ((total > 0) && (this.ChunkClickedEvent != null))
            {
                // With width 500 and total 2000, x = 499 gives chunk 1996. The clamp keeps clicks
                // at or beyond either edge inside 0 to total − 1.
                int chunk = (int)((long)e.X * total / Math.Max(1, this.ClientSize.Width));
                this.ChunkClickedEvent(this, Math.Max(0, Math.Min(total - 1, chunk)));
            }
        }
    }
}
