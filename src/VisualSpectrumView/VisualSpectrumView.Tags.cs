/*
 * Turns mouse drags on the spectrum into tags and period sections, keeps them, paints them, and
 * saves and loads them. Tags are kept in a time-ordered linked list and sections in a list sorted
 * by start. A left drag of at least 3 pixels draws a rubber band. On release, a shift drag becomes
 * a full-height section at once, while a plain drag opens the species menu, whose choice makes the
 * tag. Every edit raises TagChangedEvent or PeriodSectionChangedEvent with true, and loading or
 * saving raises them with false. In wave lib mode the tags come from an ExportWaveSession's clip
 * layout and go back into the file's INFO chunk.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml.Serialization;
using BirdDatabase;
using ExportWork;
using Tag;
using Util;

namespace VisualSpectrumView
{
    /// <summary>
    /// Tags and period sections: a dragged rectangle and a species from the menu make a tag, a
    /// shift-drag marks a period section; a right click offers their commands. They are saved as
    /// XML beside the record, or for a wave lib into its INFO chunk.
    /// </summary>
    public partial class VisualSpectrumView
    {
        /// <summary>
        /// The bool tells listeners whether there are unsaved changes: true after an edit, false
        /// after a load or save.
        /// </summary>
        public delegate void TagChangedEventHandler(object sender, bool dirty);
        public delegate void PeriodSectionChangedEventHandler(object sender, bool dirty);
        /// <summary>
        /// A left click on a tag passes duration 0, and the menu's Play passes the tag's own
        /// duration.
        /// </summary>
        public delegate void TagPlayEventHandler(object sender, double start, double duration);

        public event TagChangedEventHandler TagChangedEvent;
        public event PeriodSectionChangedEventHandler PeriodSectionChangedEvent;
        public event TagPlayEventHandler TagPlayEvent;

        // A press that moves less than this many pixels is a click, not a drag.
        private const int DRAG_MIN_PIXELS = 3;

        /// <summary>
        /// Kept sorted by StartTimeSecond by AddSection and LoadData.
        /// </summary>
        private List<PeriodSection> m_sections = new List<PeriodSection>();
        /// <summary>
        /// Set by LoadWaveLibSessionData and cleared by LoadData. SaveWaveLibData reads it, so a
        /// wave lib save needs that load first.
        /// </summary>
        private ExportWaveSession m_waveLibSession = null;
        /// <summary>
        /// Drawn in magenta instead of green until TagStopPlayAllTags or the next load.
        /// </summary>
        private BirdTag m_playingTag = null;

        private bool m_mouseDown = false;
        private bool m_dragged = false;
        /// <summary>
        /// Fixed at mouse down, so releasing Shift partway through does not change the kind of
        /// drag.
        /// </summary>
        private bool m_dragSection = false;
        /// <summary>
        /// Key events reach the view only while it has focus, so OnMouseDown also reads
        /// Control.ModifierKeys.
        /// </summary>
        private bool m_shiftDown = false;
        private Point m_dragStart;
        /// <summary>
        /// Empty means no rubber band; ClearDragRect and PaintTags test against it.
        /// </summary>
        private Rectangle m_dragRect = Rectangle.Empty;

        private ContextMenuStrip m_speciesMenu = null;
        private ContextMenuStrip m_tagMenu = null;
        private ContextMenuStrip m_sectionMenu = null;

        /// <summary>
        /// When set, SaveData writes the INFO chunk instead of XML files.
        /// </summary>
        public bool WaveLibMode { get; set; }
        /// <summary>
        /// Blocks dragging and disables Change species and Delete, but Play still works.
        /// </summary>
        public bool TagLocked { get; set; }

        /// <summary>
        /// The tags in time order.
        /// </summary>
        public LinkedList<BirdTag> TagList { get; } = new LinkedList<BirdTag>();

        private void InitTags()
        {
            m_speciesMenu = new ContextMenuStrip();
            // Closing the menu without a pick, for example with Escape, drops the rubber band. A
            // pick clears it in the item's own handler instead.
            m_speciesMenu.Closed += (s, e) =>
            {
                if (e.CloseReason != ToolStripDropDownCloseReason.ItemClicked)
                {
                    this.ClearDragRect();
                }
            };
            m_tagMenu = new ContextMenuStrip();
            m_sectionMenu = new ContextMenuStrip();
        }

        /// <summary>
        /// The high frequency gives the top edge. The 1-pixel minimum keeps a zero-length or
        /// zero-height tag visible and clickable.
        /// </summary>
        private Rectangle TagRect(BirdTag tag)
        {
            int x1 = TimeToX(tag.TimeSecond);
            int x2 = TimeToX(tag.TimeSecond + tag.Duration);
            int y1 = FreqToY(tag.FreqHigh);
            int y2 = FreqToY(tag.FreqLow);
            return new Rectangle(x1, y1, Math.Max(1, x2 - x1), Math.Max(1, y2 - y1));
        }

        private BirdTag TagAt(Point p)
        {
            // Overlapping tags resolve to the latest-starting one, which is also the one painted
            // last, on top.
            return this.TagList.LastOrDefault(t => TagRect(t).Contains(p));
        }

        private PeriodSection SectionAt(Point p)
        {
            double second = XToTime(p.X);
            // Both ends are inclusive. Because the list is sorted, overlapping sections resolve to
            // the latest-starting one.
            return m_sections.LastOrDefault(s => (second >= s.StartTimeSecond) && (second <= s.StartTimeSecond + s.DurationSecond));
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            m_shiftDown = e.Shift;
            base.OnKeyDown(e);
        }

        protected override void OnKeyUp(KeyEventArgs e)
        {
            m_shiftDown = e.Shift;
            base.OnKeyUp(e);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            // Reset for every button, so the MouseClick after this press is not mistaken for the
            // end of an earlier drag.
            m_dragged = false;
            if (e.Button == MouseButtons.Left)
            {
                m_mouseDown = true;
                m_dragStart = e.Location;
                m_dragSection = m_shiftDown || ((Control.ModifierKeys & Keys.Shift) == Keys.Shift);
                // Removes a rubber band left from an earlier drag whose menu is still unresolved.
                this.ClearDragRect();
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            // Passed on for every move, whether or not a drag is under way.
            this.RaiseMouseMove(e);
            if ((m_mouseDown) && (this.TagLocked == false))
            {
                // A 2-pixel jitter stays a click. Once the threshold is crossed, m_dragged stays
                // true until the next press, even if the mouse returns near the start.
                if ((Math.Abs(e.X - m_dragStart.X) >= DRAG_MIN_PIXELS) ||
                    (Math.Abs(e.Y - m_dragStart.Y) >= DRAG_MIN_PIXELS))
                {
                    m_dragged = true;
                }
                if (m_dragged)
                {
                    Rectangle old = m_dragRect;
                    // x is clamped to the control and to RecordRight, so a drag past the end of
                    // the record stops there; y is clamped to 0 through Height.
                    int x = Math.Max(0, Math.Min(Math.Min(this.Width, this.RecordRight), e.X));
                    int y = Math.Max(0, Math.Min(this.Height, e.Y));
                    // Min and max make the rectangle correct in any drag direction: from (100,50)
                    // to (40,80) gives left 40, top 50, right 100, bottom 80.
                    m_dragRect = Rectangle.FromLTRB(Math.Min(x, m_dragStart.X), Math.Min(y, m_dragStart.Y),
                                                    Math.Max(x, m_dragStart.X), Math.Max(y, m_dragStart.Y));
                    if (m_dragSection)
                    {
                        // A section always covers the full height, whatever y the mouse reached.
                        m_dragRect.Y = 0;
                        m_dragRect.Height = this.Height;
                    }
                    // Repainting the union of the old and new rectangles clears the parts left by
                    // a shrinking band.
                    this.Invalidate(Rectangle.Union(old, m_dragRect));
                }
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if ((e.Button == MouseButtons.Left) && (m_mouseDown))
            {
                m_mouseDown = false;
                // A purely vertical drag has zero width and makes nothing. TagLocked is tested
                // again in case it was set during the drag.
                if ((m_dragged) && (this.TagLocked == false) && (m_dragRect.Width > 0))
                {
                    if (m_dragSection)
                    {
                        // The duration is the time difference between the two edges, converted
                        // separately.
                        this.AddSection(XToTime(m_dragRect.Left), XToTime(m_dragRect.Right) - XToTime(m_dragRect.Left));
                        this.ClearDragRect();
                    }
                    else if (m_dragRect.Height > 0)
                    {
                        // The rubber band stays on screen while the menu is open; a pick or a
                        // closed menu clears it.
                        this.ShowSpeciesMenu(e.Location);
                    }
                }
            }
            else if (e.Button == MouseButtons.Right)
            {
                // On a right click, tags take precedence over sections.
                BirdTag tag = this.TagAt(e.Location);
                if (tag != null)
                {
                    this.ShowTagMenu(tag, e.Location);
                }
                else
                {
                    PeriodSection section = this.SectionAt(e.Location);
                    if (section != null)
                    {
                        this.ShowSectionMenu(section, e.Location);
                    }
                }
            }
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            // WinForms also raises a click after a drag ends, and m_dragged filters that out.
            if ((e.Button == MouseButtons.Left) && (m_dragged == false))
            {
                BirdTag tag = this.TagAt(e.Location);
                if (tag != null)
                {
                    if (this.TagPlayEvent != null)
                    {
                        this.TagPlayEvent(this, tag.TimeSecond, 0);
                    }
                }
                else
                {
                    this.RaiseMouseClick(e);
                }
            }
        }

        private void ClearDragRect()
        {
            // Invalidating before the reset repaints the old band's area so it disappears.
            if (m_dragRect != Rectangle.Empty)
            {
                this.Invalidate(m_dragRect);
                m_dragRect = Rectangle.Empty;
            }
        }

        /// <summary>
        /// Makes one item per species in Species.Birds order, named by its code. The per-item local
        /// code binds each handler to its own species. Without Species the array, and so the menu,
        /// is empty.
        /// </summary>
        private ToolStripMenuItem[] SpeciesItems(Action<string> chosen)
        {
            List<ToolStripMenuItem> items = new List<ToolStripMenuItem>();
            if (this.Species != null)
            {
                foreach (BirdInfo bird in this.Species.Birds)
                {
                    string code = bird.Code;
                    ToolStripMenuItem item = new ToolStripMenuItem(bird.DisplayName());
                    item.Name = code;
                    item.Click += (s, e) => chosen(code);
                    items.Add(item);
                }
            }
            return items.ToArray();
        }

        private void ShowSpeciesMenu(Point p)
        {
            // Rectangle is a value type, so rect keeps this drag even if m_dragRect is cleared
            // before a species is picked.
            Rectangle rect = m_dragRect;
            // taken now: the view may scroll while the menu is open
            double start = XToTime(rect.Left);
            double end = XToTime(rect.Right);
            // Rebuilt for every drag so the handlers capture this drag's values.
            m_speciesMenu.Items.Clear();
            m_speciesMenu.Items.AddRange(SpeciesItems((code) =>
            {
                BirdTag tag = new BirdTag();
                tag.Code = code;
                tag.TimeSecond = start;
                tag.Duration = end - start;
                // Unlike the times, frequencies are converted when the species is picked, not when
                // the menu opens.
                tag.FreqLow = YToFreq(rect.Bottom);
                tag.FreqHigh = YToFreq(rect.Top);
                this.AddTag(tag);
                this.ClearDragRect();
            }));
            m_speciesMenu.Show(this, p);
        }

        private void ShowTagMenu(BirdTag tag, Point p)
        {
            m_tagMenu.Items.Clear();

            ToolStripMenuItem play = new ToolStripMenuItem("Play");
            play.Name = "Play";
            play.Click += (s, e) =>
            {
                // Marks the tag as playing for painting until TagStopPlayAllTags.
                m_playingTag = tag;
                this.Invalidate();
                if (this.TagPlayEvent != null)
                {
                    this.TagPlayEvent(this, tag.TimeSecond, tag.Duration);
                }
            };

            ToolStripMenuItem change = new ToolStripMenuItem("Change species");
            change.Name = "Change";
            change.Enabled = !this.TagLocked;
            change.DropDownItems.AddRange(SpeciesItems((code) =>
            {
                tag.Code = code;
                this.Invalidate();
                this.RaiseTagChanged(true);
            }));

            ToolStripMenuItem delete = new ToolStripMenuItem("Delete");
            delete.Name = "Delete";
            delete.Enabled = !this.TagLocked;
            delete.Click += (s, e) =>
            {
                // Removes the node holding this same tag object.
                this.TagList.Remove(tag);
                this.Invalidate();
                this.RaiseTagChanged(true);
            };

            m_tagMenu.Items.AddRange(new ToolStripItem[] { play, change, delete });
            m_tagMenu.Show(this, p);
        }

        private void ShowSectionMenu(PeriodSection section, Point p)
        {
            m_sectionMenu.Items.Clear();
            ToolStripMenuItem delete = new ToolStripMenuItem("Delete");
            delete.Name = "Delete";
            delete.Enabled = !this.TagLocked;
            delete.Click += (s, e) =>
            {
                // Removes this section by reference; the list stays sorted because only an element
                // is taken out.
                m_sections.Remove(section);
                this.Invalidate();
                this.RaisePeriodSectionChanged(true);
            };
            m_sectionMenu.Items.Add(delete);
            m_sectionMenu.Show(this, p);
        }

        private void AddTag(BirdTag tag)
        {
            // Walks past every tag that starts at or before the new one, so a tag with an equal
            // start goes after the existing ones. With starts 1, 2, 2, 5, a new tag at 2 goes just
            // before 5.
            LinkedListNode<BirdTag> node = this.TagList.First;
            while ((node != null) && (node.Value.TimeSecond <= tag.TimeSecond))
            {
                node = node.Next;
            }
            if (node == null)
            {
                // No later tag was found, so the new tag is the latest and goes last.
                this.TagList.AddLast(tag);
            }
            else
            {
                this.TagList.AddBefore(node, tag);
            }
            this.Invalidate();
            this.RaiseTagChanged(true);
        }

        private void AddSection(double start, double duration)
        {
            m_sections.Add(new PeriodSection { StartTimeSecond = start, DurationSecond = duration });
            // List.Sort is not stable, so sections with equal starts may change their relative
            // order.
            m_sections.Sort((a, b) => a.StartTimeSecond.CompareTo(b.StartTimeSecond));
            this.Invalidate();
            this.RaisePeriodSectionChanged(true);
        }

        private void RaiseTagChanged(bool dirty)
        {
            if (this.TagChangedEvent != null)
            {
                this.TagChangedEvent(this, dirty);
            }
        }

        private void RaisePeriodSectionChanged(bool dirty)
        {
            if (this.PeriodSectionChangedEvent != null)
            {
                this.PeriodSectionChangedEvent(this, dirty);
            }
        }

        /// <summary>
        /// Ends the marking of a tag that was played.
        /// </summary>
        public void TagStopPlayAllTags()
        {
            if (m_playingTag != null)
            {
                m_playingTag = null;
                this.Invalidate();
            }
        }

        private void PaintTags(Graphics g)
        {
            // Sections are painted first, in translucent blue (alpha 60), so tags show over them.
            using (Brush sectionBrush = new SolidBrush(Color.FromArgb(60, Color.DeepSkyBlue)))
            {
                foreach (PeriodSection s in m_sections)
                {
                    int x1 = TimeToX(s.StartTimeSecond);
                    int x2 = TimeToX(s.StartTimeSecond + s.DurationSecond);
                    g.FillRectangle(sectionBrush, x1, 0, x2 - x1, this.Height);
                    g.DrawLine(Pens.DeepSkyBlue, x1, 0, x1, this.Height);
                    g.DrawLine(Pens.DeepSkyBlue, x2, 0, x2, this.Height);
                }
            }

            using (Font font = new Font(FontFamily.GenericSansSerif, 7.5f))
            using (Pen tagPen = new Pen(Color.LimeGreen, 2))
            using (Pen playPen = new Pen(Color.Magenta, 2))
            {
                foreach (BirdTag tag in this.TagList)
                {
                    Rectangle r = TagRect(tag);
                    g.DrawRectangle((tag == m_playingTag) ? playPen : tagPen, r);
                    // The code sits just above the box, clamped to y 0 for tags at the top.
                    g.DrawString(tag.Code ?? "", font, Brushes.LimeGreen, r.Left, Math.Max(0, r.Top - font.Height - 1));
                }
            }

            if (m_dragRect != Rectangle.Empty)
            {
                using (Pen pen = new Pen(Color.Orange) { DashStyle = System.Drawing.Drawing2D.DashStyle.Dash })
                {
                    g.DrawRectangle(pen, m_dragRect);
                }
            }
        }

        private static string DataFileName(string folder, string waveFile, string ext)
        {
            // Folder F, wave x.wav and .birdtag.xml give F\x.birdtag.xml.
            return Path.Combine(folder, Path.GetFileNameWithoutExtension(waveFile) + ext);
        }

        /// <summary>
        /// Saves the tags and sections as XML files in folder, named after the record; a wave lib
        /// keeps its tags in its own INFO chunk instead. True on success.
        /// </summary>
        public bool SaveData(string folder, string waveFile)
        {
            try
            {
                if (this.WaveLibMode)
                {
                    this.SaveWaveLibData(waveFile);
                }
                else
                {
                    using (StreamWriter sw = new StreamWriter(DataFileName(folder, waveFile, AppParam.BIRDTAG_EXT)))
                    {
                        // The linked list is copied to a List<BirdTag>, the type
                        // TagBirdtagLoadFromXml reads back.
                        new XmlSerializer(typeof(List<BirdTag>)).Serialize(sw, this.TagList.ToList());
                    }
                    using (StreamWriter sw = new StreamWriter(DataFileName(folder, waveFile, AppParam.PERIOD_EXT)))
                    {
                        // Written as a List and read back as a Collection; XmlSerializer gives
                        // both the same array layout.
                        new XmlSerializer(typeof(List<PeriodSection>)).Serialize(sw, m_sections);
                    }
                }
            }
            catch
            {
                // On failure no event is raised, so listeners keep their dirty state.
                return false;
            }
            this.RaiseTagChanged(false);
            this.RaisePeriodSectionChanged(false);
            return true;
        }

        /// <summary>
        /// Loads the record's tags and sections from folder; a record without files has none.
        /// </summary>
        public bool LoadData(string folder, string waveFile)
        {
            // Everything is cleared first, so a record without files shows empty. Clearing
            // m_waveLibSession leaves wave lib data out of this record.
            this.TagList.Clear();
            m_sections.Clear();
            m_waveLibSession = null;
            m_playingTag = null;

            // A malformed file throws out of LoadData, which otherwise always returns true.
            List<BirdTag> tags = TagBirdtagLoadFromXml(DataFileName(folder, waveFile, AppParam.BIRDTAG_EXT));
            if (tags != null)
            {
                // Sorted so that TagList keeps its time order whatever order the file holds.
                foreach (BirdTag tag in tags.OrderBy(t => t.TimeSecond))
                {
                    this.TagList.AddLast(tag);
                }
            }
            Collection<PeriodSection> sections = PeriodSectionLoadFromXml(DataFileName(folder, waveFile, AppParam.PERIOD_EXT));
            if (sections != null)
            {
                m_sections.AddRange(sections.OrderBy(s => s.StartTimeSecond));
            }

            this.Invalidate();
            this.RaiseTagChanged(false);
            this.RaisePeriodSectionChanged(false);
            return true;
        }

        /// <summary>
        /// Makes the tags of a wave lib from its session: the clips lie one after another, each
        /// TotalSamples long and followed by SilenceSamples of silence; a tag starts OffsetSamples
        /// into its clip and lasts DurationSamples.
        /// </summary>
        public bool LoadWaveLibSessionData(ExportWaveSession session, string waveFile)
        {
            this.TagList.Clear();
            m_sections.Clear();
            m_waveLibSession = session;
            m_playingTag = null;

            // The sample position where the current clip starts in the whole file, counted across
            // every record.
            long clipStart = 0;
            foreach (ExportWaveRecord record in session.Records)
            {
                foreach (ExportWaveBirdTag clip in record.Tags)
                {
                    BirdTag tag = new BirdTag();
                    tag.Code = clip.Code;
                    // At 44100 Hz, after one clip of TotalSamples 88200 and SilenceSamples 22050,
                    // clipStart is 110250. An OffsetSamples of 4410 then gives (110250 + 4410) /
                    // 44100 = 2.6 s.
                    tag.TimeSecond = (clipStart + clip.OffsetSamples) / (double)record.SampleRate;
                    tag.Duration = clip.DurationSamples / (double)record.SampleRate;
                    tag.FreqLow = clip.FreqLow;
                    tag.FreqHigh = clip.FreqHigh;
                    this.TagList.AddLast(tag);
                    clipStart += clip.TotalSamples + clip.SilenceSamples;
                }
            }

            this.Invalidate();
            this.RaiseTagChanged(false);
            this.RaisePeriodSectionChanged(false);
            return true;
        }

        /// <summary>
        /// Each clip takes the code and frequency range of the first tag that starts inside it; a
        /// clip with none keeps its own. The session is then written back into the file's INFO
        /// chunk.
        /// </summary>
        private void SaveWaveLibData(string waveFile)
        {
            long clipStart = 0;
            foreach (ExportWaveRecord record in m_waveLibSession.Records)
            {
                foreach (ExportWaveBirdTag clip in record.Tags)
                {
                    // Uses the same layout as LoadWaveLibSessionData. A tag belongs to a clip when
                    // its start, rounded to a sample, lies in [clipStart, clipEnd); the silence
                    // after the clip is excluded.
                    long clipEnd = clipStart + clip.TotalSamples;
                    // TagList is in time order, so this is the earliest tag in the clip. Only its
                    // code and frequencies are copied back; the clip keeps its sample times.
                    BirdTag first = this.TagList.FirstOrDefault(t =>
                    {
                        long sample = (long)Math.Round(t.TimeSecond * record.SampleRate);
                        return (sample >= clipStart) && (sample < clipEnd);
                    });
                    if (first != null)
                    {
                        clip.Code = first.Code;
                        clip.FreqLow = first.FreqLow;
                        clip.FreqHigh = first.FreqHigh;
                    }
                    clipStart = clipEnd + clip.SilenceSamples;
                }
            }
            WriteInfoChunk(waveFile, m_waveLibSession.SerializeToString());
        }

        /// <summary>
        /// Rewrites a RIFF file with its INFO chunks replaced by one holding the text as ASCII.
        /// </summary>
        private static void WriteInfoChunk(string waveFile, string text)
        {
            // The whole file is held in memory while it is rebuilt.
            byte[] data = File.ReadAllBytes(waveFile);
            byte[] info = Encoding.ASCII.GetBytes(text);
            using (MemoryStream ms = new MemoryStream())
            using (BinaryWriter bw = new BinaryWriter(ms))
            {
                // Copies the 12-byte RIFF header ("RIFF", size, "WAVE"); the size is patched at
                // the end.
                bw.Write(data, 0, 12);
                int pos = 12;
                while (pos + 8 <= data.Length)
                {
                    string id = Encoding.ASCII.GetString(data, pos, 4);
                    // BitConverter uses the machine's byte order, which matches RIFF's
                    // little-endian sizes on little-endian hosts.
                    int size = BitConverter.ToInt32(data, pos + 4);
                    // Header plus data plus a pad byte when the size is odd, so size 9 gives 8 + 9
                    // + 1 = 18. The length is capped at the bytes left, so a cut-off last chunk
                    // ends the loop.
                    int length = (int)Math.Min(8L + size + (size & 1), data.Length - pos);
                    // Drops every top-level INFO chunk and copies the rest in order.
                    if (id != "INFO")
                    {
                        bw.Write(data, pos, length);
                    }
                    pos += length;
                }
                bw.Write(Encoding.ASCII.GetBytes("INFO"));
                bw.Write(info.Length);
                bw.Write(info);
                // The size field holds the unpadded length, and the pad byte keeps the file's
                // length even.
                if ((info.Length & 1) == 1)
                {
                    bw.Write((byte)0);
                }
                bw.Flush();
                // The RIFF size is the total length minus the 8 bytes of "RIFF" and the size
                // field. The flush above makes ms.Length include everything.
                ms.Position = 4;
                bw.Write((int)(ms.Length - 8));
                // Overwrites the original file. Any failure propagates to SaveData, which returns
                // false.
                File.WriteAllBytes(waveFile, ms.ToArray());
            }
        }

        /// <summary>
        /// The tags saved in file, or null when there is no file.
        /// </summary>
        public static List<BirdTag> TagBirdtagLoadFromXml(string file)
        {
            if (File.Exists(file) == false)
            {
                return null;
            }
            using (StreamReader sr = new StreamReader(file))
            {
                return (List<BirdTag>)new XmlSerializer(typeof(List<BirdTag>)).Deserialize(sr);
            }
        }

        /// <summary>
        /// Copies the five tag fields into new BirdTagData objects and leaves tagWavFileName unset.
        /// Null in gives null out.
        /// </summary>
        public static Collection<BirdTagData> ToTagDataCol(List<BirdTag> tags)
        {
            if (tags == null)
            {
                return null;
            }
            Collection<BirdTagData> col = new Collection<BirdTagData>();
            foreach (BirdTag t in tags)
            {
                col.Add(new BirdTagData { Code = t.Code, TimeSecond = t.TimeSecond, Duration = t.Duration, FreqLow = t.FreqLow, FreqHigh = t.FreqHigh });
            }
            return col;
        }

        /// <summary>
        /// The period sections saved in file, or null when there is no file.
        /// </summary>
        public static Collection<PeriodSection> PeriodSectionLoadFromXml(string file)
        {
            if (File.Exists(file) == false)
            {
                return null;
            }
            using (StreamReader sr = new StreamReader(file))
            {
                // No catch here, so malformed XML throws out of Deserialize.
                return (Collection<PeriodSection>)new XmlSerializer(typeof(Collection<PeriodSection>)).Deserialize(sr);
            }
        }
    }
}
