using System;
using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;
using NAudio.Wave;

namespace Util
{
    public static class MiscHelper
    {
        /// <summary>
        /// Reads a record's start from a yyyyMMdd_HHmmss part of its name, as field recorders write
        /// it (SM2_20120521_053000.wav). secondsOfDay is the time since that day's midnight.
        /// </summary>
        public static bool ExtractStartTimeFromFileName(string fileName, out double secondsOfDay, out DateTime date)
        {
            secondsOfDay = 0.0;
            date = DateTime.MinValue;
            foreach (Match m in Regex.Matches(Path.GetFileName(fileName ?? ""), @"(\d{8})_(\d{6})"))
            {
                DateTime start;
                if (DateTime.TryParseExact(m.Groups[1].Value + m.Groups[2].Value, "yyyyMMddHHmmss",
                        CultureInfo.InvariantCulture, DateTimeStyles.None, out start))
                {
                    date = start.Date;
                    secondsOfDay = start.TimeOfDay.TotalSeconds;
                    return true;
                }
            }
            return false;
        }

        public static bool IsWaveFileValid(string fileName)
        {
            try
            {
                using (new WaveFileReader(fileName))
                {
                    return true;
                }
            }
            catch
            {
                return false;
            }
        }
    }
}
