/*
 * Holds one record's spectrum view state plus operator, reviewer and work status, stored as XML at
 * <record folder>/_birdcall/<record name>.setting.xml. LoadForRecord returns defaults whenever
 * reading fails, so callers always get an object. SaveForRecord creates the folder first and
 * reports any failure as false instead of throwing.
 */
using System.IO;
using System.Xml.Serialization;

namespace Util
{
    /// <summary>
    /// The per-record state of the spectrum window, kept as XML in the record's session folder.
    /// </summary>
    public class RecordSetting
    {
        /// <summary>
        /// Empty by default, and the setters turn null into "", so Operator and Reviewer are never
        /// null.
        /// </summary>
        private string m_operator = "";
        private string m_reviewer = "";

        public string Operator
        {
            get { return m_operator; }
            set { m_operator = value ?? ""; }
        }

        public string Reviewer
        {
            get { return m_reviewer; }
            set { m_reviewer = value ?? ""; }
        }

        /// <summary>
        /// Kept as its number: the status has several names for one value.
        /// </summary>
        [XmlIgnore]
        public RecordWorkStatus WorkStatus { get; set; }

        /// <summary>
        /// WorkStatus is saved under its own element name as a plain number: Started and
        /// eRecordEdited both write 2, and reading 2 back gives that one value.
        /// </summary>
        [XmlElement("WorkStatus")]
        public int WorkStatusValue
        {
            get { return (int)WorkStatus; }
            set { WorkStatus = (RecordWorkStatus)value; }
        }

        public int FftWindow = 1024;
        public int PixelsPerChunk = 1;
        public double PosMarkSecond = 0.0;
        public double CurrentViewStartSecond = 0.0;
        public bool ManualImageAdj = false;
        public int DispMaxDb = 255;
        public int DispMinDb = 0;

        /// <summary>
        /// Not saved; LoadForRecord sets it from the path for both loaded and default settings.
        /// </summary>
        [XmlIgnore]
        public string RecordFileNameOnly;

        public static string SettingFileName(string recordFileName)
        {
            // For C:\rec\S1\a.wav this gives C:\rec\S1\_birdcall\a.setting.xml.
            return Path.Combine(Path.GetDirectoryName(recordFileName), AppParam.SESSION_DIR,
                Path.GetFileNameWithoutExtension(recordFileName) + AppParam.SETTING_EXT);
        }

        /// <summary>
        /// The saved setting of a record, or the defaults when nothing was saved.
        /// </summary>
        public static RecordSetting LoadForRecord(string recordFileName)
        {
            RecordSetting setting = null;
            try
            {
                using (StreamReader sr = new StreamReader(SettingFileName(recordFileName)))
                {
                    setting = (RecordSetting)new XmlSerializer(typeof(RecordSetting)).Deserialize(sr);
                }
            }
            catch
            {
                // A missing file and malformed XML both end here and give the default values.
                setting = new RecordSetting();
            }
            setting.RecordFileNameOnly = Path.GetFileName(recordFileName);
            return setting;
        }

        public bool SaveForRecord(string recordFileName)
        {
            if (recordFileName == null)
            {
                return false;
            }
            try
            {
                string file = SettingFileName(recordFileName);
                // Creates the _birdcall folder if needed, and does nothing when it already exists.
                Directory.CreateDirectory(Path.GetDirectoryName(file));
                using (StreamWriter sw = new StreamWriter(file))
                {
                    new XmlSerializer(typeof(RecordSetting)).Serialize(sw, this);
                }
                return true;
            }
            catch
            {
                return false;
            }
        }
    }
}
