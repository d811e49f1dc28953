using System.Drawing;
using System.Windows.Forms;

namespace WPanel
{
    /// <summary>
    /// A panel that scrolls sideways with the mouse wheel; the spectrum view inside it is wide
    /// and only as high as the panel.
    /// </summary>
    public class WPanelControl : Panel
    {
        private const int WHEEL_STEP_PIXELS = 120;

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
