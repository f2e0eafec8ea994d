using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using Lorvolin.DORTALOR.DORVORO.CNG;
using Xunit;

// Runs the program as its users start it: Module1.main with options. On each idle turn of its UI
// thread, a message box is read and closed, and otherwise `step` gets the editor; when step
// returns true the editor closes.
internal static class EditorHarness
{
    internal static readonly List<string> Messages = new List<string>();
    private static readonly BlockingCollection<Action> uiQueue = new BlockingCollection<Action>();

    static EditorHarness()
    {
        var ui = new Thread(() =>
        {
            foreach (Action action in uiQueue.GetConsumingEnumerable())
            {
                action();
            }
        });
        ui.IsBackground = true;
        ui.SetApartmentState(ApartmentState.STA);
        ui.Start();
    }

    // Mono's Windows Forms keeps to one thread: every test that makes a form runs it here.
    internal static void OnUiThread(Action action)
    {
        ExceptionDispatchInfo failure = null;
        var done = new ManualResetEventSlim();
        uiQueue.Add(() =>
        {
            try
            {
                action();
            }
            catch (Exception ex)
            {
                failure = ExceptionDispatchInfo.Capture(ex is TargetInvocationException ? ex.InnerException : ex);
            }
            done.Set();
        });
        Assert.True(done.Wait(TimeSpan.FromMinutes(1)), "the UI thread did not finish");
        failure?.Throw();
    }

    internal static void Run(string[] args, Func<SceneCutEditor, bool> step)
    {
        TextResourceTests.LoadTexts();
        Messages.Clear();
        ExceptionDispatchInfo failure = null;
        bool inStep = false;
        EventHandler idle = null;
        idle = (s, e) =>
        {
            Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm");
            if (box != null)
            {
                Messages.Add((string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box));
                box.Close();
                return;
            }
            var editor = Application.OpenForms["SceneCutEditor"] as SceneCutEditor;
            // A message box shown by the step runs its own loop: the step is not entered again. Nor
            // is it entered from the loop of a dialog the program shows (the open progress), which
            // the user cannot leave for the editor.
            if (editor == null || !editor.Visible || inStep || Application.OpenForms.Count > 1
                || new StackTrace().GetFrames().Any(f => f.GetMethod()?.Name == "ShowDialog"))
            {
                return;
            }
            bool done = true;
            try
            {
                inStep = true;
                done = step(editor);
            }
            catch (Exception ex)
            {
                failure = ExceptionDispatchInfo.Capture(ex is TargetInvocationException ? ex.InnerException : ex);
            }
            inStep = false;
            if (done && !editor.IsDisposed)
            {
                editor.Close();
            }
        };
        OnUiThread(() =>
        {
            Application.Idle += idle;
            try
            {
                Module1.main(args);
            }
            finally
            {
                Application.Idle -= idle;
            }
        });
        failure?.Throw();
    }

    internal static T Field<T>(object o, string name)
    {
        return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
    }

    // Calls a private member of the editor (a handler, or a method it runs) as the program does.
    internal static object Call(object o, string name, params object[] args)
    {
        MethodInfo method = o.GetType().GetMethods(BindingFlags.NonPublic | BindingFlags.Instance)
            .First(m => m.Name == name && m.GetParameters().Length == args.Length);
        return method.Invoke(o, args);
    }

    // A 25 fps test picture of the given length, made with ffmpeg.
    internal static string MakeVideo(string dir, string name, int seconds, string size = "320x240")
    {
        string file = Path.Combine(dir, name);
        using (Process ffmpeg = Process.Start(new ProcessStartInfo("ffmpeg", "-v error -y -f lavfi -i testsrc=size=" + size + ":rate=25:duration=" + seconds + " -pix_fmt yuv420p \"" + file + "\"") { UseShellExecute = false }))
        {
            ffmpeg.WaitForExit();
        }
        return file;
    }
}
