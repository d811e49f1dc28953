namespace Util
{
    /// <summary>
    /// Names shared by every part that reads or writes a record's own files.
    /// </summary>
    public static class AppParam
    {
        /// <summary>
        /// Folder inside a session folder that holds the records' settings, tags and sections.
        /// </summary>
        public const string SESSION_DIR = "_birdcall";
        public const string BIRDTAG_EXT = ".birdtag.xml";
        public const string PERIOD_EXT = ".period.xml";
        public const string SETTING_EXT = ".setting.xml";
    }
}
