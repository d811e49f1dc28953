/*
 * Keeps the program-wide settings as one lazily loaded object that other code reads through
 * Instance. Load fills it from config.xml with XmlSerializer and falls back to a fresh default
 * object on any failure. Save writes the same object back and reports success as a bool. Each path
 * helper creates its folder under ApplicationData\birdcall before returning it.
 */
using System;
using System.IO;
using System.Xml.Serialization;

namespace BirdcallConfig
{
    /// <summary>
    /// How the spectrum window fills a record's operator or reviewer from the user name.
    /// </summary>
    public enum UserNameOptionE
    {
        NoIdentity = 0,
        OnlyIfNull = 1,
        ForceOverwrite = 2
    }

    /// <summary>
    /// The application's settings, kept as XML in the program's folder under the user's
    /// application data.
    /// </summary>
    public class AppConfig
    {
        /// <summary>
        /// Set on the first read of Instance and kept for the whole process; being static, it is
        /// not written by XmlSerializer.
        /// </summary>
        private static AppConfig s_instance;

        public string UserName = Environment.UserName;
        public UserNameOptionE OperatorOption = UserNameOptionE.OnlyIfNull;
        public UserNameOptionE ReviewerOption = UserNameOptionE.NoIdentity;
        public string LastWorkspacePath = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
        public string CurrentCSV = "birds.csv";
        /// <summary>
        /// Runs on every construction, including the one XmlSerializer makes before reading the
        /// file, so the default cache folder is created even when a saved path replaces it.
        /// </summary>
        public string GlobalCachePath = DefaultCachePath();
        /// <summary>
        /// FftCache.CheckCacheFolder multiplies this by 1024 × 1024, so 1000 allows 1,048,576,000
        /// bytes of cache files.
        /// </summary>
        public int GlobalCacheSizeMb = 1000;

        public static AppConfig Instance
        {
            get
            {
                if (s_instance == null)
                {
                    s_instance = Load();
                }
                return s_instance;
            }
        }

        private static string AppDataPath(string sub)
        {
            string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "birdcall", sub);
            Directory.CreateDirectory(path);
            return path;
        }

        private static string ConfigFileName()
        {
            // An empty sub makes AppDataPath return the birdcall folder itself, so config.xml sits
            // directly in it.
            return Path.Combine(AppDataPath(""), "config.xml");
        }

        public static string DefaultCachePath()
        {
            return AppDataPath("cache");
        }

        public static string DefaultErrorReportPath()
        {
            return AppDataPath("errors");
        }

        /// <summary>
        /// Reads the saved settings, or gives the defaults when none were saved.
        /// </summary>
        public static AppConfig Load()
        {
            try
            {
                using (StreamReader sr = new StreamReader(ConfigFileName()))
                {
                    // The serializer builds the object first, so any element missing from the XML
                    // keeps its field-initializer default.
                    return (AppConfig)new XmlSerializer(typeof(AppConfig)).Deserialize(sr);
                }
            }
            catch
            {
                // A missing file and malformed XML both end here; the defaults are not written to
                // disk until Save is called.
                return new AppConfig();
            }
        }

        public bool Save()
        {
            try
            {
                using (StreamWriter sw = new StreamWriter(ConfigFileName()))
                {
                    new XmlSerializer(typeof(AppConfig)).Serialize(sw, this);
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
