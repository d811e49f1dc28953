/*
 * Draws, edits and saves bird tags and period sections on synthetic tone records through the
 * spectrum view's mouse and key handlers and its context menus, then reopens records to check what
 * was stored. Records open with tagging locked, so most tests first start work through Started. A
 * tag is made by dragging a box around a tone and picking a species code from the species menu; an
 * existing tag is reached by a right click at its centre. Saved tags and sections are read back
 * both by reopening the window and through the view's static XML loaders on files in the session
 * folder beside the record.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using VisualSpectrumView;
using Xunit;
using VSView = VisualSpectrumView.VisualSpectrumView;

namespace birdcall.Tests
{
    [Collection("FormMain")]
    public class TagTests : FormTests
    {
        // 44100 Hz, 1024 a chunk: 2000 Hz from chunk 43 to 86, 5000 Hz from chunk 129 to 172.
        static string Record(string dir, string name = "r.wav")
        {
            // The record is 1 s of silence, 1 s of 2000 Hz, 1 s of silence, 1 s of 5000 Hz and 2 s
            // of silence, 6 s in all. A second is 43.07 chunks, so the chunk bounds given above
            // are truncated.
            return Spec.Wav(dir, name, 44100, 1, 1, 0, 0, 1, 2000, 0.5, 1, 0, 0, 1, 5000, 0.5, 2, 0, 0);
        }

        static void Drag(VSView vs, int x1, int y1, int x2, int y2, bool shift = false)
        {
            // Shift is pressed before the gesture and released after it; the tests use this to
            // draw period sections instead of tag boxes.
            if (shift) Ui.Call(vs, "OnKeyDown", new KeyEventArgs(Keys.ShiftKey | Keys.Shift));
            // The full gesture is button down, a move to the midpoint, a move to the end, button
            // up and the click that follows.
            Spec.Mouse(vs, "OnMouseDown", x1, y1);
            Spec.Mouse(vs, "OnMouseMove", (x1 + x2) / 2, (y1 + y2) / 2);
            Spec.Mouse(vs, "OnMouseMove", x2, y2);
            Spec.Mouse(vs, "OnMouseUp", x2, y2);
            Spec.Mouse(vs, "OnMouseClick", x2, y2);
            if (shift) Ui.Call(vs, "OnKeyUp", new KeyEventArgs(Keys.ShiftKey));
        }

        static void Tag(VSView vs, int x1, int x2, double hz, string code)
        {
            // The box runs from 500 Hz above the tone, at the top, to 500 Hz below it, since
            // higher frequencies have smaller rows. The species item is then found by its code as
            // key and clicked.
            Drag(vs, x1, Spec.Y(vs, hz + 500), x2, Spec.Y(vs, hz - 500));
            Ui.Get<ContextMenuStrip>(vs, "m_speciesMenu").Items[code].PerformClick();
        }

        static ToolStripMenuItem RightClick(VSView vs, BirdTag t, string item)
        {
            // Targets the tag's centre: its mid time in chunks times the current pixels a chunk,
            // with no scroll offset subtracted, and the row of its mid frequency.
            int x = (int)((t.TimeSecond + t.Duration / 2) * vs.ChunksPerSecond * vs.PixelsPerChunk);
            int y = Spec.Y(vs, (t.FreqLow + t.FreqHigh) / 2);
            Spec.Mouse(vs, "OnMouseDown", x, y, MouseButtons.Right);
            Spec.Mouse(vs, "OnMouseUp", x, y, MouseButtons.Right);
            // After the right-button release, the tag menu item is looked up by its key.
            return (ToolStripMenuItem)Ui.Get<ContextMenuStrip>(vs, "m_tagMenu").Items[item];
        }

        static FormMain Started(string wav, out VSView vs)
        {
            FormMain f = Spec.Open(wav, out vs);
            // Records open with tagging locked; starting work unlocks them.
            Spec.Click(f, "startWorkToolStripMenuItem_Click");
            return f;
        }

        [Fact]
        public void TagTwoCallsCountSaveReopenReloadAndSwitch()
        {
            string dir = Spec.Dir();
            string wav = Record(dir);
            FormMain f = Started(wav, out VSView vs);
            // SOSP is tagged first, yet the list is ordered by time, so AMRO comes first.
            Tag(vs, 129, 172, 5000, "SOSP");
            Tag(vs, 43, 86, 2000, "AMRO");
            Assert.Equal(new[] { "AMRO", "SOSP" }, vs.TagList.Select(t => t.Code));
            BirdTag first = vs.TagList.First();
            // Chunk 43 starts at 43 × 1024 / 44100 = 0.998 s, and the box spans 43 chunks, so the
            // duration equals that same time.
            Assert.Equal(43 * 1024 / 44100.0, first.TimeSecond, 6);
            Assert.Equal(43 * 1024 / 44100.0, first.Duration, 6);
            // The box edges were 500 Hz from the tone and snapped to bins, so they fall within 100
            // Hz of 1500 and 2500.
            Assert.InRange(first.FreqLow, 1400, 1600);
            Assert.InRange(first.FreqHigh, 2400, 2600);
            Assert.Equal("American Robin: 1\r\nSong Sparrow: 1\r\n", Ui.Get<TextBox>(f, "textBoxBirdTagStat").Text);
            Assert.True(Ui.Get<ToolStripButton>(f, "toolStripButtonSave").Enabled);
            Spec.Click(f, "toolStripButtonSave_Click");
            // Saving clears the dirty flag.
            Assert.False(f.IsUserDataDirty());

            // Reload drops a tag that was not saved; switching record saves without asking
            Tag(vs, 0, 20, 3000, "BLJA");
            Spec.Click(f, "toolStripButtonReload_Click");
            Assert.Equal(2, vs.TagList.Count);
            // This time the tag is kept: opening another record saves it without a prompt, as the
            // reopen below shows.
            Tag(vs, 0, 20, 3000, "BLJA");
            string other = Record(dir, "other.wav");
            f.OpenWaveFile(other);
            Spec.Pump(() => vs.FftProcessor.Processed);
            // The other record has no tags and an empty statistics box.
            Assert.Empty(vs.TagList);
            Assert.Equal("", Ui.Get<TextBox>(f, "textBoxBirdTagStat").Text);
            Spec.Close(f);

            f = Spec.Open(wav, out vs);
            // BLJA, at 0 s, now sorts first, and AMRO keeps its upper frequency through the save
            // and load.
            Assert.Equal(new[] { "BLJA", "AMRO", "SOSP" }, vs.TagList.Select(t => t.Code));
            Assert.Equal(first.FreqHigh, vs.TagList.ElementAt(1).FreqHigh);
            Spec.Close(f);
        }

        [Fact]
        public void ClosingWithUnsavedTagsAsksYesNoCancel()
        {
            string wav = Record(Spec.Dir());
            FormMain f = Started(wav, out VSView vs);
            Tag(vs, 43, 86, 2000, "AMRO");
            // Cancel at the save prompt keeps the window open, and it still plays afterwards.
            var asked = Ui.WithDialogs(() => f.Close(), d => DialogResult.Cancel);
            Assert.Equal(new[] { "Tag changes not saved. Save it now ?" }, asked);
            Assert.False(f.IsDisposed);
            Spec.Click(f, "toolStripButtonPlay_Click");
            Spec.Pump(() => vs.PosMarkSecond > 0.2, 2000);
            Assert.True(vs.PosMarkSecond > 0.2);
            // a save that fails keeps the window open with its tags
            string tagFile = Path.Combine(Path.GetDirectoryName(wav), Util.AppParam.SESSION_DIR, "r" + Util.AppParam.BIRDTAG_EXT);
            // A directory at the tag file's path makes the save fail. The prompt is answered Yes,
            // an error dialog follows, and the window stays open.
            Directory.CreateDirectory(tagFile);
            Assert.Equal(new[] { "Tag changes not saved. Save it now ?", "Save tags of '" + wav + "' ERROR." },
                Ui.WithDialogs(() => f.Close(), d => DialogResult.Yes));
            Assert.False(f.IsDisposed);
            Directory.Delete(tagFile);
            // With the directory gone, answering No closes after one prompt and discards the tag,
            // so the next open shows none.
            Assert.Single(Ui.WithDialogs(() => f.Close(), d => DialogResult.No));
            f.Dispose();

            f = Started(wav, out vs);
            Assert.Empty(vs.TagList);
            Tag(vs, 43, 86, 2000, "AMRO");
            // Yes saves and closes after just the prompt.
            Assert.Single(Ui.WithDialogs(() => f.Close(), d => DialogResult.Yes));
            f.Dispose();

            f = Started(wav, out vs);
            Assert.Single(vs.TagList);
            Tag(vs, 129, 172, 5000, "SOSP");
            Spec.Click(f, "saveToolStripMenuItem_Click");
            // After an explicit save, closing asks nothing.
            Assert.Empty(Ui.WithDialogs(() => f.Close()));
            f.Dispose();
        }

        [Fact]
        public void ChangeSpeciesDeletePlayAndClickATag()
        {
            FormMain f = Started(Record(Spec.Dir()), out VSView vs);
            Tag(vs, 43, 86, 2000, "AMRO");
            Tag(vs, 129, 172, 5000, "SOSP");
            BirdTag first = vs.TagList.First();
            BirdTag second = vs.TagList.Last();
            // Change opens a submenu keyed by species code; choosing BLJA changes the same BirdTag
            // instance.
            RightClick(vs, first, "Change").DropDownItems["BLJA"].PerformClick();
            Assert.Equal("BLJA", first.Code);
            RightClick(vs, second, "Delete").PerformClick();
            Assert.Equal(new[] { first }, vs.TagList);
            // With SOSP deleted, only Blue Jay is counted.
            Assert.Equal("Blue Jay: 1\r\n", Ui.Get<TextBox>(f, "textBoxBirdTagStat").Text);

            // Play sounds the tag only, and ends its marking
            var play = Ui.Get<ToolStripButton>(f, "toolStripButtonPlay");
            RightClick(vs, first, "Play").PerformClick();
            // The played tag is held as the playing tag until playback ends.
            Assert.Same(first, Ui.Get<BirdTag>(vs, "m_playingTag"));
            Assert.False(play.Enabled);
            Spec.Pump(() => play.Enabled, 3000);
            // Playback stops at the tag's end; the mark lands no more than 0.3 s after it.
            Assert.InRange(vs.PosMarkSecond, first.TimeSecond + first.Duration, first.TimeSecond + first.Duration + 0.3);
            Assert.Null(Ui.Get<BirdTag>(vs, "m_playingTag"));

            // a click on a tag moves the position to its start
            Spec.Mouse(vs, "OnMouseClick", 60, Spec.Y(vs, 2000));
            // Column 60, at 1 px a chunk, is inside the tag (chunks 43 to 86) at its frequency, so
            // the click moves the mark to the tag's start.
            Assert.Equal(first.TimeSecond, vs.PosMarkSecond);
            Spec.Pump(() => false, 400);
            // A click on a tag starts no delayed playback: after 400 ms Play is still enabled.
            Assert.True(play.Enabled);
            Spec.Close(f);
        }

        [Fact]
        public void PeriodSectionsMarkDeleteAndXmlRoundTrip()
        {
            string wav = Record(Spec.Dir());
            FormMain f = Started(wav, out VSView vs);
            // Shift-drags make period sections and no tags. The first covers chunks 10 to 40; the
            // second is drawn from 150 back to 100 and is stored from its smaller end.
            Drag(vs, 10, 100, 40, 300, true);
            Drag(vs, 150, 200, 100, 200, true);
            Assert.Empty(vs.TagList);
            // Sections alone mark the record as changed.
            Assert.True(f.IsUserDataDirty());
            // A right click at column 20, inside the first section, opens the section menu, and
            // its Delete removes that section.
            Spec.Mouse(vs, "OnMouseDown", 20, 50, MouseButtons.Right);
            Spec.Mouse(vs, "OnMouseUp", 20, 50, MouseButtons.Right);
            Ui.Get<ContextMenuStrip>(vs, "m_sectionMenu").Items["Delete"].PerformClick();
            Spec.Click(f, "toolStripButtonSave_Click");
            Spec.Close(f);

            string folder = Path.Combine(Path.GetDirectoryName(wav), Util.AppParam.SESSION_DIR);
            var sections = VSView.PeriodSectionLoadFromXml(Path.Combine(folder, "r" + Util.AppParam.PERIOD_EXT));
            Assert.Single(sections);
            // The remaining section starts at chunk 100 (2.32 s) and is 50 chunks long (1.16 s).
            Assert.Equal(100 * 1024 / 44100.0, sections[0].StartTimeSecond, 6);
            Assert.Equal(50 * 1024 / 44100.0, sections[0].DurationSecond, 6);
            // The tag file is written even with no tags and loads as an empty list. A missing file
            // loads as null, and converting null gives null.
            Assert.Empty(VSView.TagBirdtagLoadFromXml(Path.Combine(folder, "r" + Util.AppParam.BIRDTAG_EXT)));
            Assert.Null(VSView.TagBirdtagLoadFromXml(Path.Combine(folder, "none.xml")));
            Assert.Null(VSView.PeriodSectionLoadFromXml(Path.Combine(folder, "none.xml")));
            Assert.Null(VSView.ToTagDataCol(null));

            f = Spec.Open(wav, out vs);
            Assert.Single(Ui.Get<System.Collections.Generic.List<Tag.PeriodSection>>(vs, "m_sections"));
            Spec.Close(f);
        }

        [Fact]
        public void LockedAndFinishedRefuseEditsStartedAllows()
        {
            FormMain f = Spec.Open(Record(Spec.Dir()), out VSView vs);
            // A newly opened record is locked: a drag over the tone leaves the species menu empty.
            Assert.True(vs.TagLocked);
            Drag(vs, 43, 300, 86, 400);
            Assert.Empty(Ui.Get<ContextMenuStrip>(vs, "m_speciesMenu").Items);
            Spec.Click(f, "startWorkToolStripMenuItem_Click");
            Tag(vs, 43, 86, 2000, "AMRO");
            // In both the locked and the finished state, deleting, changing and new sections are
            // refused, while playing a tag stays allowed.
            foreach (string status in new[] { "lockWorkToolStripMenuItem_Click", "finishWorkToolStripMenuItem_Click" })
            {
                Spec.Click(f, status);
                Assert.False(RightClick(vs, vs.TagList.First(), "Delete").Enabled);
                Assert.False(RightClick(vs, vs.TagList.First(), "Change").Enabled);
                Assert.True(RightClick(vs, vs.TagList.First(), "Play").Enabled);
                Drag(vs, 100, 10, 150, 10, true);
                Assert.Empty(Ui.Get<System.Collections.Generic.List<Tag.PeriodSection>>(vs, "m_sections"));
            }
            Spec.Close(f);
        }

        [Fact]
        public void WaveLibTagsStandOnTheirClipsAndChangesAreSavedBack()
        {
            string dir = Spec.Dir();
            string session = Directory.CreateDirectory(Path.Combine(dir, "session")).FullName;
            // At 32000 Hz a chunk is 32 ms and a second is 31.25 chunks, so the tones span chunks
            // 31 to 62 and 94 to 125.
            string rec = Spec.Wav(session, "r.wav", 32000, 1, 1, 0, 0, 1, 2000, 0.5, 1, 0, 0, 1, 5000, 0.5, 1, 0, 0);
            FormMain f = Started(rec, out VSView vs);
            Tag(vs, 31, 62, 2000, "AMRO");
            Tag(vs, 94, 125, 5000, "SOSP");
            Spec.Click(f, "toolStripButtonSave_Click");
            Spec.Close(f);
            string lib = Path.Combine(dir, "lib.wav");
            // Exports the session folder to one wave lib file. Each exported clip carries sample
            // offsets and lengths, which are used below to predict where the tags fall.
            var exported = new BaReport(vs.Species).ExportSessionWaveFile(new Util.Session(session), lib, null);
            var clips = exported.Records[0].Tags;

            f = Started(lib, out vs);
            string info = Ui.Get<TextBox>(f, "textBoxWaveFileInfo").Text;
            Assert.Contains("Type: Wave Lib\r\nExported from: \r\n" + session + "\r\nTotal Records: 1\r\nTotal Tags: 2", info);
            BirdTag[] tags = vs.TagList.ToArray();
            // In the lib, the first tag starts at its offset within the first clip.
            Assert.Equal(clips[0].OffsetSamples / 32000.0, tags[0].TimeSecond);
            // The second clip follows the first clip's samples and the silence after them. The
            // second tag therefore sits at that sum plus its own offset, in seconds at 32000 Hz.
            Assert.Equal((clips[0].TotalSamples + clips[0].SilenceSamples + clips[1].OffsetSamples) / 32000.0, tags[1].TimeSecond);
            Assert.Equal(clips[1].DurationSamples / 32000.0, tags[1].Duration);
            // Half a second into each tag the spectrum peaks at that tag's tone, so the tags line
            // up with the audio of their clips.
            Assert.Equal(Spec.Bin(vs, 2000), Spec.Peak(vs.GetChunk((int)((tags[0].TimeSecond + 0.5) * vs.ChunksPerSecond))));
            Assert.Equal(Spec.Bin(vs, 5000), Spec.Peak(vs.GetChunk((int)((tags[1].TimeSecond + 0.5) * vs.ChunksPerSecond))));

            // The lib's length is kept so the test can check that saving the changed tag leaves
            // the file size unchanged.
            long length = new FileInfo(lib).Length;
            RightClick(vs, tags[1], "Change").DropDownItems["BLJA"].PerformClick();
            Spec.Click(f, "toolStripButtonSave_Click");
            // The view is awaited again after the save, before the tags are read.
            Spec.Pump(() => vs.FftProcessor.Processed);
            Assert.Equal(new[] { "AMRO", "BLJA" }, vs.TagList.Select(t => t.Code));
            Spec.Close(f);

            f = Spec.Open(lib, out vs);
            Assert.Equal(new[] { "AMRO", "BLJA" }, vs.TagList.Select(t => t.Code));
            Assert.Equal(tags[1].TimeSecond, vs.TagList.Last().TimeSecond);
            Assert.Equal(length, new FileInfo(lib).Length);
            // the record opened next in the window shows its own tags
            Assert.Empty(Ui.WithDialogs(() => f.OpenWaveFile(rec)));
            // Opening the original record next raises no dialog and shows its own saved tags,
            // still AMRO and SOSP.
            Assert.Equal(new[] { "AMRO", "SOSP" }, vs.TagList.Select(t => t.Code));
            Spec.Close(f);
        }
    }
}
