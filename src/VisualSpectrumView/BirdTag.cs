namespace VisualSpectrumView
{
    /// <summary>
    /// A tagged call: a species code over a time span and a frequency range.
    /// </summary>
    public class BirdTag
    {
        public string Code { get; set; }
        public double TimeSecond { get; set; }
        public double Duration { get; set; }
        public double FreqLow { get; set; }
        public double FreqHigh { get; set; }
    }

    public enum FFTColorScheme
    {
        Mono,
        Color
    }
}
