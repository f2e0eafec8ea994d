/*
 * Checks the text resources. LoadTexts opens MSTextResource.dll from the test folder and stores
 * it, together with its error-code and colon texts, in ResTools' private static fields; the static
 * constructor does this once, and SaveTests calls it too. The tests then look texts up by name,
 * read the resource file directly through StringResource, and capture the text of a modal error
 * box.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Lorvolin.DORTALOR.DORVORO.CNG;
using Xunit;

// The texts of MSResource/MSTextResource.dll, read through StringResource and ResTools.
public class TextResourceTests
{
    static TextResourceTests()
    {
        LoadTexts();
    }

    // Under the test host Application.ExecutablePath is the host's, so ResTools would look for
    // the DLL in the host's folder: load the one beside the tests as InitializeStringResource does.
    internal static void LoadTexts()
    {
        var res = new StringResource();
        res.Open(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "MSResource\\MSTextResource.dll"));
        typeof(ResTools).GetField("strRes", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, res);
        typeof(ResTools).GetField("strErrCode", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, res.GetString("IDS_ERROR_CODE"));
        typeof(ResTools).GetField("strColon", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, res.GetString("IDS_SPLIT_COLON"));
    }

    [Fact]
    public void GetTextResourceFindsATextByName()
    {
        // ConvertFormatParam turns %d into {0}, ready for string.Format.
        Assert.Equal("Too many segments are selected. At most {0} can be selected.", ResTools.GetTextResource("IDS_EDT_ERR_TOO_MUCH_SELECT_AREA"));
        // An unknown name gives null rather than throwing.
        Assert.Null(ResTools.GetTextResource("IDS_NO_SUCH_TEXT"));
    }

    [Fact]
    public void StringResourceReadsTheHeaderAndTheStringTable()
    {
        string dir = AppDomain.CurrentDomain.BaseDirectory;
        using (var res = new StringResource())
        {
            uint id = 0;
            // Open returns nonzero for a missing file and 0 on success, and the same instance can
            // still be opened after a failed attempt.
            Assert.NotEqual(0, res.Open(Path.Combine(dir, "MSResource\\NoSuch.dll")));
            Assert.Equal(0, res.Open(Path.Combine(dir, "MSResource\\MSTextResource.dll")));
            Assert.True(res.GetResourceID("IDS_SPLIT_COLON", ref id));
            Assert.Equal(":", res.GetString(id));
            // An id that has no string gives null.
            Assert.Null(res.GetString(1u));
        }
    }

    [Fact]
    public void ErrorMessageEndsWithItsCodeLine()
    {
        string shown = null;
        EditorHarness.OnUiThread(() =>
        {
            using (var owner = new Form())
            using (var timer = new Timer { Interval = 100 })
            {
                // The box waits for a click: the timer reads its text and closes it.
                timer.Tick += (s, e) =>
                {
                    // The last message box found among the open forms is read and then closed,
                    // which lets ShowErrorMessage1 return.
                    Form box = null;
                    foreach (Form f in Application.OpenForms)
                    {
                        if (f.GetType().Name == "MessageBoxForm")
                        {
                            box = f;
                        }
                    }
                    if (box != null)
                    {
                        shown = (string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box);
                        box.Close();
                    }
                };
                timer.Start();
                // This blocks until the box is closed, so the timer has to be started first.
                ResTools.ShowErrorMessage1(owner, false, "IDS_EDT_ERR_TOO_SHORT_CLIP", "SCE7098", 1);
            }
        });
        // The expected text is the message, a newline, and then the error-code line in
        // parentheses.
        Assert.Equal("A segment is 1 second long or shorter.\n(Error code: 1016-W-SCE7098)", shown);
    }
}
