// SKELETON: compiles only; the spectrum issue fills it.
using System.Windows.Forms;

namespace FrequencyScaleView
{
    public class FreqScaleView : UserControl
    {
        public int TotalBins { get; set; }
        public int CurrentBin { get; set; }
        public int ScaleHeight { get; set; }
        public int TopMargin { get; set; }
        public int BottomMargin { get; set; }
        public double HzPerBin { get; set; }
    }
}
