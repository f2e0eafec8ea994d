using System;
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

// Runs the program as its users start it: Module1.main with options, on an STA thread. On each
// idle turn of its UI thread, a message box is read and closed, and otherwise `step` gets the
// editor; when step returns true the editor closes.
internal static class EditorHarness
{
    internal static readonly List<string> Messages = new List<string>();

    internal static void Run(string[] args, Func<SceneCutEditor, bool> step)
    {
        TextResourceTests.LoadTexts();
        Messages.Clear();
        ExceptionDispatchInfo failure = null;
        bool inStep = false;
        var thread = new Thread(() =>
        {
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
                // A message box shown by the step runs its own loop: the step is not entered again.
                if (editor == null || !editor.Visible || Application.OpenForms.Count > 1 || inStep)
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
                if (done)
                {
                    Application.Idle -= idle;
                    editor.Close();
                }
            };
            Application.Idle += idle;
            Module1.main(args);
        });
        thread.SetApartmentState(ApartmentState.STA);
        thread.Start();
        Assert.True(thread.Join(TimeSpan.FromMinutes(1)), "the editor did not close");
        failure?.Throw();
    }

    internal static T Field<T>(object o, string name)
    {
        return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
    }

    // Calls a private member of the editor (a handler, or a method of the job) as the program does.
    internal static object Call(object o, string name, params object[] args)
    {
        MethodInfo method = o.GetType().GetMethods(BindingFlags.NonPublic | BindingFlags.Instance)
            .First(m => m.Name == name && m.GetParameters().Length == args.Length);
        return method.Invoke(o, args);
    }

    // A 320x240, 25 fps test picture of the given length, made with ffmpeg.
    internal static string MakeVideo(string dir, string name, int seconds)
    {
        string file = Path.Combine(dir, name);
        using (Process ffmpeg = Process.Start(new ProcessStartInfo("ffmpeg", "-v error -y -f lavfi -i testsrc=size=320x240:rate=25:duration=" + seconds + " -pix_fmt yuv420p \"" + file + "\"") { UseShellExecute = false }))
        {
            ffmpeg.WaitForExit();
        }
        return file;
    }
}
