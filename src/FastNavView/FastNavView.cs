// SKELETON: compiles only; the spectrum issue fills it.
using System.Windows.Forms;

namespace FastNavView
{
    public class FastNavView : UserControl
    {
        public delegate void ChunkClickedEventHandler(object sender, int currentChunkId);
        public event ChunkClickedEventHandler ChunkClickedEvent;
        public int CurrentChunk { get; set; }
        public bool ConfigChanged { get; set; }
        public void SetData(VisualSpectrumView.VisualSpectrumView view) { }
        public void SetDispWindow(int firstChunk, int chunkCount) { }
    }
}
