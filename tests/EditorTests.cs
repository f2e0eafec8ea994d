/*
 * Drives the editor end to end through the harness's Run, which starts it with a command line and
 * hands the live form to a callback. The callback returns false while the awaited state is not
 * there yet, such as an opened video or a reported message, and true once its asserts have run.
 * Each test gets its own temp folder for generated videos, .iis marker files and .cont play lists.
 * Private controls and handlers are reached by name through Field and Call, so renaming one in the
 * editor breaks these tests.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Lorvolin.DORTALOR.DORVORO.CNG;
using Xunit;
using static EditorHarness;

// The editor started through Module1.main: options, window, and opening a video.
public class EditorTests : IDisposable
{
    /// <summary>
    /// A fresh GUID per instance keeps repeated or parallel runs apart; xUnit builds a new instance
    /// for every test, so each Fact gets its own folder.
    /// </summary>
    private readonly string dir = Path.Combine(Path.GetTempPath(), "EditorTests-" + Guid.NewGuid().ToString("N"));

    public EditorTests()
    {
        Directory.CreateDirectory(dir);
    }

    public void Dispose()
    {
        // Recursive, so every generated video and side file goes with the folder.
        Directory.Delete(dir, true);
    }

    [Fact]
    public void StartParsesTheOptionsIntoTheEditorAndLaysItOut()
    {
        // With an input file the taskbar button shows only by -t.
        string video = MakeVideo(dir, "a.mp4", 1);
        // Every option at once: -d picks delete mode, -g the frame unit, -o the list file, -f the
        // output folder, -n the file limit and -x the seconds limit, while -p, -t, -z and -i turn
        // on the four flags checked together below.
        Run(new[] { "-d", "-c", video, "-g", "3", "-o", "list.txt", "-p", "-f", "out", "-n", "5", "-t", "-z", "-i", "-w", "123", "-x", "90" }, editor =>
        {
            Assert.Equal(SceneCutEditor.VideoClip.SelectType.Deleted, editor.EditType);
            Assert.Equal(3, editor.EditFrameUnit);
            Assert.Equal("list.txt", editor.OutputListFileName);
            Assert.Equal("out", editor.PresetOutputFolder);
            Assert.True(editor.UsePostfix && editor.ShowInTaskbar && editor.TopMost && editor.NeverShowIIS);
            Assert.Equal(5, editor.NumMaxCreateFile);
            Assert.Equal(90, editor.MaxSaveSeconds);
            // -w without -m notifies the parent with the default message.
            Assert.Equal(1147u, editor.NotifyShowMessage);
            // Tooltips come from the text resources, by mode.
            var toolTip = Field<ToolTip>(editor, "sceneCutEditorToolTip");
            // The expected text is read from the same resources as the editor's, so the check
            // follows any change to the resource string.
            Assert.Equal(ResTools.GetTextResource("IDS_SCE_TOOLTIP_DEL_EXEC"), toolTip.GetToolTip(Field<Control>(editor, "saveButton")));
            // A positive width shows that layout already ran during start.
            Assert.True(Field<Control>(editor, "playViewPanel").Width > 0);
            return true;
        });
        // -r after -d wins; with no input file the editor shows in the taskbar and waits.
        Run(new[] { "-d", "-r" }, editor =>
        {
            Assert.Equal(SceneCutEditor.VideoClip.SelectType.Saved, editor.EditType);
            Assert.True(editor.ShowInTaskbar);
            // Without -c the scene list exists but stays empty, so code reading it must expect
            // zero scenes.
            Assert.Empty(Field<List<Scene>>(editor, "sceneList"));
            return true;
        });
    }

    [Fact]
    public void WindowMaximizesAndIsDraggedByItsTitleBar()
    {
        // An empty argument array starts the editor with no input and default options.
        Run(new string[0], editor =>
        {
            // Xvfb has no window manager to apply the state: the button and border show the switch.
            Call(editor, "maximizeButton_Click", null, EventArgs.Empty);
            // After maximizing, the button shows the restore images and the form is borderless.
            Assert.Same(Field<ImageList>(editor, "normalizeButtonImageList"), Field<ExButtonControl>(editor, "maximizeButton").ExButtonImageList);
            Assert.Equal(FormBorderStyle.None, editor.FormBorderStyle);
            // Reset to normal so the drag moves a normal window; the start point is read after
            // this.
            editor.WindowState = FormWindowState.Normal;
            Point start = editor.Location;
            // Pressing at (10,10) and moving to (30,15) must move the form by the pointer's
            // travel, (20,5), not to the pointer's coordinates.
            Call(editor, "titleBarBase_MouseDown", null, new MouseEventArgs(MouseButtons.Left, 1, 10, 10, 0));
            Call(editor, "titleBarBase_MouseMove", null, new MouseEventArgs(MouseButtons.Left, 0, 30, 15, 0));
            Call(editor, "titleBarBase_MouseUp", null, new MouseEventArgs(MouseButtons.Left, 1, 30, 15, 0));
            // A move after release, even far away, must leave the form where the drag put it,
            // which shows MouseUp ended the drag.
            Call(editor, "titleBarBase_MouseMove", null, new MouseEventArgs(MouseButtons.None, 0, 90, 90, 0));
            Assert.Equal(new Point(start.X + 20, start.Y + 5), editor.Location);
            return true;
        });
    }

    [Fact]
    public void OpenShowsClipsTimesPicturesAndQualityMarkers()
    {
        string video = MakeVideo(dir, "a.mp4", 4);
        // Good 1-2 s, NG (camera shake, class 5) 3-3.5 s.
        File.WriteAllText(video + ".iis", "0 90 0 10000000 20000000 0\n1 20 5 30000000 35000000 0\n");
        Run(new[] { "-c", video }, editor =>
        {
            // Until the video is open the callback reports not ready.
            if (!EditTests.Opened(editor))
            {
                return false;
            }
            var clips = Field<LinkedList<SceneCutEditor.VideoClip>>(editor, "editList");
            var types = new List<SceneCutEditor.VideoClip.IISType>();
            foreach (var clip in clips)
            {
                Assert.NotNull(clip.thumbnailPanel.pictureBox.Image);
                types.Add(clip.iisType);
            }
            // Markers cut the timeline into five clips: before 1 s, the good 1-2 s, the gap 2-3 s,
            // the NG 3-3.5 s and the rest to 4 s, the unmarked ones typed None.
            Assert.Equal(new[] { SceneCutEditor.VideoClip.IISType.None, SceneCutEditor.VideoClip.IISType.GOOD, SceneCutEditor.VideoClip.IISType.None, SceneCutEditor.VideoClip.IISType.NG_Tebure, SceneCutEditor.VideoClip.IISType.None }, types.ToArray());
            Assert.Equal(new TimeSpan(0, 0, 4), Field<TimeSpan>(editor, "totalTime"));
            Assert.Equal("00:00:00:00", Field<Label>(editor, "inTimeValLabel").Text);
            // The out label shows the start of the last frame, one frame short of the 4 s total.
            Assert.Equal("00:00:03:24", Field<Label>(editor, "outTimeValLabel").Text);
            Assert.Equal("00:00:04:00", Field<Label>(editor, "totalDeleteTimeValLabel").Text);
            // The out view holds a frame at the full 320x240 source size; only the display scales
            // it.
            Assert.Equal(new Size(320, 240), Field<PictureBox>(editor, "outViewPictureBox").Image.Size);
            // The in/out views scale the whole frame into their boxes.
            Assert.True(Field<PictureBox>(editor, "inViewPictureBox").SizeMode == PictureBoxSizeMode.Zoom && Field<PictureBox>(editor, "outViewPictureBox").SizeMode == PictureBoxSizeMode.Zoom);
            Assert.True(Field<Control>(editor, "selectGoodButton").Enabled && Field<Control>(editor, "unselectBadButton").Enabled);

            // A dropped play list replaces the video: one scene per element.
            File.WriteAllText(Path.Combine(dir, "two.cont"), "real\t0\t10000000\ta.mp4\nreal\t20000000\t40000000\ta.mp4\n");
            var drop = new DataObject(DataFormats.FileDrop, new[] { Path.Combine(dir, "two.cont") });
            // Built as a file drop, so the handler takes the same path as a drag from the shell.
            Call(editor, "SceneCutEditor_DragDrop", null, new DragEventArgs(drop, 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy));
            // After the drop the input type is 1, the value the editor uses here for play list
            // input.
            Assert.Equal(1, editor.InputFileType);
            Assert.Equal(2, Field<List<Scene>>(editor, "sceneList").Count);
            // Total time is the sum of the elements: 0-1 s plus 2-4 s gives 3 s.
            Assert.Equal(new TimeSpan(0, 0, 3), Field<TimeSpan>(editor, "totalTime"));
            // The title shows the play list's file name, not the video's.
            Assert.Equal("two.cont", Field<Label>(editor, "sceneTitleValLabel").Text);
            // Markers count in the file's time: the NG part 3-3.5 s is 1-1.5 s into the second scene.
            types.Clear();
            foreach (var clip in clips)
            {
                types.Add(clip.iisType);
            }
            // In list time the first scene 0-1 s has no marker, since the good one at 1-2 s falls
            // in the cut gap; the second scene runs 1-3 s, so its NG part lands at 2-2.5 s and
            // splits it into three clips.
            Assert.Equal(new[] { SceneCutEditor.VideoClip.IISType.None, SceneCutEditor.VideoClip.IISType.None, SceneCutEditor.VideoClip.IISType.NG_Tebure, SceneCutEditor.VideoClip.IISType.None }, types.ToArray());
            // The third clip starts at 2 s: the 1 s first scene plus 1 s into the second.
            Assert.Equal(new TimeSpan(0, 0, 2), clips.First.Next.Next.Value.startTime_Video);
            return true;
        });
        // Messages collects what the editor reported; neither the open nor the drop may add
        // anything.
        Assert.Empty(Messages);
    }

    [Fact]
    public void FileThatCannotBeOpenedIsReportedAndTheEditorStaysUsable()
    {
        // Text under a video extension, so the open fails on the content, not on a missing file.
        File.WriteAllText(Path.Combine(dir, "broken.mp4"), "not a video");
        Run(new[] { "-c", Path.Combine(dir, "broken.mp4") }, editor =>
        {
            // Waits until the failure has been reported before checking the editor state.
            if (Messages.Count == 0)
            {
                return false;
            }
            // After the failed open no scenes are loaded and the close button still works.
            Assert.Empty(Field<List<Scene>>(editor, "sceneList"));
            Assert.True(Field<Control>(editor, "closeButton").Enabled);
            return true;
        });
        // The first message carries the editor's error prefix.
        Assert.Contains("-E-SCE", Messages[0]);
    }
}
