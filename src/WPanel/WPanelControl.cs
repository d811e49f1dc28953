using System;
using System.Drawing;
using System.Windows.Forms;

namespace WPanel
{
    /// <summary>
    /// A panel that scrolls sideways over content as wide as ContentWidth, which may be far wider
    /// than any window: its children keep the panel's width and draw the part of the content at
    /// the horizontal offset, and its own scroll bar lies below them. AutoScrollPosition keeps the
    /// usual meaning: X reads back zero or negative and is set with a positive offset, clamped to
    /// the content. The mouse wheel scrolls sideways too.
    /// </summary>
    public class WPanelControl : Panel
    {
        private const int WHEEL_STEP_PIXELS = 120;

        private readonly HScrollBar m_hScrollBar = new HScrollBar();
        private int m_contentWidth = 0;

        public WPanelControl()
        {
            m_hScrollBar.SmallChange = 20;
            m_hScrollBar.Scroll += (s, e) =>
            {
                this.InvalidateContent();
                this.OnScroll(new ScrollEventArgs(e.Type, e.OldValue, e.NewValue, ScrollOrientation.HorizontalScroll));
            };
            this.Controls.Add(m_hScrollBar);
        }

        /// <summary>
        /// The width of the whole content in pixels.
        /// </summary>
        public int ContentWidth
        {
            get { return m_contentWidth; }
            set
            {
                m_contentWidth = Math.Max(0, value);
                m_hScrollBar.Maximum = Math.Max(0, m_contentWidth - 1);
                this.PerformLayout();
                this.InvalidateContent();
            }
        }

        public new Point AutoScrollPosition
        {
            get { return new Point(-m_hScrollBar.Value, base.AutoScrollPosition.Y); }
            set
            {
                base.AutoScrollPosition = new Point(0, value.Y);
                int x = Math.Max(0, Math.Min(this.MaxOffset, value.X));
                if (x != m_hScrollBar.Value)
                {
                    m_hScrollBar.Value = x;
                    this.InvalidateContent();
                }
            }
        }

        private int MaxOffset
        {
            get { return Math.Max(0, m_contentWidth - Math.Max(1, this.ClientSize.Width)); }
        }

        private void InvalidateContent()
        {
            foreach (Control c in this.Controls)
            {
                if (c != m_hScrollBar)
                {
                    c.Invalidate();
                }
            }
        }

        /// <summary>
        /// The children take the panel's width and the scroll bar goes below them; its range
        /// follows the content and the visible width.
        /// </summary>
        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            int width = this.ClientSize.Width;
            int bottom = 0;
            foreach (Control c in this.Controls)
            {
                if (c != m_hScrollBar)
                {
                    if (c.Width != width)
                    {
                        c.Width = width;
                    }
                    bottom = Math.Max(bottom, c.Bottom);
                }
            }
            m_hScrollBar.SetBounds(0, bottom, width, m_hScrollBar.Height);

            int max = this.MaxOffset;
            m_hScrollBar.LargeChange = Math.Max(1, width);
            m_hScrollBar.Enabled = (max > 0);
            if (m_hScrollBar.Value > max)
            {
                m_hScrollBar.Value = max;
                this.InvalidateContent();
            }
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            Point p = this.AutoScrollPosition;
            // AutoScrollPosition reads back negative and is set positive; a wheel turned away from
            // the user (positive delta) moves towards the start.
            p.X = -p.X - e.Delta / 120 * WHEEL_STEP_PIXELS;
            p.Y = -p.Y;
            this.AutoScrollPosition = p;

            // The MouseWheel event is raised without the base scrolling, which would move the
            // panel a second time.
            if (e is HandledMouseEventArgs)
            {
                ((HandledMouseEventArgs)e).Handled = true;
            }
            base.OnMouseWheel(new HandledMouseEventArgs(e.Button, e.Clicks, e.X, e.Y, 0, true));
        }
    }
}
