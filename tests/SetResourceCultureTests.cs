/*
 * Checks that SetResourceCulture switches the thread's UI culture to a folder beside the
 * executable whose language matches the user's culture and which holds a satellite named after the
 * executable, and that it keeps the culture when no such folder exists. The folders are created
 * before the check and removed in finally.
 */
using System.Globalization;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Lorvolin.DORTALOR.DORVORO.CNG;
using Xunit;

public class SetResourceCultureTests
{
    [Fact]
    public void PicksTheUICultureFromTheSatelliteFoldersPresent()
    {
        string dir = Path.GetDirectoryName(Application.ExecutablePath);
        string satellite = Path.GetFileNameWithoutExtension(Application.ExecutablePath) + ".resources.dll";
        string[] folders = { Path.Combine(dir, "fr"), Path.Combine(dir, "en-US"), Path.Combine(dir, "de") };
        CultureInfo chosen = null, unmatched = null;
        try
        {
            // "de" has no satellite and does not count.
            Directory.CreateDirectory(folders[2]);
            foreach (string folder in new[] { folders[0], folders[1] })
            {
                Directory.CreateDirectory(folder);
                // The file is empty; the contrast with de shows that having the file, not its
                // contents, is what makes a folder count.
                File.WriteAllText(Path.Combine(folder, satellite), "");
            }
            // Runs on its own thread so that changing CurrentUICulture leaves the test thread's
            // culture alone; en-GB matches the en-US folder by language.
            var thread = new Thread(() =>
            {
                Thread.CurrentThread.CurrentUICulture = new CultureInfo("en-GB");
                new SetResourceCulture();
                chosen = Thread.CurrentThread.CurrentUICulture;
                // With no folder of the same language, the user's own culture stays.
                Thread.CurrentThread.CurrentUICulture = new CultureInfo("ja-JP");
                new SetResourceCulture();
                unmatched = Thread.CurrentThread.CurrentUICulture;
            });
            thread.Start();
            thread.Join();
        }
        finally
        {
            foreach (string folder in folders)
            {
                Directory.Delete(folder, true);
            }
        }
        Assert.Equal("en-US", chosen.Name);
        Assert.Equal("ja-JP", unmatched.Name);
    }
}
