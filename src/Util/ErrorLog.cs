using System;
using System.IO;
using System.Text;

namespace Util
{
    /// <summary>
    /// Writes error reports into the error report folder of the application's settings.
    /// </summary>
    public class ErrorLog
    {
        /// <summary>
        /// Writes a .txt report of the exception and returns the report's path.
        /// </summary>
        public string LogError(Exception ex)
        {
            DateTime now = DateTime.Now;
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("Time: " + now.ToString("yyyy-MM-dd HH:mm:ss"));
            for (Exception e = ex; e != null; e = e.InnerException)
            {
                if (e != ex)
                {
                    sb.AppendLine("--- Inner exception ---");
                }
                sb.AppendLine("Message: " + e.Message);
                sb.AppendLine("Type: " + e.GetType().FullName);
                sb.AppendLine("Stack trace:");
                sb.AppendLine(e.StackTrace);
            }

            string file = Path.Combine(BirdcallConfig.AppConfig.DefaultErrorReportPath(),
                "error_" + now.ToString("yyyyMMdd_HHmmss_fff") + ".txt");
            File.WriteAllText(file, sb.ToString());
            return file;
        }
    }
}
