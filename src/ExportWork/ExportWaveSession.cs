using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

namespace ExportWork
{
    /// <summary>
    /// What a synthetic wave holds in its INFO chunk: the records and tags its clips came from.
    /// </summary>
    public class ExportWaveSession
    {
        public string SessionPath;
        public List<ExportWaveRecord> Records = new List<ExportWaveRecord>();

        public string SerializeToString()
        {
            using (StringWriter sw = new StringWriter())
            {
                new XmlSerializer(typeof(ExportWaveSession)).Serialize(sw, this);
                return sw.ToString();
            }
        }

        /// <summary>
        /// The session in the text, or null for text that is not one; NUL padding at the end is
        /// allowed.
        /// </summary>
        public static ExportWaveSession LoadFromString(string text)
        {
            try
            {
                using (StringReader sr = new StringReader(text.TrimEnd('\0')))
                {
                    return (ExportWaveSession)new XmlSerializer(typeof(ExportWaveSession)).Deserialize(sr);
                }
            }
            catch
            {
                return null;
            }
        }
    }

    public class ExportWaveRecord
    {
        public string RecordWaveFileName;
        public string Operator;
        public string Reviewer;
        public int SampleRate;
        public List<ExportWaveBirdTag> Tags = new List<ExportWaveBirdTag>();
    }

    public class ExportWaveBirdTag
    {
        public string Code;
        public double FreqLow;
        public double FreqHigh;
        public double OriginTimeSecond;
        public int OffsetSamples;
        public int DurationSamples;
        public int TotalSamples;
        public int SilenceSamples;
    }
}
