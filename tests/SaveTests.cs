/*
 * Drives the editor's save path end to end. ffmpeg builds small test videos in a separate
 * temporary folder for each test, and the editor or a SaveDialog runs on the UI thread. Results
 * are checked through ffprobe durations and widths and by reading back the content-info files the
 * save writes. Modal message boxes and cancel confirmations are answered by a WinForms timer that
 * ticks while ShowDialog pumps messages, and it records each box's text so tests can assert what
 * was shown. Private members are reached by reflection, and unmanaged scene parts are allocated
 * through Module1.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Lorvolin.DORTALOR.DORVORO.CNG;
using Xunit;

// The editor's save path, SaveDialog.SaveFile with its cancel, CheckMinSaveDuration
// and CreatePlaylistContFile, on videos made with ffmpeg.
public class SaveTests : IDisposable
{
    /// <summary>
    /// Instance-only non-public lookup, used for dialog fields such as cancelButton and msgbox_text
    /// and for the editor's CheckMinSaveDuration.
    /// </summary>
    const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;

    /// <summary>
    /// Loads the texts once before any test runs, because several assertions compare recorded
    /// messages with ResTools texts.
    /// </summary>
    static SaveTests()
    {
        TextResourceTests.LoadTexts();
    }

    /// <summary>
    /// Runs a tool and returns its standard output, failing the test unless it exits with 0. The
    /// output is read to the end before WaitForExit, because waiting first could block forever once
    /// the redirected pipe fills.
    /// </summary>
    static string Run(string program, string args)
    {
        var start = new ProcessStartInfo(program, args) { UseShellExecute = false, RedirectStandardOutput = true };
        using (Process process = Process.Start(start))
        {
            string output = process.StandardOutput.ReadToEnd();
            process.WaitForExit();
            Assert.Equal(0, process.ExitCode);
            return output;
        }
    }

    /// <summary>
    /// xUnit builds a new instance for every test, so each test gets its own empty folder, which
    /// the constructor creates and Dispose removes with everything in it.
    /// </summary>
    private readonly string dir = Path.Combine(Path.GetTempPath(), "SaveTests-" + Guid.NewGuid().ToString("N"));

    public SaveTests()
    {
        Directory.CreateDirectory(dir);
    }

    public void Dispose()
    {
        Directory.Delete(dir, true);
    }

    string MakeVideo(int seconds, string size)
    {
        return EditorHarness.MakeVideo(dir, "src.mp4", seconds, size);
    }

    /// <summary>
    /// Length of a video in seconds as ffprobe prints it, parsed with the invariant culture so the
    /// decimal point is read the same under any user culture.
    /// </summary>
    static double Duration(string video)
    {
        return double.Parse(Run("ffprobe", "-v error -show_entries format=duration -of csv=p=0 \"" + video + "\""), CultureInfo.InvariantCulture);
    }

    // The elements of a content info, read through the engine's content-info reader.
    static unsafe List<(string, long, long)> ReadCont(string file)
    {
        // The wrapper is allocated with the engine's allocator at the struct's size, initialised,
        // and opened on the file, where 0 means success. It is deleted only after every element
        // has been copied out as (real file, in time, out time).
        var reader = Module1.ContentInfoReaderWrapperInit((CContentInfoReaderWrapper*)Module1.@new((uint)sizeof(CContentInfoReaderWrapper)));
        Assert.Equal(0, Module1.ContentInfoReaderOpen(reader, file));
        var elements = new List<(string, long, long)>();
        for (int n = 0; n < Module1.ContentInfoReaderGetCount(reader); n++)
        {
            long inTime = 0, outTime = 0;
            Module1.ContentInfoReaderGetElement(reader, n, ref inTime, ref outTime);
            elements.Add((Module1.ContentInfoReaderGetRealFile(reader, n), inTime, outTime));
        }
        Module1.ContentInfoReaderWrapperDelete(reader, 1u);
        return elements;
    }

    // A timer that runs step on each tick and closes message boxes, keeping their texts.
    static Timer Driver(List<string> shown, Action step)
    {
        // A WinForms timer ticks on the UI thread's message loop, so it keeps running while a
        // modal ShowDialog or message box is open; callers dispose it with using.
        var timer = new Timer { Interval = 20 };
        timer.Tick += (s, e) =>
        {
            foreach (Form f in Application.OpenForms)
            {
                // Boxes are found by type name and their text is taken from a private field. At
                // most one box is closed per tick, and step still runs on every tick.
                if (f.GetType().Name == "MessageBoxForm")
                {
                    shown.Add((string)f.GetType().GetField("msgbox_text", Private).GetValue(f));
                    f.Close();
                    break;
                }
            }
            step();
        };
        timer.Start();
        return timer;
    }

    // Runs the program with args; once the video is open, selects In..Out and presses save.
    static List<string> SaveWithEditor(string[] args, TimeSpan inTime, TimeSpan outTime)
    {
        // The callback returns false while the video is not yet open, and returns true once In and
        // Out are set, the range is selected and save is pressed, in that order.
        EditorHarness.Run(args, editor =>
        {
            if (!EditTests.Opened(editor))
            {
                return false;
            }
            EditorHarness.Call(editor, "SetInOutTime", inTime, 0xFFFFFFFFu, inTime, 0xFFFFFFFFu, outTime, 0xFFFFFFFFu);
            EditorHarness.Call(editor, "selectButton_Click", null, EventArgs.Empty);
            EditorHarness.Call(editor, "saveButton_Click", null, EventArgs.Empty);
            return true;
        });
        return EditorHarness.Messages;
    }

    [Fact]
    public void SaveWritesTheChosenPartAsANewVideoAndListsIt()
    {
        string video = MakeVideo(6, "160x120");
        string folder = Path.Combine(Path.GetDirectoryName(video), "out");
        string list = Path.Combine(Path.GetDirectoryName(video), "list.txt");

        // -f saves at once and closes; -p adds the postfix to the name.
        Assert.Empty(SaveWithEditor(new[] { "-c", video, "-f", folder, "-o", list, "-p" }, TimeSpan.FromSeconds(1), TimeSpan.FromSeconds(3)));

        // In..Out takes the Out frame too: 2 s and one frame.
        string saved = Path.Combine(folder, "src_cut.mp4");
        // The list is read as UTF-16 (Encoding.Unicode) and must hold exactly one line: the saved
        // video's full path.
        Assert.Equal(new[] { saved }, File.ReadAllLines(list, Encoding.Unicode));
        // 1 s to 3 s plus one frame gives about 2.04 s; the range allows a small tolerance on
        // either side.
        Assert.InRange(Duration(saved), 2.02, 2.06);
        // The saved video gets a .cont beside it with one element covering all of it. Times count
        // 10,000,000 per second, so 20,400,000 is 2.04 s.
        Assert.Equal(new[] { (saved, 0L, 20400000L) }, ReadCont(Path.Combine(folder, "src_cut.cont")));
    }

    [Fact]
    public void SaveTakesThePartFromItsOwnScene()
    {
        // A 4 s, 320-wide first scene and a 3 s, 160-wide second scene are joined by a
        // hand-written content info, one tab-separated line per scene, whose out times 40,000,000
        // and 30,000,000 are 4 s and 3 s.
        MakeVideo(4, "320x240");
        EditorHarness.MakeVideo(dir, "second.mp4", 3, "160x120");
        File.WriteAllText(Path.Combine(dir, "two.cont"), "real\t0\t40000000\tsrc.mp4\nreal\t0\t30000000\tsecond.mp4\n");

        // A part only in the second scene is cut from the second video.
        SaveWithEditor(new[] { "-c", Path.Combine(dir, "two.cont"), "-f", Path.Combine(dir, "out") }, TimeSpan.FromSeconds(4.5), TimeSpan.FromSeconds(6.6));
        Assert.Empty(EditorHarness.Messages);
        // In..Out from 4.5 s to 6.6 s lies past the first scene's 4 s, so the output is named
        // after second.mp4. Its width of 160 rather than 320 shows which video it was cut from.
        Assert.Equal("160", Run("ffprobe", "-v error -show_entries stream=width -of csv=p=0 \"" + Path.Combine(dir, "out", "second.mp4") + "\"").Trim());
    }

    [Fact]
    public void YouTubeModeListsAPlayListOfTheKeptParts()
    {
        string video = MakeVideo(6, "160x120");
        string list = Path.Combine(Path.GetDirectoryName(video), "list.txt");
        // Out time of the single element read from the plain video, that is, its full length; it
        // is expected as the end of the second kept part.
        long end = ReadCont(video)[0].Item3;

        // -y marks the range to cut; the play list holds the parts before and after it.
        Assert.Empty(SaveWithEditor(new[] { "-c", video, "-y", "-o", list }, TimeSpan.FromSeconds(2), TimeSpan.FromSeconds(3)));

        string[] lines = File.ReadAllLines(list, Encoding.Unicode);
        Assert.Single(lines);
        Assert.Equal(".cont", Path.GetExtension(lines[0]));
        // Cutting 2 s to 3 s, Out frame included, keeps 0 to 20,000,000 and resumes at 30,400,000
        // (3.04 s, one frame after Out), running up to the video's end.
        Assert.Equal(new[] { (video, 0L, 20000000L), (video, 30400000L, end) }, ReadCont(lines[0]));
    }

    /// <summary>
    /// Shows a SaveDialog for one part of the scene, writing into folder, and answers the cancel
    /// confirmation with answer; every message box text is appended to shown.
    /// </summary>
    static unsafe SaveDialog SaveWithDialog(Scene scene, _SCStrmInfo* parts, string folder, DialogResult answer, List<string> shown)
    {
        SaveDialog dlg = null;
        IntPtr list = (IntPtr)parts;
        EditorHarness.OnUiThread(() =>
        {
            // The dialog saves the single part in contStrmList. The pointer enters the lambda as
            // an IntPtr and is cast back here.
            dlg = new SaveDialog { numContStrmList = 1, contStrmList = (_SCStrmInfo*)list, firstScene = scene, presetOutputFolder = folder };
            // The save starts when the dialog shows; cancel is pressed right after, and the
            // confirmation gets the answer.
            dlg.Shown += (s, e) => ((Button)typeof(SaveDialog).GetField("cancelButton", Private).GetValue(dlg)).PerformClick();
            using (Driver(shown, () =>
            {
                foreach (Form f in Application.OpenForms)
                {
                    if (f is CancelMessageDlg)
                    {
                        // Setting DialogResult on a modal form closes it, which hands answer back
                        // to the save that asked for confirmation.
                        f.DialogResult = answer;
                        break;
                    }
                }
            }))
            {
                // ShowDialog blocks until the dialog closes, and the using then disposes the timer
                // so it stops polling.
                dlg.ShowDialog();
            }
        });
        return dlg;
    }

    // The editor's scene for a whole video, and the part 0..endTime of it to save.
    static unsafe Scene NewScene(string video, long endTime, out _SCStrmInfo* parts)
    {
        // The scene owns a content-info reader opened on the video itself. The single part takes
        // its stream reader from the wrapper's first pointer field and spans 0 to endTime.
        var scene = new Scene { sceneFileName = video };
        scene.contentInfoReaderWrapper = Module1.ContentInfoReaderWrapperInit((CContentInfoReaderWrapper*)Module1.@new((uint)sizeof(CContentInfoReaderWrapper)));
        Assert.Equal(0, Module1.ContentInfoReaderOpen(scene.contentInfoReaderWrapper, video));
        parts = (_SCStrmInfo*)Module1.@new((uint)sizeof(_SCStrmInfo));
        parts->strm = *(IStreamInfoReaderWrapper**)scene.contentInfoReaderWrapper;
        parts->startTime = 0;
        parts->endTime = endTime;
        return scene;
    }

    [Fact]
    public unsafe void DialogOffersTheFolderListOrTheVideosFolderAndChecksTheSubFolder()
    {
        string video = MakeVideo(2, "160x120");
        string root = Path.Combine(dir, "hdd");
        var shown = new List<string>();
        _SCStrmInfo* parts;
        Scene scene = NewScene(video, 10000000, out parts);
        IntPtr list = (IntPtr)parts;
        // Each call shows a fresh dialog and, once it is shown, types each name in turn and
        // presses start; a null name keeps the text box's current value. Boxes raised by refused
        // names are closed and recorded by the Driver.
        Func<string[], SaveDialog> save = names =>
        {
            SaveDialog dlg = null;
            EditorHarness.OnUiThread(() =>
            {
                dlg = new SaveDialog { numContStrmList = 1, contStrmList = (_SCStrmInfo*)list, firstScene = scene };
                var text = (TextBox)typeof(SaveDialog).GetField("targetFolderTextBox", Private).GetValue(dlg);
                var start = (Button)typeof(SaveDialog).GetField("startButton", Private).GetValue(dlg);
                dlg.Shown += (s, e) =>
                {
                    foreach (string name in names)
                    {
                        text.Text = name ?? text.Text;
                        start.PerformClick();
                    }
                };
                using (Driver(shown, () => { }))
                {
                    dlg.ShowDialog();
                }
            });
            return dlg;
        };
        // A Path0 value under this key gives the dialog a folder list containing root. It is
        // deleted in finally so that the later dialog sees no list even if an assertion fails.
        using (var key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(@"SOFTWARE\Lorvolin\DORTALOR\DORVORO\Settings\Device\HDD"))
        {
            key.SetValue("Path0", root);
            try
            {
                // With a folder list a sub-folder is asked for: a separator and an empty name are refused.
                SaveDialog dlg = save(new[] { "a/b", " ", "cut" });
                // The two refusals and the success message appear in the order the names were
                // tried; only "cut" is accepted, so the video lands in root\cut.
                Assert.Equal(3, shown.Count);
                Assert.StartsWith(string.Format(ResTools.GetTextResource("IDS_ERR_INVALID_CHAR_IN_FOLDER_NAME"), '/'), shown[0]);
                Assert.StartsWith(ResTools.GetTextResource("IDS_ERR_FOLDER_NOSELECT"), shown[1]);
                Assert.Equal(string.Format(ResTools.GetTextResource("IDS_EDT_FILE_SAVE_OK"), "src"), shown[2]);
                Assert.Equal(Path.Combine(root, "cut", "src.mp4"), dlg.outputFileName);
                Assert.True(File.Exists(dlg.outputFileName));
            }
            finally
            {
                key.DeleteValue("Path0");
            }
        }
        // Without one, the video's own folder is the target, and the source's name is taken.
        SaveDialog plain = save(new string[] { null });
        // The source is itself dir\src.mp4, so that name is already taken there and _1 is
        // appended.
        Assert.Equal(Path.Combine(dir, "src_1.mp4"), plain.outputFileName);
        scene.Dispose();
    }

    [Fact]
    public unsafe void CancelAsksFirstAndRemovesWhatItWrote()
    {
        string video = MakeVideo(30, "640x480");
        string folder = Path.Combine(Path.GetDirectoryName(video), "out");
        var shown = new List<string>();
        _SCStrmInfo* parts;
        // The part runs 0 to 290,000,000, which is 29 s of the 30 s video.
        Scene scene = NewScene(video, 290000000, out parts);

        // No keeps saving.
        SaveDialog kept = SaveWithDialog(scene, parts, folder, DialogResult.No, shown);
        // Answering No leaves canceled false and endState 0, and the output keeps the source's
        // name.
        Assert.False(kept.canceled);
        Assert.Equal(0, kept.endState);
        Assert.Equal(Path.Combine(folder, "src.mp4"), kept.outputFileName);

        // Yes cancels: the second save, under a new name, leaves nothing, and the first stays.
        SaveDialog canceled = SaveWithDialog(scene, parts, folder, DialogResult.Yes, shown);
        Assert.True(canceled.canceled);
        Assert.Equal(Path.Combine(folder, "src_1.mp4"), canceled.outputFileName);
        // shown spans both runs, so the No run raised no message box and the Yes run raised only
        // the cancel notice.
        Assert.Equal(new[] { "Saving was canceled." }, shown);
        string[] names = Array.ConvertAll(Directory.GetFiles(folder), Path.GetFileName);
        Array.Sort(names);
        // Only the first save's video and its .cont remain; nothing named src_1 is left behind.
        Assert.Equal(new[] { "src.cont", "src.mp4" }, names);
        // The kept file is complete: 29 s within 20 ms.
        Assert.InRange(Duration(kept.outputFileName), 28.98, 29.02);
        scene.Dispose();
    }

    [Fact]
    public void EveryPartMustLastTheMinimumSaveTime()
    {
        // PlayTime is a private nested type, so its list is built through reflection, and
        // startTime and endTime are set on each instance before it is added.
        Type playTime = typeof(SceneCutEditor).GetNestedType("PlayTime", BindingFlags.NonPublic);
        var list = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(playTime));
        Action<long, long> add = (start, end) =>
        {
            object part = Activator.CreateInstance(playTime);
            playTime.GetField("startTime").SetValue(part, start);
            playTime.GetField("endTime").SetValue(part, end);
            list.Add(part);
        };
        MethodInfo check = typeof(SceneCutEditor).GetMethod("CheckMinSaveDuration", Private);
        EditorHarness.OnUiThread(() =>
        {
            var editor = new SceneCutEditor();
            // The out value is the length of all parts together, for the zero and maximum checks.
            add(0, 20000000);
            add(50000000, 80000000);
            // The arguments are the parts, the minimum in seconds and the out total; Invoke writes
            // the out value back into args[2].
            object[] args = { list, 2, 0L };
            Assert.True((bool)check.Invoke(editor, args));
            // 2 s plus 3 s gives 50,000,000.
            Assert.Equal(50000000L, args[2]);

            // A part one tick short of 2 s fails; with a minimum of 0 it passes.
            add(90000000, 109999999);
            Assert.False((bool)check.Invoke(editor, args));
            args[1] = 0;
            Assert.True((bool)check.Invoke(editor, args));
            // 50,000,000 plus the third part's 19,999,999 gives 69,999,999.
            Assert.Equal(69999999L, args[2]);
            editor.Dispose();
        });
    }
}
