// REPLACEMENT for NAudio's WaveFileWriter with InfoData, which no served NAudio has. Writes a
// RIFF/WAVE file in the given format; InfoData, when set, goes after the data as a top-level
// chunk with id "INFO" holding the text as ASCII. Close or Dispose finishes the header.
using System;
using System.IO;

namespace NAudio.Wave
{
    /// <summary>
    /// Writes the RIFF header with both sizes zero and keeps the position of the data size. On the
    /// first Close or Dispose it pads odd-length data, appends any INFO chunk, and then patches the
    /// RIFF size (file length minus 8) and the data size; later calls do nothing. Non-PCM formats
    /// get no fact chunk, unlike NAudio's writer.
    /// </summary>
    public class WaveFileWriter : IDisposable
    {
        private readonly WaveFormat m_format;
        private FileStream m_stream;
        private BinaryWriter m_writer;
        private long m_dataSizePos;
        private long m_dataLength;

        public string InfoData { get; set; }

        public WaveFormat WaveFormat
        {
            get { return m_format; }
        }

        public WaveFileWriter(string filename, WaveFormat format)
        {
            m_format = format;
            m_stream = new FileStream(filename, FileMode.Create, FileAccess.Write, FileShare.Read);
            m_writer = new BinaryWriter(m_stream, System.Text.Encoding.ASCII);
            m_writer.Write(System.Text.Encoding.ASCII.GetBytes("RIFF"));
            m_writer.Write(0);
            m_writer.Write(System.Text.Encoding.ASCII.GetBytes("WAVEfmt "));
            format.Serialize(m_writer);
            m_writer.Write(System.Text.Encoding.ASCII.GetBytes("data"));
            m_dataSizePos = m_stream.Position;
            m_writer.Write(0);
        }

        /// <summary>
        /// Writes one sample (-1.0 to 1.0) converted to the file's format.
        /// </summary>
        public void WriteSample(float sample)
        {
            double s = Math.Max(-1.0, Math.Min(1.0, sample));
            if (m_format.Encoding == WaveFormatEncoding.IeeeFloat)
            {
                m_writer.Write(sample);
                m_dataLength += 4;
                return;
            }
            switch (m_format.BitsPerSample)
            {
                case 8:
                    m_writer.Write((byte)Math.Round(s * 127.0 + 128.0));
                    m_dataLength += 1;
                    break;
                case 16:
                    m_writer.Write((short)Math.Round(s * short.MaxValue));
                    m_dataLength += 2;
                    break;
                case 24:
                    int v = (int)Math.Round(s * 8388607.0);
                    m_writer.Write((byte)v);
                    m_writer.Write((byte)(v >> 8));
                    m_writer.Write((byte)(v >> 16));
                    m_dataLength += 3;
                    break;
                case 32:
                    m_writer.Write((int)Math.Round(s * int.MaxValue));
                    m_dataLength += 4;
                    break;
                default:
                    throw new InvalidOperationException("Only 8, 16, 24 or 32 bit PCM or IEEE float can be written");
            }
        }

        public void Close()
        {
            Dispose();
        }

        public void Dispose()
        {
            if (m_stream == null)
            {
                return;
            }
            if ((m_dataLength & 1) == 1)
            {
                m_writer.Write((byte)0);
            }
            if (!string.IsNullOrEmpty(InfoData))
            {
                byte[] info = System.Text.Encoding.ASCII.GetBytes(InfoData);
                m_writer.Write(System.Text.Encoding.ASCII.GetBytes("INFO"));
                m_writer.Write(info.Length);
                m_writer.Write(info);
                if ((info.Length & 1) == 1)
                {
                    m_writer.Write((byte)0);
                }
            }
            m_writer.Flush();
            m_stream.Position = 4;
            m_writer.Write((int)(m_stream.Length - 8));
            m_stream.Position = m_dataSizePos;
            m_writer.Write((int)m_dataLength);
            m_writer.Close();
            m_stream = null;
        }
    }
}
