// SKELETON: compiles only; the workspace issue fills it.
using System.Windows.Forms;

namespace birdcall
{
    public class FormEditSession : Form
    {
        public FormEditSession(Util.Session s) { }
    }
}
