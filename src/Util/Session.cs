/*
 * Describes one session folder: its path, name, mode, location and comment. These are serialized
 * inside a workspace file, while Dirty and Node stay out of the XML. Each setter raises Dirty on a
 * real change, and Workspace clears it after saving or loading. GetRecords reads the folder afresh
 * on every call.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace Util
{
    /// <summary>
    /// One folder of .wav records in a workspace.
    /// </summary>
    public class Session
    {
        private string m_name = "";
        private string m_sessionPath = "";
        private SessionMode m_mode = SessionMode.eNormalMode;
        private string m_geoLocation = "";
        private string m_comment = "";

        public Session()
        {
        }

        /// <summary>
        /// The name defaults to the last path segment, so D:\survey\site1 gives site1. Fields are
        /// set directly here, so Dirty stays false.
        /// </summary>
        public Session(string sessionPath)
        {
            m_sessionPath = sessionPath;
            m_name = Path.GetFileName(sessionPath);
        }

        [XmlIgnore]
        public bool Dirty { get; set; }

        public string Name
        {
            get { return m_name; }
            // Null counts as "". Dirty rises only when the value differs, and |= keeps it set
            // until someone clears it.
            set { Dirty |= m_name != (value ?? ""); m_name = value ?? ""; }
        }

        public string SessionPath
        {
            get { return m_sessionPath; }
            set { Dirty |= m_sessionPath != (value ?? ""); m_sessionPath = value ?? ""; }
        }

        public SessionMode Mode
        {
            get { return m_mode; }
            set { Dirty |= m_mode != value; m_mode = value; }
        }

        public string GeoLocation
        {
            get { return m_geoLocation; }
            set { Dirty |= m_geoLocation != (value ?? ""); m_geoLocation = value ?? ""; }
        }

        public string Comment
        {
            get { return m_comment; }
            set { Dirty |= m_comment != (value ?? ""); m_comment = value ?? ""; }
        }

        /// <summary>
        /// Links the session to its tree node at run time only.
        /// </summary>
        [XmlIgnore]
        public TreeNode Node { get; set; }

        /// <summary>
        /// Full paths of the folder's .wav files, in name order.
        /// </summary>
        public string[] GetRecords()
        {
            // A missing folder gives an empty array instead of an exception.
            if (!Directory.Exists(m_sessionPath))
            {
                return new string[0];
            }
            // The .wav match ignores case, so .WAV files count. Sorting uses the file name alone,
            // ignoring case.
            return Directory.GetFiles(m_sessionPath)
                .Where(f => f.EndsWith(".wav", System.StringComparison.OrdinalIgnoreCase))
                .OrderBy(f => Path.GetFileName(f), System.StringComparer.OrdinalIgnoreCase)
                .ToArray();
        }
    }
}
