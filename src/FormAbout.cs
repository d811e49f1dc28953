// SKELETON
using System.Windows.Forms;

namespace birdcall
{
    public class FormAbout : Form
    {
    }

    public class FormBirdDB : Form
    {
    }

    public class FormBugReport : Form
    {
        public FormBugReport(string report) { }
    }
}
