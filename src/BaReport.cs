/*
 * Builds CSV reports, an HTML export library and a merged tag-sound wave file from bird-call
 * recordings. Each record's tags are read from an XML file in a session folder beside it, and its
 * settings come through RecordSetting. The public Build*Report methods propose a free file name,
 * confirm it in a FormSaveReport dialog, and pass a CSV string from a Gen*CSV method to SaveFile.
 * Those generators share the Snippet* helpers for their header lines, and species names come from
 * the BirdDb given to the constructor. ExportSessionLib cuts each tag into its own wave clip and
 * then runs a Ruby script through IronRuby to write HTML. ExportSessionWaveFile joins matching
 * tags, resampled to 32000 Hz mono, into one wave file.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Util;
using BirdDatabase;
using System.IO;
using VisualSpectrumView;
using NAudio.Wave;
using ExportWork;
using Microsoft.Scripting.Hosting;
using IronRuby;
using Tag;
using System.Collections.ObjectModel;

namespace birdcall
{
    /// <summary>
    /// Holds no state besides the species database, so one instance can serve any number of
    /// reports; each report is rebuilt from the files on disk at the time of the call.
    /// </summary>
    class BaReport
    {
        /// <summary>
        /// Species lookup by tag code; the report methods turn a code they can't find into an
        /// Unknown label instead of stopping.
        /// </summary>
        BirdDb m_species;
        /// <summary>
        /// Length in seconds of each night-mode tier-1 session; the night report cuts the record
        /// into back-to-back windows of this size starting at time zero.
        /// </summary>
        const int TIER1_NIGHT_MODE_SESSION_SECONDS = 300;

        /// <summary>
        /// Only stores the database; nothing is read from disk until a report method runs.
        /// </summary>
        public BaReport(BirdDb species)
        {
            m_species = species;
        }

        // NOTE:
        // Time format used in Bird Tag report
        // CODE, BIRD, OFFSET TIME, DURATION
        //
        // HH:MM:SS.f
        //
        private string BuildRecordReportFullSaveFileName(Session s, RecordNodeInfo r, string type, string suffix)
        {
            // Builds the proposed name from the record path with its extension kept, then the
            // report type, mode, status and suffix: for rec.wav in a day session that is not done,
            // with type .summary and suffix .csv, the name is rec.wav.summary.day.temp.csv.
            string modeExt = "";
            switch (s.Mode)
            {
                case SessionMode.eDayMode:
                    modeExt = ".day";
                    break;
                case SessionMode.eNightMode:
                    modeExt = ".night";
                    break;
                default:
                    modeExt = "";
                    break;
            }
            // The record's work status picks the status part: .final once it is marked done and
            // .temp otherwise, so names tell finished records from those still in progress.
            RecordSetting setting = RecordSetting.LoadForRecord(r.full_path);
            string recordStatus = "";
            if (setting.WorkStatus == RecordWorkStatus.eDone)
            {
                recordStatus = ".final";
            }
            else
            {
                recordStatus = ".temp";
            }
            // Counts up from .001 until the name is free: if rec.wav.summary.day.temp.csv and its
            // .001 form both exist, the result ends in .002.csv. Nothing is written here; the name
            // is only the default offered by the save dialog.
            int same_name_num = 0;
            string no_str = "";
            while (File.Exists(r.full_path + type + modeExt + recordStatus + no_str + suffix))
            {
                same_name_num++;
                no_str = string.Format(".{0:000}", same_name_num);
            }
            return r.full_path + type + modeExt + recordStatus + no_str + suffix;
        }

        private Collection<BirdTagData> BirdtagsLoad(string recordFileName)
        {
            // Tags are kept in a folder named by AppParam.SESSION_DIR beside the record, in a file
            // named after the record without its extension plus AppParam.BIRDTAG_EXT.
            string sessionDir = Path.Combine(Path.GetDirectoryName(recordFileName), AppParam.SESSION_DIR);
            Collection<BirdTagData> loadedTags = new Collection<BirdTagData>();

            if (Directory.Exists(sessionDir))
            {
                string tagFileNameWithoutExt = Path.GetFileNameWithoutExtension(recordFileName);
                tagFileNameWithoutExt += AppParam.BIRDTAG_EXT;
                Collection<BirdTagData> tags = VisualSpectrumView.VisualSpectrumView.ToTagDataCol(
                    VisualSpectrumView.VisualSpectrumView.TagBirdtagLoadFromXml(Path.Combine(sessionDir, tagFileNameWithoutExt)));
                // A missing session folder and a null result from the loader both give an empty
                // collection, so callers can loop over the result without a null check.
                if (tags != null)
                {
                    loadedTags = tags;
                }
            }
            return loadedTags;
        }

        private Collection<PeriodSection> PeriodSessionLoad(string recordFileName)
        {
            // Uses the same folder and naming scheme as BirdtagsLoad, but with
            // AppParam.PERIOD_EXT; these period sections are the sessions of the day-mode tier-1
            // report.
            string sessionDir = Path.Combine(Path.GetDirectoryName(recordFileName), AppParam.SESSION_DIR);
            Collection<PeriodSection> loadedRecordSection = new Collection<PeriodSection>();

            if (Directory.Exists(sessionDir))
            {
                string periodFileNameWithoutExt = Path.GetFileNameWithoutExtension(recordFileName);
                periodFileNameWithoutExt += AppParam.PERIOD_EXT;
                Collection<PeriodSection> getPeriodSection =
                    VisualSpectrumView.VisualSpectrumView.PeriodSectionLoadFromXml(Path.Combine(sessionDir, periodFileNameWithoutExt));
                // A null result becomes an empty collection, and the day-mode report then lists no
                // sessions.
                if (getPeriodSection != null)
                {
                    loadedRecordSection = getPeriodSection;
                }
            }
            return loadedRecordSection;
        }

        private Dictionary<string, int> BirdtagsLoadSummaryDictionary(string recordFileName)
        {
            // Maps each tag code to the number of tags that carry it: tags ROBI, ROBI, WREN give
            // ROBI→2 and WREN→1.
            Dictionary<string, int> code_sum = new Dictionary<string, int>();
            Collection<BirdTagData> loadedTags = BirdtagsLoad(recordFileName);

            foreach (BirdTagData tag in loadedTags)
            {
                // Tags with a null or empty code are left out of every count.
                if (tag.Code != null && tag.Code.Length > 0)
                {
                    if (!code_sum.ContainsKey(tag.Code))
                    {
                        code_sum.Add(tag.Code, 1);
                    }
                    else
                    {
                        code_sum[tag.Code] += 1;
                    }
                }
            }

            return code_sum;

        }

        /// <summary>
        /// Chooses which outcomes of SaveFile show a message box: none, failures only, successes
        /// only, or both.
        /// </summary>
        private enum SaveReportMsgOption
        {
            eNotShowMsg,
            eShowMsgOnErrorOnly,
            eShowMsgOnSuccOnly,
            eShowMsg,
        };
        
        /// <summary>
        /// Writes the text to the file, replacing any earlier content, and returns whether the
        /// write went through. Any exception is swallowed and shows up only in the return value and
        /// the optional message.
        /// </summary>
        private bool SaveFile(string txt, string fileName, SaveReportMsgOption opt = SaveReportMsgOption.eShowMsgOnErrorOnly)
        {
            StreamWriter sw = null;
            bool retVal = false;

            try
            {
                sw = new StreamWriter(fileName);
                if (sw != null)
                {
                    sw.Write(txt);
                    retVal = true;
                }

            }
            catch
            {
                // A failure while opening or writing leaves retVal false, and the exception text
                // is dropped.
                ;
            }
            finally
            {
                // Closing flushes the writer's buffered text to disk, so the file is complete only
                // after this step.
                if (sw != null)
                {
                    sw.Close();
                }
                
            }
            // By default only failures bring up a message box, and every caller in this class uses
            // the default.
            if (retVal)
            {
                if ((opt == SaveReportMsgOption.eShowMsgOnSuccOnly) || (opt == SaveReportMsgOption.eShowMsg))
                {
                    System.Windows.Forms.MessageBox.Show("Saved to file " + fileName);
                }
            }
            else
            {
                if ((opt == SaveReportMsgOption.eShowMsgOnErrorOnly) || (opt == SaveReportMsgOption.eShowMsg))
                {
                    System.Windows.Forms.MessageBox.Show("Can't save to file " + fileName, "ERROR", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                }
            }

            return retVal;
        }

        /// <summary>
        /// Gives per-species tag counts for one record, after the species-list line and the record
        /// header lines.
        /// </summary>
        public string GenBirdtagsSummaryCSV(string recordFileName)
        {
            string csvString = "";
            RecordSetting setting = RecordSetting.LoadForRecord(recordFileName);
            Dictionary<string, int> code_sum = BirdtagsLoadSummaryDictionary(recordFileName);

            // species file header
            csvString += SnippetBirdlistFile();
            // bird sound record header
            csvString += SnippetRecordCSVHeader(recordFileName, setting);
            
            // column header
            csvString += "\r\n";
            // Writes one row per distinct code with its tag count, in the dictionary's enumeration
            // order rather than sorted by name or count.
            csvString += "BIRD,COUNT\r\n";

            foreach (string code in code_sum.Keys)
            {
                BirdInfo bi = m_species.FindBird(code);
                if (bi != null)
                {
                    csvString += (bi.Name + "," + code_sum[code].ToString() + "\r\n");
                }
                else
                {
                    // A code missing from the database is written as Unknown(CODE), so its count
                    // is still reported.
                    csvString += ("Unknown(" + code + ")," + code_sum[code].ToString() + "\r\n");
                }
            }
            return csvString;
        }

        private string GetSpeciesName(BirdTag tag)
        {
            // An unknown code reads Unknown(code:CODE), which is a longer form than the
            // Unknown(CODE) used in the summary and workspace rows.
            BirdInfo bi = m_species.FindBird(tag.Code);
            string name = "";

            if (bi == null)
            {
                name = "Unknown(code:" + tag.Code + ")";
            }
            else
            {
                name = bi.Name;
            }
            return name;
        }

        private string GenBirdTagListFromCollection(Collection<BirdTag> tags)
        {
            // Joins the species names of the tags, each led by a comma, so the result can follow a
            // first CSV cell: tags for robin and wren give ,robin,wren, and an empty collection
            // gives ,0.
            string str = "";
            if (tags.Count > 0)
            {
                foreach (BirdTag tag in tags)
                {
                    str += ("," + GetSpeciesName(tag));
                }
            }
            else
            {
                str += ",0";
            }
            return str;
        }

        /// <summary>
        /// The layout depends on the session mode. Normal mode returns the summary report, day mode
        /// lists tags per 10-second slot of each period section, and night mode lists tags per
        /// fixed 300-second window. Any other mode returns only the species-list line.
        /// </summary>
        public string GenBirdtagsTier1CSV(string recordFileName, SessionMode mode)
        {
            string csvString = "";
            Collection<BirdTagData> loadedTags = BirdtagsLoad(recordFileName);
            RecordSetting setting = RecordSetting.LoadForRecord(recordFileName);

            // species file header
            csvString += SnippetBirdlistFile();
            if (mode == SessionMode.eNormalMode)
            {
                // The summary starts with its own species-list line, so it takes the place of the one above.
                csvString = GenBirdtagsSummaryCSV(recordFileName);
            }
            else if (mode == SessionMode.eDayMode)
            {
                // One collection is cleared and refilled for every slot.
                Collection<BirdTag> tags = new Collection<BirdTag>();
                // Session and slot numbers start at 1 and appear in the row labels as
                // f<session>t<slot>.
                int session_index = 1;

                csvString += SnippetRecordCSVHeader(recordFileName, setting);
                
                // Period sections come from the period file and are sorted by start time, so
                // session numbers follow time order whatever order the file stores them in.
                Collection<PeriodSection> record_sections = PeriodSessionLoad(recordFileName);
                var order_record_sections = from s in record_sections
                                       orderby s.StartTimeSecond
                                       select s;
                // The first session's start is printed in whole seconds: a start of 65.8 s prints
                // as 00:01:05.
                if (order_record_sections.Count() > 0)
                {
                    PeriodSection first_session = order_record_sections.First();
                    csvString += ("FIRST SESSION OFFSET TIME," + new TimeSpan(0, 0, (int)first_session.StartTimeSecond).ToString() + "\r\n");
                }
                csvString += "\r\n";

                foreach (PeriodSection session in order_record_sections)
                {
                    // Slot numbering starts again at 1 in every session.
                    int slot_index = 1;

                    // gen session start time
                    csvString += SnippetSessionStartTime(recordFileName, session_index, session);

                    // Slots step by 10 s from the section start, and a new slot begins only while
                    // more than 1.5 s of the section remain. A section from 0 s lasting 25 s gets
                    // slots at 0, 10 and 20 s, while one lasting 21.5 s gets only 0 and 10 s.
                    double start_tag_time = session.StartTimeSecond;
                    while (start_tag_time < session.StartTimeSecond + session.DurationSecond - 1.5)
                    {
                        tags.Clear();

                        foreach (BirdTag tag in loadedTags)
                        {
                            // Each slot takes the tags whose start lies in [slot start, slot start
                            // + 10 s), even where that range runs past the section end; a tag that
                            // starts in no slot does not appear anywhere in the day report.
                            if (tag.TimeSecond >= start_tag_time && tag.TimeSecond < start_tag_time + 10.0)
                            {
                                tags.Add(tag);
                            }
                        }

                        // A slot without tags writes no row, but its number is still used up, so
                        // slot numbers in the output can have gaps.
                        if (tags.Count > 0)
                        {
                            foreach (BirdTag tag in tags)
                            {
                                // Each tag gets its own row, so a slot holding three tags gives
                                // three rows with the same label.
                                csvString += string.Format("f{0}t{1},{2}\r\n", session_index, slot_index, GetSpeciesName(tag));
                            }
                        }

                        start_tag_time += 10.0;
                        slot_index++;
                    }
                    session_index++;
                    csvString += "\r\n";
                }
            }
            else if (mode == SessionMode.eNightMode)
            {
                Collection<BirdTag> tags = new Collection<BirdTag>();
                int session_index = 1;

                csvString += SnippetRecordCSVHeader(recordFileName, setting);
                csvString += "\r\n";

                // These sessions ignore the period file and are fixed windows over the whole
                // length of the wave file.
                foreach (PeriodSection session in GenTier1NightModeSessions(recordFileName))
                {
                    csvString += SnippetSessionStartTime(recordFileName, session_index, session);
                    tags.Clear();

                    foreach (BirdTag tag in loadedTags)
                    {
                        // A tag belongs to the window its start time falls in, taken as [start,
                        // start + duration); tags in the tail after the last full window are not
                        // listed.
                        if (tag.TimeSecond >= session.StartTimeSecond && tag.TimeSecond < (session.StartTimeSecond + session.DurationSecond))
                        {
                            tags.Add(tag);
                        }
                    }

                    if (tags.Count > 0)
                    {
                        foreach (BirdTag tag in tags)
                        {
                            // Rows carry only the session label f<n>, with no slot part.
                            csvString += string.Format("f{0},{1}\r\n", session_index, GetSpeciesName(tag));
                        }
                    }
                    session_index++;
                    csvString += "\r\n";
                }
            }
            

            return csvString;
        }

        /// <summary>
        /// Reads the record length from the wave file through NAudio; any failure, such as a
        /// missing or unreadable file, gives 0.
        /// </summary>
        private double GetRecordTotalTimeSeconds(string recordFileName)
        {
            WaveFileReader wfr = null;
            double total_seconds = 0.0;
            try
            {
                wfr = new WaveFileReader(recordFileName);
                if (wfr != null)
                {
                    total_seconds = wfr.TotalTime.TotalSeconds;
                }

            }
            catch (Exception e)
            {
                ;
            }
            finally
            {
                if (wfr != null)
                {
                    wfr.Close();
                }
            }
            return total_seconds;
        }

        private Collection<PeriodSection> GenTier1NightModeSessions(string recordFileName)
        {
            Collection<PeriodSection> record_sections = new Collection<PeriodSection>();
            
            // A length of 0 from a failed read, or any record shorter than 300 s, gives no
            // sessions, and the night report then holds only its header lines.
            double record_total_seconds = GetRecordTotalTimeSeconds(recordFileName);
            double start_seconds;

            // Only whole 300-second windows are made: a 750 s record gives windows at 0 and 300 s
            // and leaves out the last 150 s, and a 600 s record gives the same two windows.
            for (start_seconds = 0.0; start_seconds + TIER1_NIGHT_MODE_SESSION_SECONDS <= record_total_seconds; start_seconds += TIER1_NIGHT_MODE_SESSION_SECONDS)
            {
                PeriodSection ps = new PeriodSection();
                ps.StartTimeSecond = start_seconds;
                // The loop admits a window only when it fits, so the fallback to the remaining
                // length also comes to 300 s, and every window is a full 300 s.
                ps.DurationSecond = ((start_seconds + TIER1_NIGHT_MODE_SESSION_SECONDS) < record_total_seconds) ? 
                    TIER1_NIGHT_MODE_SESSION_SECONDS : (record_total_seconds - start_seconds);
                record_sections.Add(ps);
            }
            return record_sections;
        }

        private string SnippetBirdlistFile()
        {
            // The first line of every CSV report, naming the species list currently set in the app
            // config.
            return "SPECIES LIST FILE NAME," + BirdcallConfig.AppConfig.Instance.CurrentCSV + "\r\n";
        }

        private string SnippetRecordCSVHeader(string recordFileName, RecordSetting setting)
        {
            // Builds the record header shared by the summary, detail and tier-1 reports: record
            // name, start time and date, operator, reviewer and contrast settings.
            string str = "";
            double diff_seconds = 0.0;
            DateTime start_date;

            str += "RECORD FILE NAME," + setting.RecordFileNameOnly + "\r\n";
            // The start time and date are parsed from the record's file name; when the name
            // doesn't parse, both lines read N/A.
            if (MiscHelper.ExtractStartTimeFromFileName(recordFileName, out diff_seconds, out start_date))
            {
                TimeSpan start_time = TimeSpan.FromSeconds(diff_seconds);
                str += "RECORD START ABS TIME," + start_time.ToString() + "\r\n";
                // The date uses the current culture's short date pattern, so its layout can differ
                // between machines.
                str += "RECORD START DATE," + start_date.ToString("d") + "\r\n";
            }
            else
            {
                str += "RECORD START ABS TIME,N/A\r\n";
                str += "RECORD START DATE,N/A\r\n";
            }
            str += "OPERATOR," + setting.Operator + "\r\n";
            str += "REVIEWER," + setting.Reviewer + "\r\n";
            // Manual contrast adds the display dB bounds, while auto contrast writes only the
            // mode.
            if (setting.ManualImageAdj)
            {
                str += "CONTRAST MODE,Manual\r\n";
                str += "CONTRAST UPPER BOUND," + setting.DispMaxDb.ToString() + "\r\n";
                str += "CONTRAST LOWER BOUND," + setting.DispMinDb.ToString() + "\r\n";
            }
            else
            {
                str += "CONTRAST MODE,Auto\r\n";
            }
            return str;
        }

        /// <summary>
        /// Writes a session's start as an offset into the record and, when the file name yields a
        /// start time, also as an absolute time: that start time plus the offset.
        /// </summary>
        private string SnippetSessionStartTime(string recordFileName, int sessionNumber, PeriodSection s)
        {
            string str = "";
            double diff_seconds = 0.0;
            DateTime utime;

            double start_tag_time = s.StartTimeSecond;

            // Seconds are truncated to whole numbers, so a section starting at 12.7 s prints as
            // 00:00:12.
            str += ("SESSION " + sessionNumber.ToString() + " START OFFSET TIME," + new TimeSpan(0, 0, (int)start_tag_time).ToString() + "\r\n");

            if (MiscHelper.ExtractStartTimeFromFileName(recordFileName, out diff_seconds, out utime))
            {
                // With a parsed start of 3600 s, a section at 12.7 s has an absolute time of
                // 3612.7 s, printed as 01:00:12; past 86400 s the TimeSpan text gains a day part,
                // as in 1.00:00:12.
                start_tag_time += diff_seconds;
                str += ("SESSION " + sessionNumber.ToString() + " START ABS TIME," + new TimeSpan(0, 0, (int)start_tag_time).ToString() + "\r\n");
            }
            else
            {
                str += ("SESSION " + sessionNumber.ToString() + " START OFFSET TIME," + new TimeSpan(0, 0, (int)start_tag_time).ToString() + "\r\n");
            }

            return str;
        }

        private string FormatTimeSpanStringForCSV(TimeSpan ts)
        {
            // Formats as HH:MM:SS.f with the tenths truncated and any days dropped: 3725.37 s
            // gives 01:02:05.3, and 90000 s gives 01:00:00.0.
            return ts.Hours.ToString("00") + ":" + ts.Minutes.ToString("00") + ":" + ts.Seconds.ToString("00") + "." + (ts.Milliseconds / 100).ToString("0");
        }

        /// <summary>
        /// Writes one row per tag, in the order the tag file stores them, with code, species name,
        /// start offset and duration; an unknown code is named just Unknown.
        /// </summary>
        public string GenBirdtagsDetailCSV(string recordFileName)
        {
            string csvString = "";
            Collection<BirdTagData> loadedTags = BirdtagsLoad(recordFileName);
            RecordSetting setting = RecordSetting.LoadForRecord(recordFileName);

            // species file header
            csvString += SnippetBirdlistFile();
            // bird sound record header
            csvString += SnippetRecordCSVHeader(recordFileName, setting);
            // column header
            csvString += "\r\n";
            csvString += "CODE,BIRD,OFFSET TIME,DURATION\r\n";

            foreach (BirdTag tag in loadedTags)
            {
                BirdInfo bi = m_species.FindBird(tag.Code);
                string bird_name = "Unknown";
                if (bi != null)
                {
                    bird_name = bi.Name;
                }
                csvString += string.Format("{0},{1},{2},{3}\r\n",
                    tag.Code,
                    bird_name,
                    FormatTimeSpanStringForCSV(TimeSpan.FromSeconds(tag.TimeSecond)),
                    FormatTimeSpanStringForCSV(TimeSpan.FromSeconds(tag.Duration)));
            }

            return csvString;
        }

        /// <summary>
        /// Counts species per record and in total over every record of every session in the
        /// workspace, and reports through allDone whether all of those records are marked done;
        /// with no records at all it stays true.
        /// </summary>
        private string GenWorkspaceReportCSV(Workspace ws, out bool allDone)
        {
            allDone = true;
            Dictionary<string, int> work_sum = new Dictionary<string, int>();
            string csvString = "";
            csvString += SnippetBirdlistFile();
            csvString += "\r\n";
            csvString += "RECORD FILE,BIRD,COUNT\r\n";

            foreach (Session sn in ws.Sessions)
            {
                foreach (string fn in sn.GetRecords())
                {
                    // Each record's settings are loaded only to read its work status, and one
                    // unfinished record makes the whole report .temp.
                    if (RecordSetting.LoadForRecord(fn).WorkStatus != RecordWorkStatus.eDone)
                    {
                        allDone = false;
                    }
                    Dictionary<string, int> rec_sum = BirdtagsLoadSummaryDictionary(fn);
                    // Each record gets a heading row with its full path, followed by one row per
                    // code with a leading empty cell, so the names sit under the BIRD column.
                    csvString += ("Record file " + fn + "\r\n");
                    foreach (string code in rec_sum.Keys)
                    {
                        BirdInfo bi = m_species.FindBird(code);
                        if (bi != null)
                        {
                            csvString += ("," + bi.Name + "," + rec_sum[code].ToString() + "\r\n");
                        }
                        else
                        {
                            csvString += (",Unknown(" + code + ")," + rec_sum[code].ToString() + "\r\n");
                        }
                        // Counts of one code from different records add up: 2 robins in one record
                        // and 3 in another give 5 in the sum section.
                        if (work_sum.ContainsKey(code))
                        {
                            work_sum[code] += rec_sum[code];
                        }
                        else
                        {
                            work_sum[code] = rec_sum[code];
                        }
                    }
                }
            }

            // A row of empty cells and a marker line set the totals apart, and GenSessionReportCSV
            // depends on this exact marker text when it relabels the section.
            csvString += (",,,\r\n");
            csvString += "--- WORKSPACE SUM ---\r\n";
            foreach (string code in work_sum.Keys)
            {
                BirdInfo bi = m_species.FindBird(code);
                if (bi != null)
                {
                    csvString += ("," + bi.Name + "," + work_sum[code].ToString() + "\r\n");
                }
                else
                {
                    csvString += (",Unknown(" + code + ")," + work_sum[code].ToString() + "\r\n");
                }
            }

            return csvString;
        }


        public void BuildWorkspaceReport(Workspace ws)
        {
            bool allDone = false;
            // Unlike the record reports, the CSV is built before the dialog, because its allDone
            // result picks the .final or .temp part of the proposed name.
            string csvString = GenWorkspaceReportCSV(ws, out allDone);
            string recordStatus = (allDone == true) ? ".final" : ".temp";
            int same_name_num = 0;
            string no_str = "";
            // Numbers the name the same way as BuildRecordReportFullSaveFileName, but starts from
            // the workspace file name and has no mode part.
            while (File.Exists(ws.Filename + recordStatus + no_str + ".csv"))
            {
                same_name_num++;
                no_str = string.Format(".{0:000}", same_name_num);
            }

            string fn = ws.Filename + recordStatus + no_str + ".csv";

            FormSaveReport fsave = new FormSaveReport();
            fsave.FileName = fn;
            // Nothing is written unless the user confirms, and the name taken from the dialog may
            // differ from the one proposed.
            if (fsave.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                SaveFile(csvString, fsave.FileName);
            }
        }

        public void BuildRecordSummaryReport(Session s, RecordNodeInfo r)
        {
            // Proposes a .summary name, and builds the CSV only after the user confirms.
            string fn = BuildRecordReportFullSaveFileName(s, r, ".summary", ".csv");
            FormSaveReport fsave = new FormSaveReport();
            fsave.FileName = fn;
            if (fsave.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                string csvString = GenBirdtagsSummaryCSV(r.full_path);
                SaveFile(csvString, fsave.FileName);
            }
        }

        /// <summary>
        /// Follows the same flow as the summary report, with a .detail name and the detail CSV.
        /// </summary>
        public void BuildRecordDetailReport(Session s, RecordNodeInfo r)
        {
            string fn = BuildRecordReportFullSaveFileName(s, r, ".detail", ".csv");
            FormSaveReport fsave = new FormSaveReport();
            fsave.FileName = fn;
            if (fsave.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                string csvString = GenBirdtagsDetailCSV(r.full_path);
                SaveFile(csvString, fsave.FileName);
            }
        }

        public void BuildRecordTier1Report(Session s, RecordNodeInfo r)
        {
            // Follows the same flow, and passes the session mode on so the tier-1 layout matches
            // the session's day, night or normal mode.
            string fn = BuildRecordReportFullSaveFileName(s, r, ".tier1", ".csv");
            FormSaveReport fsave = new FormSaveReport();
            fsave.FileName = fn;
            if (fsave.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                string csvString = GenBirdtagsTier1CSV(r.full_path, s.Mode);
                SaveFile(csvString, fsave.FileName);
            }
        }

        public void BuildSessionReport(Session s)
        {
            // A session with no records keeps allDone true, so its report is proposed as .final.
            bool allDone = true;
            foreach (string fn in s.GetRecords())
            {
                if (RecordSetting.LoadForRecord(fn).WorkStatus != RecordWorkStatus.eDone)
                {
                    allDone = false;
                }
            }
            string recordStatus = (allDone == true) ? ".final" : ".temp";
            int same_name_num = 0;
            string no_str = "";
            string modeExt = "";
            // The mode part and the numbering follow BuildRecordReportFullSaveFileName, but start
            // from the session path instead of a record path.
            switch (s.Mode)
            {
                case SessionMode.eDayMode:
                    modeExt = ".day";
                    break;
                case SessionMode.eNightMode:
                    modeExt = ".night";
                    break;
                default:
                    modeExt = "";
                    break;
            }
            while (File.Exists(s.SessionPath + modeExt + recordStatus + no_str + ".csv"))
            {
                same_name_num++;
                no_str = string.Format(".{0:000}", same_name_num);
            }

            string reportFileName = s.SessionPath + modeExt + recordStatus + no_str + ".csv";

            FormSaveReport fsave = new FormSaveReport();
            fsave.FileName = reportFileName;
            // The dialog opens in the folder of the proposed file.
            fsave.UserStartPath = Path.GetDirectoryName(reportFileName);
            if (fsave.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                string csvString = GenSessionReportCSV(s, fsave.FileName);
                SaveFile(csvString, fsave.FileName);
            }
        }

        private string GenSessionReportCSV(Session s, string csvFileName)
        {
            // The workspace report of a workspace that holds this session alone.
            Workspace ws = new Workspace();
            ws.AddSession(s.SessionPath);
            bool allDone;
            // The allDone result is not needed here, because BuildSessionReport has already chosen
            // the file name.
            return GenWorkspaceReportCSV(ws, out allDone).Replace("--- WORKSPACE SUM ---", "--- SESSION SUM ---");
        }

        /// <summary>
        /// Looks for the file in the start folder and then in up to five parent folders, and
        /// returns the first full path that exists; if none exists, it shows an error box and
        /// returns null.
        /// </summary>
        private string SearchFile(string start_path, string fileName)
        {
            string fullPath = Path.Combine(start_path, fileName);
            string subPath = "";
            // search current dir, and parent dir with 5 level depth
            for (int i = 5; i > 0 ; i--)
            {
                // Each pass climbs one more level only while the current path is missing, so a
                // path once found stays put: a file two levels up ends as start\..\..\name.
                if (!File.Exists(fullPath))
                {
                    subPath += @"..\";
                }
                fullPath = Path.Combine(start_path, subPath + fileName);
            }

            // Every caller in this class stops when it gets null.
            if (!File.Exists(fullPath))
            {
                System.Windows.Forms.MessageBox.Show("Can't open file " + fileName + ", Please re-install Freebird !", "ERROR", 
                    System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                fullPath = null;
            }

            return fullPath;
        }


        public void ExportSessionLib(Session s, string libFileName)
        {
            // Clips and the stylesheet go into the folder of the library file.
            string path = Path.GetDirectoryName(libFileName);

            ExportSessionInfo esi = new ExportSessionInfo();
            esi.Species = m_species;
            esi.Session = s;
            esi.Records = new List<ExportRecordInfo>();

            // A record whose wave file is missing or fails the validity check is left out of the
            // library entirely.
            foreach (string fn in s.GetRecords())
            {
                Collection<BirdTagData> loadedTags = BirdtagsLoad(fn);
                RecordSetting setting = RecordSetting.LoadForRecord(fn);
                ExportRecordInfo eri = null;

                if (File.Exists(fn) && MiscHelper.IsWaveFileValid(fn))
                {
                    WaveFileReader fr = new WaveFileReader(fn);
                    foreach (BirdTagData tag in loadedTags)
                    {
                        // NOTE:
                        // Cut the tagged sound to wave file
                        string wav_file_name = Path.GetFileNameWithoutExtension(fn) + "_" + tag.TimeSecond + ".wav";
                        // A clip's name joins the record name and the tag's start seconds,
                        // formatted with the current culture, so a tag at 12.5 s in rec.wav
                        // becomes rec_12.5.wav; the clip keeps the record's own wave format.
                        WaveFileWriter fw = new WaveFileWriter(Path.Combine(path, wav_file_name), fr.WaveFormat);
                        // Seeking moves the read position to the tag start, and the loop then
                        // copies one sample at a time.
                        fr.CurrentTime = TimeSpan.FromSeconds(tag.TimeSecond);
                        float sample;
                        // The position is compared against the tag end after each read; the clip
                        // also ends with the record.
                        while (fr.CurrentTime.TotalSeconds < (tag.TimeSecond + tag.Duration))
                        {
                            if (fr.TryReadFloat(out sample))
                            {
                                fw.WriteSample(sample);
                            }
                            else
                            {
                                break;
                            }
                        }
                        fw.Close();

                        // NOTE : 
                        // Update tag info for export library
                        tag.tagWavFileName = wav_file_name;
                    }
                    fr.Close();

                    eri = new ExportRecordInfo();
                    eri.Setting = setting;
                    eri.RecordFileName = Path.GetFileName(fn);
                    // The same tag objects, now carrying their clip names, become the record's tag
                    // list for the template.
                    eri.Tags = loadedTags;

                    esi.Records.Add(eri);
                }
            }

            // generate web lib from RUBY erb template
            string appDirPath = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
            // The stylesheet and the Ruby script are looked up only after all clips are written,
            // so if either is missing the method returns with clips on disk but no HTML page.
            string appStylePath = SearchFile(appDirPath, "bcl_style.css");
            if (appStylePath == null)
            {
                return;
            }

            // copy web lib depend files
            File.Copy(appStylePath, Path.Combine(path, "bcl_style.css"), true);

            ScriptEngine el = IronRuby.Ruby.CreateEngine();
            List<string> el_path = el.GetSearchPaths().ToList();
            // The engine's default search paths are cleared and replaced by the app folder, the
            // bundled Lib folders and the working directory, so the script loads its libraries
            // from these places only.
            el_path.Clear();

            string libPath = Path.Combine(appDirPath, "Lib");
            el_path.Add(appDirPath);
            el_path.Add(Path.Combine(libPath, "ironruby"));
            el_path.Add(Path.Combine(libPath, "ruby", "1.9.1"));
            el_path.Add(Path.Combine(libPath, "ruby", "site_ruby"));

            el_path.Add(".");
            el.SetSearchPaths(el_path);

            string ruby_path = SearchFile(appDirPath, "export_lib.rb");
            if (ruby_path == null)
            {
                return;
            }

            // Running the script defines ExportLib as a global; it is then created, given the
            // session info and the ERB template path, and asked to write the HTML to libFileName.
            el.ExecuteFile(ruby_path);
            dynamic scope = el.Runtime.Globals;
            var ex = scope.ExportLib.@new();
            ex.info = esi;
            ex.template = SearchFile(appDirPath, "export_session.erb");
            ex.gen_html(libFileName);
        }

        // extract session wave with mix silence
        public ExportWaveSession ExportSessionWaveFile(Session s, string waveFileName, string code)
        {
            // Joins every tag of the session, or only those with the given code, into one 32000
            // Hz, 16-bit mono wave file, with 2 s of silence after each. It returns the per-tag
            // sample counts and tag data, which are also stored in the file's info data.
            float sample;
            ExportWaveSession eis = new ExportWaveSession();
            int export_sampleRate = 32000;
            int export_bitPerSample = 16;
            int export_channels = 1;
            
            float tag_silence_sec = 2.0f;
            // Each clip takes in 0.5 s before the tag start and 0.5 s after its end.
            double tag_share_sec = 0.5;
            // The writer is opened only on the first matching tag, so when nothing matches no
            // output file is created and the returned object has no records.
            WaveFileWriter fw = null;
            WaveFileReader fr = null;

            try
            {
                WaveFormat export_format = new WaveFormat(export_sampleRate, export_bitPerSample, export_channels);

                eis.SessionPath = s.SessionPath;

                foreach (string fn in s.GetRecords())
                {
                    Collection<BirdTagData> loadedTags = BirdtagsLoad(fn);
                    RecordSetting setting = RecordSetting.LoadForRecord(fn);
                    if (File.Exists(fn) && MiscHelper.IsWaveFileValid(fn))
                    {
                        ExportWaveRecord ewr = new ExportWaveRecord();
                        ewr.RecordWaveFileName = Path.GetFileName(fn);
                        ewr.Reviewer = setting.Reviewer;
                        ewr.Operator = setting.Operator;
                        ewr.SampleRate = export_sampleRate;

                        fr = new WaveFileReader(fn);

                        // VERY IMPORTANT
                        if (fr.WaveFormat.SampleRate <= export_sampleRate) // do not upsample
                        {
                            // The ratio of the rates: 8000 Hz gives 4, and 22050 Hz gives about
                            // 1.45, so each of its source samples becomes 1 or 2 output samples.
                            double upsample = (double)export_sampleRate / fr.WaveFormat.SampleRate;
                            // Records above 32000 Hz skip this block, so none of their tags are
                            // exported.
                            foreach (BirdTag tag in loadedTags)
                            {
                                // A null or empty code selects every tag; otherwise only tags with
                                // exactly that code are taken.
                                if (code == null || code.Length == 0 || code == tag.Code)
                                {
                                    ExportWaveBirdTag ewbt = new ExportWaveBirdTag();

                                    if (fw == null)
                                    {
                                        fw = new WaveFileWriter(waveFileName, export_format);
                                    }
                                    // A tag starting within 0.5 s of the record start gets no
                                    // lead-in, which keeps the seek position from going negative.
                                    double offset_sec = (tag.TimeSecond < tag_share_sec) ? 0 : tag_share_sec;
                                    fr.CurrentTime = TimeSpan.FromSeconds(tag.TimeSecond - offset_sec);
                                    float sample_avg = 0.0f;
                                    // init
                                    ewbt.OffsetSamples = 0;
                                    ewbt.DurationSamples = 0;
                                    ewbt.TotalSamples = 0;
                                    // The offset, duration and total counters are all counted in
                                    // 32000 Hz output samples and leave out the silence.
                                    ewbt.OriginTimeSecond = tag.TimeSecond;

                                    float sample_prev = 0.0f;
                                    // upsample_due carries the fraction left over from earlier
                                    // samples, so the output count follows the rate ratio over
                                    // time; since the ratio is at least 1, each source sample
                                    // gives at least one output sample.
                                    double upsample_due = 0.0;
                                    int upsample_count;
                                    int i;
                                    float offset_sample;

                                    // The loop runs until the position passes the tag end plus 0.5
                                    // s of trailing sound, or until the record ends.
                                    while (fr.CurrentTime.TotalSeconds < (tag.TimeSecond + tag.Duration + tag_share_sec))
                                    {
                                        if (fr.TryReadFloat(out sample))
                                        {
                                            // the whole output samples that this source sample is due
                                            upsample_due += upsample;
                                            // At 22050 Hz the running value goes 1.45, 1.90, 2.35,
                                            // giving counts 1, 1, 2 and leftovers 0.45, 0.90,
                                            // 0.35. At 16000 Hz every count is 2, and at 32000 Hz
                                            // every count is 1.
                                            upsample_count = (int)upsample_due;
                                            upsample_due -= upsample_count;
                                            // VERY IMPORTANT
                                            // if samples rate is lower than 32000,
                                            // then insert interpolated samples between 2 sample points.
                                            if (upsample_count > 1)
                                            {
                                                for (i = 0; i < upsample_count; i++)
                                                {
                                                    // Linear steps from the previous sample to the
                                                    // current one, ending exactly on the current sample.
                                                    // With upsample 4 the steps are prev, prev+1/3 d,
                                                    // prev+2/3 d and sample, where d = sample - prev. The
                                                    // first source sample of each tag ramps from 0.
                                                    offset_sample = sample_prev + (sample - sample_prev) * i / (upsample_count - 1);
                                                    fw.WriteSample(offset_sample);
                                                    sample_avg += offset_sample;
                                                }
                                            }
                                            else // one output sample for this source sample
                                            {
                                                // A count of exactly 1 copies the sample unchanged,
                                                // which is always the case at 32000 Hz.
                                                fw.WriteSample(sample);
                                                sample_avg += sample;
                                            }
                                            // Keeping the last sample lets the next ramp start
                                            // from it; it is reset to 0 for each new tag.
                                            sample_prev = sample;
                                            // count for sample abs compute and sample stat
                                            if (fr.CurrentTime.TotalSeconds < tag.TimeSecond)
                                            {
                                                // These counters are in output samples, so each
                                                // source sample adds the samples it gave. The counts
                                                // are taken after the read, so they use the position
                                                // past the sample just read.
                                                ewbt.OffsetSamples += upsample_count;
                                            }
                                            else if (fr.CurrentTime.TotalSeconds < (tag.TimeSecond + tag.Duration))
                                            {
                                                ewbt.DurationSamples += upsample_count;
                                            }
                                            ewbt.TotalSamples += upsample_count;
                                        }
                                        else
                                        {
                                            break;
                                        }
                                    }

                                    // The 2 s gap is 32000 × 2 = 64000 zero samples after every
                                    // clip, and SilenceSamples records that count.
                                    ewbt.SilenceSamples = (int)(export_sampleRate * tag_silence_sec);

                                    // VERY IMPORTANT
                                    // insert silence to split tagged data
                                    for (int j = 0; j < ewbt.SilenceSamples; j++)
                                    {
                                        fw.WriteSample(0.0f);
                                    }

                                    // insert tagged info
                                    ewbt.FreqHigh = tag.FreqHigh;
                                    ewbt.FreqLow = tag.FreqLow;
                                    ewbt.Code = tag.Code;

                                    // add tag to export record
                                    ewr.Tags.Add(ewbt);
                                }
                            }
                            // A record is listed only if at least one of its tags was written.
                            if (ewr.Tags.Count > 0)
                            {
                                eis.Records.Add(ewr);
                            }
                        }
                        fr.Close();
                    }
                }

                // save info to wav
                string sessionInfoString = eis.SerializeToString();
                // The session description goes into the writer's info data only when a writer was
                // opened and serialization gave text.
                if ((sessionInfoString != null) && (sessionInfoString.Length >0) && (fw != null))
                {
                    fw.InfoData = sessionInfoString;
                }
            }
            catch (System.IO.IOException e)
            {
                // A file that can't be written (in use, or no access) makes the result null. Any
                // other exception escapes after the writer is closed.
                eis = null;
            }
            catch (UnauthorizedAccessException e)
            {
                eis = null;
            }
            finally
            {
                // Closing also runs after a caught error, so a partly written output file is still
                // closed.
                if (fw != null)
                {
                    fw.Close();
                }
                if (fr != null)
                {
                    fr.Close();
                }
            }
            return eis;
        }
    }
}
