using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using BirdcallConfig;

namespace Cache
{
    /// <summary>
    /// The FFT chunks of records, kept as files in AppConfig.GlobalCachePath. A cache file is found
    /// again for the same record path, size, write time and FFT window; a record that changed gets
    /// a new file and the old one ages out.
    /// </summary>
    public class FftCache
    {
        private const string CACHE_EXT = ".fft";

        private static string CacheFileName(string waveFile, int window)
        {
            FileInfo fi = new FileInfo(waveFile);
            string key = string.Format("{0}|{1}|{2}|{3}", fi.FullName, fi.Length, fi.LastWriteTimeUtc.Ticks, window);
            using (MD5 md5 = MD5.Create())
            {
                byte[] hash = md5.ComputeHash(Encoding.UTF8.GetBytes(key));
                string name = BitConverter.ToString(hash).Replace("-", "");
                return Path.Combine(AppConfig.Instance.GlobalCachePath, name + CACHE_EXT);
            }
        }

        /// <summary>
        /// The cached chunks of a record for a window, or null when there are none.
        /// </summary>
        public static byte[][] Load(string waveFile, int window)
        {
            try
            {
                string file = CacheFileName(waveFile, window);
                if (File.Exists(file) == false)
                {
                    return null;
                }
                using (BinaryReader br = new BinaryReader(File.OpenRead(file)))
                {
                    int bins = br.ReadInt32();
                    int count = br.ReadInt32();
                    if (bins != window / 2)
                    {
                        return null;
                    }
                    byte[][] chunks = new byte[count][];
                    for (int i = 0; i < count; i++)
                    {
                        chunks[i] = br.ReadBytes(bins);
                        if (chunks[i].Length != bins)
                        {
                            return null;
                        }
                    }
                    return chunks;
                }
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Stores the chunks; written under a temporary name first so that a reader never sees
        /// half a file.
        /// </summary>
        public static void Save(string waveFile, int window, byte[][] chunks)
        {
            string tmp = null;
            try
            {
                string file = CacheFileName(waveFile, window);
                Directory.CreateDirectory(Path.GetDirectoryName(file));
                tmp = file + "." + Guid.NewGuid().ToString("N") + ".tmp";
                using (BinaryWriter bw = new BinaryWriter(File.Create(tmp)))
                {
                    bw.Write(window / 2);
                    bw.Write(chunks.Length);
                    foreach (byte[] chunk in chunks)
                    {
                        bw.Write(chunk);
                    }
                }
                if (File.Exists(file))
                {
                    File.Delete(file);
                }
                File.Move(tmp, file);
                tmp = null;
            }
            catch
            {
                // a cache that cannot be written only costs time
            }
            finally
            {
                if (tmp != null && File.Exists(tmp))
                {
                    File.Delete(tmp);
                }
            }
        }

        /// <summary>
        /// Makes the cache folder and deletes its oldest cache files while the folder holds more
        /// than GlobalCacheSizeMb.
        /// </summary>
        public static void CheckCacheFolder()
        {
            try
            {
                AppConfig config = AppConfig.Instance;
                DirectoryInfo dir = Directory.CreateDirectory(config.GlobalCachePath);
                FileInfo[] files = dir.GetFiles("*" + CACHE_EXT).OrderBy(f => f.LastWriteTimeUtc).ToArray();
                long total = files.Sum(f => f.Length);
                long limit = (long)config.GlobalCacheSizeMb * 1024 * 1024;
                foreach (FileInfo f in files)
                {
                    if (total <= limit)
                    {
                        break;
                    }
                    total -= f.Length;
                    f.Delete();
                }
            }
            catch
            {
            }
        }
    }
}
