/*
 * Draws a vertical frequency scale for a spectrum of TotalBins bins, each HzPerBin wide. Bins map
 * linearly onto the top ScaleHeight pixels, with bin 0 at the bottom. There is a tick at every
 * whole kHz, labels at a step spaced at least 12 pixels apart, and a red arrow at CurrentBin. Each
 * setter invalidates the control, so the next paint uses the new value. OnPaint draws nothing
 * while TotalBins or HzPerBin is zero or below.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace FrequencyScaleView
{
    /// <summary>
    /// The frequency axis beside the spectrum view: TotalBins bins of HzPerBin each over the top
    /// ScaleHeight pixels, the highest frequency at the top, labelled in kHz. Labels are only
    /// drawn between TopMargin and BottomMargin pixels from the ends of the control.
    /// </summary>
    public class FreqScaleView : UserControl
    {
        /// <summary>
        /// Starts at 1 so BinToY has a nonzero divisor before TotalBins is set.
        /// </summary>
        private int m_totalBins = 1;
        private int m_currentBin = 0;
        private int m_scaleHeight = 512;
        /// <summary>
        /// Stays 0 until set, and OnPaint draws nothing while it is 0.
        /// </summary>
        private double m_hzPerBin = 0;

        public int TopMargin { get; set; }
        public int BottomMargin { get; set; }

        public FreqScaleView()
        {
            // Painting goes to an off-screen buffer first, so the frequent repaints that
            // CurrentBin triggers do not flicker.
            this.DoubleBuffered = true;
        }

        public int TotalBins
        {
            get { return m_totalBins; }
            set { m_totalBins = value; this.Invalidate(); }
        }

        public int CurrentBin
        {
            get { return m_currentBin; }
            set
            {
                // Invalidates only on a real change, so setting the same bin again does not
                // repaint.
                if (m_currentBin != value)
                {
                    m_currentBin = value;
                    this.Invalidate();
                }
            }
        }

        public int ScaleHeight
        {
            get { return m_scaleHeight; }
            set { m_scaleHeight = value; this.Invalidate(); }
        }

        public double HzPerBin
        {
            get { return m_hzPerBin; }
            set { m_hzPerBin = value; this.Invalidate(); }
        }

        /// <summary>
        /// Inverted linear map: bin 0 goes to y = ScaleHeight and bin TotalBins goes to y = 0. With
        /// ScaleHeight 512 and TotalBins 256, bin 64 gives 512 - 64*512/256 = 384. The cast
        /// truncates any fraction.
        /// </summary>
        private int BinToY(double bin)
        {
            return (int)(m_scaleHeight - bin * m_scaleHeight / m_totalBins);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if ((m_totalBins <= 0) || (m_hzPerBin <= 0))
            {
                return;
            }
            Graphics g = e.Graphics;
            // The frequency at the top of the scale: 512 bins of 43.07 Hz give about 22.05 kHz.
            double topKHz = m_totalBins * m_hzPerBin / 1000.0;
            // One label a kHz, or every 2, 5, 10 kHz when they would come closer than 12 pixels.
            int step = 1;
            // The gap between labels is s * ScaleHeight / topKHz pixels. With ScaleHeight 200 and
            // topKHz 22.05, s = 1 gives 9.07 pixels and s = 2 gives 18.1, so the step is 2.
            // Because step is assigned before the test, it ends at 10 when no step reaches 12
            // pixels.
            foreach (int s in new int[] { 1, 2, 5, 10 })
            {
                step = s;
                if (s * m_scaleHeight / topKHz >= 12)
                {
                    break;
                }
            }
            using (Font font = new Font(FontFamily.GenericSansSerif, 6.5f))
            using (Pen pen = new Pen(this.ForeColor))
            using (Brush brush = new SolidBrush(this.ForeColor))
            {
                g.DrawString("kHz", font, brush, 0, 0);
                for (int k = 0; k <= topKHz; k++)
                {
                    // k * 1000 / HzPerBin turns k kHz into a fractional bin for BinToY.
                    int y = BinToY(k * 1000.0 / m_hzPerBin);
                    // Labelled kHz marks get a 6-pixel tick and the others get a 3-pixel tick.
                    g.DrawLine(pen, this.Width - ((k % step == 0) ? 6 : 3), y, this.Width, y);
                    if ((k % step == 0) && (y >= this.TopMargin) && (y <= this.Height - this.BottomMargin))
                    {
                        g.DrawString(k.ToString(), font, brush, 0, y - font.Height / 2);
                    }
                }
                // Bin 0 counts as no current bin, so no arrow is drawn for it.
                if (m_currentBin > 0)
                {
                    int y = BinToY(m_currentBin);
                    g.FillPolygon(Brushes.Red, new Point[] { new Point(this.Width, y), new Point(this.Width - 6, y - 4), new Point(this.Width - 6, y + 4) });
                }
            }
        }
    }
}
