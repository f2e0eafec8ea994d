/*
 * Drives a SceneCutEditor through EditorHarness. Each test makes a fresh video in its own temp
 * folder and starts the editor on it. Inside the callback it invokes private handlers and methods
 * by name with Call and reads private fields with Field, so the asserts check internal state
 * rather than the screen. All times are built from Frame, one 25 fps frame, so frame counts in the
 * tests map straight onto ticks and onto the hh:mm:ss:ff labels.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Lorvolin.DORTALOR.DORVORO.CNG;
using Xunit;
using static EditorHarness;
using Clip = Lorvolin.DORTALOR.DORVORO.CNG.SceneCutEditor.VideoClip;

// Seek, In/Out, select, select all OK/NG, play and preview on a 4 s, 25 fps video opened with -c.
public class EditTests : IDisposable
{
    /// <summary>
    /// One frame at 25 fps is 10,000,000 ticks a second / 25 = 400,000 ticks (40 ms), so frame n is
    /// new TimeSpan(Frame.Ticks * n).
    /// </summary>
    private static readonly TimeSpan Frame = new TimeSpan(400000);
    /// <summary>
    /// xUnit builds a new instance for every test, so each test gets its own folder, which Dispose
    /// removes with its contents.
    /// </summary>
    private readonly string dir = Path.Combine(Path.GetTempPath(), "EditTests-" + Guid.NewGuid().ToString("N"));
    private readonly string video;

    public EditTests()
    {
        Directory.CreateDirectory(dir);
        video = MakeVideo(dir, "a.mp4", 4);
    }

    public void Dispose()
    {
        Directory.Delete(dir, true);
    }

    // Runs step once the video is open: its last step enables the buttons.
    private void Edit(Action<SceneCutEditor> step, params string[] options)
    {
        // The options are copied first and -c with the video path is appended after them, so extra
        // options such as -g 5 or -d come before -c.
        var args = new List<string>(options) { "-c", video };
        Run(args.ToArray(), editor =>
        {
            // Until the save button is enabled this returns false without running step; step runs
            // only after that, and only then is true returned.
            if (!Opened(editor))
            {
                return false;
            }
            step(editor);
            return true;
        });
    }

    /// <summary>
    /// The save button's Enabled flag is the sign, used throughout these tests, that opening has
    /// finished.
    /// </summary>
    internal static bool Opened(SceneCutEditor editor)
    {
        return Field<Control>(editor, "saveButton").Enabled;
    }

    private static TimeSpan Time(SceneCutEditor editor, string name)
    {
        return Field<TimeSpan>(editor, name);
    }

    private static string Text(SceneCutEditor editor, string label)
    {
        return Field<Label>(editor, label).Text;
    }

    // Select: In and Out at the given frames, then the select button.
    private static void Select(SceneCutEditor editor, int inFrame, int outFrame)
    {
        // The first argument pair is null with 0u, and In and Out come after it; frames 25 and 49
        // are 1.00 s and 1.96 s at 400,000 ticks a frame.
        Call(editor, "SetInOutTime", null, 0u, new TimeSpan(Frame.Ticks * inFrame), 0xFFFFFFFFu, new TimeSpan(Frame.Ticks * outFrame), 0xFFFFFFFFu);
        Call(editor, "selectButton_Click", null, EventArgs.Empty);
    }

    private static Clip.SelectType[] SelectTypes(SceneCutEditor editor)
    {
        var types = new List<Clip.SelectType>();
        // The clips are read in list order, and the asserts compare that array position by
        // position.
        foreach (Clip clip in Field<LinkedList<Clip>>(editor, "editList"))
        {
            types.Add(clip.selectType);
        }
        return types.ToArray();
    }

    [Fact]
    public void SeekMovesByFramesAndHalfSecondsAndThePlayerFollows()
    {
        Edit(editor =>
        {
            // Next frame gives frame 1, and the forward skip then adds 13 frames, reaching frame
            // 14.
            Call(editor, "seekNextFrameButton_Click", null, EventArgs.Empty);
            Call(editor, "seekForwardSkipButton_Click", null, EventArgs.Empty);
            // 0.5 s at 25 fps is 12.5 frames, rounded to 13.
            Assert.Equal(new TimeSpan(Frame.Ticks * 14), Time(editor, "_curTimeSeek"));
            Assert.Equal("00:00:00:14", Text(editor, "seekTimeValLabel"));
            // The back skip removes the same 13 frames, and previous frame then steps from 1 to 0.
            Call(editor, "seekBackSkipButton_Click", null, EventArgs.Empty);
            Call(editor, "seekPrevFrameButton_Click", null, EventArgs.Empty);
            Assert.Equal(TimeSpan.Zero, Time(editor, "_curTimeSeek"));
            // At the start, a previous-frame step is clamped to zero rather than going negative.
            Call(editor, "seekPrevFrameButton_Click", null, EventArgs.Empty);
            Assert.Equal(TimeSpan.Zero, Time(editor, "_curTimeSeek"));
        });
        // With -g 5 the seek time snaps to whole units of 5 frames.
        Edit(editor =>
        {
            // Frame 7 goes down to 5 and frame 8 goes up to 10, so the snap is to the nearest
            // multiple of 5, not always down.
            Call(editor, "SetInOutTime", new TimeSpan(Frame.Ticks * 7), 0xFFFFFFFFu, null, 0u, null, 0u);
            Assert.Equal(new TimeSpan(Frame.Ticks * 5), Time(editor, "_curTimeSeek"));
            Call(editor, "SetInOutTime", new TimeSpan(Frame.Ticks * 8), 0xFFFFFFFFu, null, 0u, null, 0u);
            Assert.Equal(new TimeSpan(Frame.Ticks * 10), Time(editor, "_curTimeSeek"));
        }, "-g", "5");
    }

    [Fact]
    public void SetInAndOutKeepInBeforeOutAndShowTheirPictures()
    {
        Edit(editor =>
        {
            // Seek to 1 s and set In there, then seek to 2 s and set Out, so both labels read
            // whole seconds with a frame field of 00.
            Call(editor, "SetInOutTime", new TimeSpan(0, 0, 1), 0xFFFFFFFFu, null, 0u, null, 0u);
            Call(editor, "setInPosButton_Click", null, EventArgs.Empty);
            Call(editor, "SetInOutTime", new TimeSpan(0, 0, 2), 0xFFFFFFFFu, null, 0u, null, 0u);
            Call(editor, "setOutPosButton_Click", null, EventArgs.Empty);
            Assert.Equal("00:00:01:00", Text(editor, "inTimeValLabel"));
            Assert.Equal("00:00:02:00", Text(editor, "outTimeValLabel"));
            // Single-frame editing counts Out as inclusive.
            Assert.Equal("00:00:01:01", Text(editor, "selectedTimeValLabel"));
            Assert.NotNull(Field<PictureBox>(editor, "inViewPictureBox").Image);
            // Out before In pulls In down to it.
            Call(editor, "SetInOutTime", new TimeSpan(Frame.Ticks * 12), 0xFFFFFFFFu, null, 0u, null, 0u);
            Call(editor, "setOutPosButton_Click", null, EventArgs.Empty);
            Assert.Equal(new TimeSpan(Frame.Ticks * 12), Time(editor, "_curTimeIn"));
            Assert.Equal(Time(editor, "_curTimeIn"), Time(editor, "_curTimeOut"));
            // The frame buttons of the Out view keep In <= Out too.
            Call(editor, "outPrevFrameButton_Click", null, EventArgs.Empty);
            Assert.Equal(Time(editor, "_curTimeOut"), Time(editor, "_curTimeIn"));
        });
    }

    [Fact]
    public void SelectMarksTheRangeReleaseUndoesItAndA31stAreaIsRefused()
    {
        Edit(editor =>
        {
            // Frames 25–49 split the 100-frame video into clips 0–24, 25–49 and 50–99. The 25
            // selected frames make 1 s of play, and the other 75 frames make 3 s of delete time.
            Select(editor, 25, 49);
            Assert.Equal(new[] { Clip.SelectType.NotSelected, Clip.SelectType.Saved, Clip.SelectType.NotSelected }, SelectTypes(editor));
            Assert.Equal(1, Field<int>(editor, "numSelected"));
            Assert.True(Field<bool>(editor, "isSelectButtonOn"));
            Assert.Equal("00:00:01:00", Text(editor, "totalPlayTimeValLabel"));
            Assert.Equal("00:00:03:00", Text(editor, "totalDeleteTimeValLabel"));
            // Pressed again on the same range, select releases it.
            Call(editor, "selectButton_Click", null, EventArgs.Empty);
            // The three clips merge back into one unselected clip.
            Assert.Equal(new[] { Clip.SelectType.NotSelected }, SelectTypes(editor));
            Assert.Equal(0, Field<int>(editor, "numSelected"));
            // The selections at frames 0, 2, …, 58 leave a frame between each other, so they stay
            // 30 separate areas instead of joining.
            for (int n = 0; n < 30; n++)
            {
                Select(editor, n * 2, n * 2);
            }
            Assert.Equal(30, Field<int>(editor, "numSelected"));
            Assert.Empty(Messages);
            // A 31st area at frames 70–71 is refused: the count stays at 30, and exactly one
            // message is recorded.
            Select(editor, 70, 71);
            Assert.Equal(30, Field<int>(editor, "numSelected"));
            Assert.Single(Messages);
            Assert.StartsWith(string.Format(ResTools.GetTextResource("IDS_EDT_ERR_TOO_MUCH_SELECT_AREA"), 30), Messages[0]);
        });
    }

    [Fact]
    public void SelectAllOkAndNgFollowTheMarkersAndAskBeforeClearingEdits()
    {
        // Good 1-2 s, NG 3-4 s.
        File.WriteAllText(video + ".iis", "0 90 0 10000000 20000000 0\n1 20 1 30000000 40000000 0\n");
        // The marker file is written before the editor starts, so it exists when the video is
        // opened; its 1 s and 3 s boundaries split the timeline into four clips.
        Edit(editor =>
        {
            // Clips of other markers stay apart: no marker, good, no marker, NG.
            Call(editor, "selectGoodButton_Click", null, EventArgs.Empty);
            // Only the good clip (1–2 s) becomes Saved, and the NG clip (3–4 s) is left
            // NotSelected.
            Assert.Equal(new[] { Clip.SelectType.NotSelected, Clip.SelectType.Saved, Clip.SelectType.NotSelected, Clip.SelectType.NotSelected }, SelectTypes(editor));
            Assert.Empty(Messages);
            // Now there are edits: the question is answered by closing it, which is not Yes.
            Call(editor, "unselectBadButton_Click", null, EventArgs.Empty);
            Assert.Single(Messages);
            Assert.Equal(new[] { Clip.SelectType.NotSelected, Clip.SelectType.Saved, Clip.SelectType.NotSelected, Clip.SelectType.NotSelected }, SelectTypes(editor));
            // Recomputing the totals after the question was not answered Yes still gives 1 s, the
            // good clip alone.
            Call(editor, "SetTotalPlayAndDeleteTime");
            Assert.Equal("00:00:01:00", Text(editor, "totalPlayTimeValLabel"));
        });
        // In delete mode "all NG" deletes only the NG part.
        Edit(editor =>
        {
            // With -d, all-NG turns only the fourth clip (3–4 s) into Deleted, leaving 4 − 1 = 3 s
            // of play.
            Call(editor, "unselectBadButton_Click", null, EventArgs.Empty);
            Assert.Equal(new[] { Clip.SelectType.NotSelected, Clip.SelectType.NotSelected, Clip.SelectType.NotSelected, Clip.SelectType.Deleted }, SelectTypes(editor));
            Assert.Equal("00:00:03:00", Text(editor, "totalPlayTimeValLabel"));
        }, "-d");
    }

    [Fact]
    public void PlayFollowsThePositionAndReturnsToTheStartAtTheEnd()
    {
        // started makes the opening branch run only once, and moved records whether any later call
        // saw the seek time past zero.
        bool started = false, moved = false;
        Run(new[] { "-c", video }, editor =>
        {
            if (!started)
            {
                if (!Opened(editor))
                {
                    return false;
                }
                started = true;
                Call(editor, "playButton_Click", null, EventArgs.Empty);
                Assert.True(Field<bool>(editor, "isPlaying"));
                return false;
            }
            moved |= Time(editor, "_curTimeSeek") > TimeSpan.Zero;
            // At the end of the video the timer stops playing and seeks back to 0.
            return !Field<bool>(editor, "isPlaying");
        });
        // This is checked after Run returns, so playback must have moved the seek time at least
        // once before it stopped.
        Assert.True(moved);
    }

    [Fact]
    public void PreviewPlaysOnlyTheChosenPartsAndWarnsOnAShortOne()
    {
        Edit(editor =>
        {
            // With nothing selected, preview stays off and one message is recorded.
            Call(editor, "previewButton_Click", null, EventArgs.Empty);
            Assert.False(Field<bool>(editor, "isPreviewing"));
            Assert.Single(Messages);
            Select(editor, 25, 49);
            // Selecting frames 25–49 gives one play-list entry from 25 × 400,000 = 10,000,000 to
            // 50 × 400,000 = 20,000,000 ticks, so its end lies just past frame 49; a second
            // message is recorded as preview starts.
            Call(editor, "previewButton_Click", null, EventArgs.Empty);
            Assert.True(Field<bool>(editor, "isPreviewing"));
            Assert.Equal(2, Messages.Count);
            var list = Field<IList>(editor, "curPlayList");
            Assert.Single(list);
            Assert.Equal(10000000L, (long)list[0].GetType().GetField("startTime").GetValue(list[0]));
            Assert.Equal(20000000L, (long)list[0].GetType().GetField("endTime").GetValue(list[0]));
            // Pressing preview again turns it off, and curPlayList is once more the very same list
            // object as allPlayList, not a copy.
            Call(editor, "previewButton_Click", null, EventArgs.Empty);
            Assert.False(Field<bool>(editor, "isPreviewing"));
            Assert.Same(Field<IList>(editor, "allPlayList"), Field<IList>(editor, "curPlayList"));
        });
    }

    [Fact]
    public void RulesTheEditsRestOn()
    {
        Edit(editor =>
        {
            Select(editor, 25, 49);
            // CheckSelectType: a run of one type from a clip start to a clip's last frame.
            var type = Clip.SelectType.NotSelected;
            Func<int, int, int> check = (inFrame, outFrame) => (int)Call(editor, "CheckSelectType", new TimeSpan(Frame.Ticks * inFrame), new TimeSpan(Frame.Ticks * outFrame), type);
            // With clip 25–49 selected, the results are: 0 for exactly that clip, -1 when In (24)
            // is not a clip start, -2 when Out (48) is not a clip's last frame, and -3 for 0–99,
            // which covers all three clips.
            Assert.Equal(0, check(25, 49));
            Assert.Equal(-1, check(24, 49));
            Assert.Equal(-2, check(25, 48));
            Assert.Equal(-3, check(0, 99));
            // ReconstructEditList numbers the clips in order.
            var numbers = new List<int>();
            foreach (Clip clip in Field<LinkedList<Clip>>(editor, "editList"))
            {
                numbers.Add(clip.clipNo);
            }
            Assert.Equal(new[] { 0, 1, 2 }, numbers.ToArray());
            // TimeSpanToString: the last field counts frames within the second.
            Assert.Equal("00:00:01:03", Call(editor, "TimeSpanToString", new TimeSpan(Frame.Ticks * 28)));
            // SearchTimeInPlayList: time on the timeline to time in the joined play list.
            var playTime = typeof(SceneCutEditor).GetNestedType("PlayTime", System.Reflection.BindingFlags.NonPublic);
            var list = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(playTime));
            foreach (long[] range in new[] { new long[] { 0, 10 }, new long[] { 20, 30 } })
            {
                object entry = Activator.CreateInstance(playTime);
                playTime.GetField("startTime").SetValue(entry, range[0]);
                playTime.GetField("endTime").SetValue(entry, range[1]);
                list.Add(entry);
            }
            // 25 lies 5 into the second part, after the first part's 10, so it maps to 10 + 5 =
            // 15.
            Assert.Equal(15L, Call(editor, "SearchTimeInPlayList", list, 25L));
            // 15 falls in the gap between the parts, and 40 lies past the last one; both give 10,
            // which is the length of the first part.
            Assert.Equal(10L, Call(editor, "SearchTimeInPlayList", list, 15L));
            Assert.Equal(10L, Call(editor, "SearchTimeInPlayList", list, 40L));
        });
    }
}
