using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace ExportWork
{
    /// <summary>
    /// What the call library page is made from: the session, its species list and its records.
    /// </summary>
    public class ExportSessionInfo
    {
        public BirdDatabase.BirdDb Species;
        public Util.Session Session;
        public List<ExportRecordInfo> Records;
    }

    public class ExportRecordInfo
    {
        public Util.RecordSetting Setting;
        public string RecordFileName;
        public Collection<Tag.BirdTagData> Tags;
    }
}
