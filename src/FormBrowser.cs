// SKELETON: compiles only; the reports issue fills it.
using System.Windows.Forms;

namespace birdcall
{
    public class FormBrowser : Form
    {
        public FormBrowser(string bclFile) { }
    }
}
