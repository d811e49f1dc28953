// SKELETON: compiles only; the spectrum issue fills it.
using System.Windows.Forms;

namespace WPanel
{
    public class WPanelControl : Panel
    {
    }
}
