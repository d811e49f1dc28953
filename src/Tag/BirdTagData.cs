namespace Tag
{
    /// <summary>
    /// A tag as the reports read it back, with the clip file that a library export cut for it.
    /// </summary>
    public class BirdTagData : VisualSpectrumView.BirdTag
    {
        public string tagWavFileName;
    }

    /// <summary>
    /// A marked period of a record.
    /// </summary>
    public class PeriodSection
    {
        public double StartTimeSecond { get; set; }
        public double DurationSecond { get; set; }
    }
}
