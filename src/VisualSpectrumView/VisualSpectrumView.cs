// SKELETON: compiles only; the spectrum issue fills it.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Forms;
using BirdDatabase;
using ExportWork;
using Tag;

namespace VisualSpectrumView
{
    public class FftProcessor
    {
        public bool Processed { get; set; }
    }

    public class VisualSpectrumView : UserControl
    {
        public delegate void MouseMoveEventHandler(object sender, int currentChunkId, int currentBinId);
        public delegate void AnalyseInitEventHandler(object sender, int totalChunks);
        public delegate void AnalyseEventHandler(object sender, int currentChunkId);
        public delegate void MouseClickEventHandler(object sender, int currentChunkId);
        public delegate void MouseDoubleClickEventHandler(object sender, int currentChunkId);
        public delegate void CurrentPosChangedEventHandler(object sender, int currentChunkId);
        public delegate void TagChangedEventHandler(object sender, bool dirty);
        public delegate void PeriodSectionChangedEventHandler(object sender, bool dirty);
        public delegate void TagPlayEventHandler(object sender, double start, double duration);

        public event MouseMoveEventHandler MouseMoveEvent;
        public event AnalyseInitEventHandler AnalyseInitEvent;
        public event AnalyseEventHandler AnalyseEvent;
        public event MouseClickEventHandler MouseClickEvent;
        public event MouseDoubleClickEventHandler MouseDoubleClickEvent;
        public event CurrentPosChangedEventHandler CurrentPosChangedEvent;
        public event TagChangedEventHandler TagChangedEvent;
        public event PeriodSectionChangedEventHandler PeriodSectionChangedEvent;
        public event TagPlayEventHandler TagPlayEvent;

        public FftProcessor FftProcessor { get; } = new FftProcessor();
        public BirdDb Species { get; set; }
        public string WaveFile { get; set; }
        public bool WaveLibMode { get; set; }
        public bool TagLocked { get; set; }
        public int StartChunkId { get; set; }
        public int PixelsPerChunk { get; set; } = 1;
        public double PosMarkSecond { get; set; }
        public FFTColorScheme FFTColor { get; set; }
        public double SampleRate { get; set; } = 44100;
        public double ChunksPerSecond { get { return SampleRate / GetWindow(); } }
        public bool Inited { get; set; }
        public bool IsBusy { get; set; }
        public byte MinDb { get; set; }
        public byte MaxDb { get; set; }
        public byte DispMinDb { get; set; }
        public byte DispMaxDb { get; set; }
        public LinkedList<BirdTag> TagList { get; } = new LinkedList<BirdTag>();

        private int m_window = 1024;
        public void SetWindow(int window) { m_window = window; }
        public int GetWindow() { return m_window; }
        public double FreqHzPerBin() { return SampleRate / m_window; }
        public TimeSpan ChunkIdToTime(int id) { return TimeSpan.FromSeconds(id * (double)m_window / SampleRate); }
        public byte[] GetChunk(int id) { return null; }
        public TimeSpan GetRecordStartTimeOfTheDay() { return TimeSpan.Zero; }
        public void ChangeDispDbRange(byte min, byte max) { DispMinDb = min; DispMaxDb = max; }
        public void ProcessWithThread() { }
        public void StartPreProcess(string file) { }
        public void UiThread(Action action) { action(); }
        public void TagStopPlayAllTags() { }
        public bool SaveData(string folder, string waveFile) { return false; }
        public bool LoadData(string folder, string waveFile) { return false; }
        public bool LoadWaveLibSessionData(ExportWaveSession session, string waveFile) { return false; }
        public static List<BirdTag> TagBirdtagLoadFromXml(string file) { return null; }
        public static Collection<BirdTagData> ToTagDataCol(List<BirdTag> tags) { return null; }
        public static Collection<PeriodSection> PeriodSectionLoadFromXml(string file) { return null; }
    }
}
