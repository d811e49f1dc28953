// SKELETON: compiles only; the main-window issue fills it.
using System.Windows.Forms;

namespace birdcall
{
    public class FormMDIMain : Form
    {
        public BirdDatabase.BirdDb Species { get; set; }
        public string StartWorkspaceFile { get; set; }
        public void ShowWorkspace(bool show) { }
    }
}
