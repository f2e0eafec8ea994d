/*
 * Checks RegistryUtil's DWORD reader against the current-user hive, setting up values through both
 * RegistryUtil and the raw registry API.
 */
using Lorvolin.DORTALOR.DORVORO.CNG;
using Microsoft.Win32;
using Xunit;

public class RegistryUtilTests
{
    [Fact]
    public void GetUInt32ReadsADwordUnderTheApplicationRoot()
    {
        // The true flag opens for writing; SetString creates the test key under the application
        // root, which the raw path below must match.
        var writer = new RegistryUtil(Registry.CurrentUser, true);
        Assert.True(writer.SetString("Tests\\RegistryUtil", "Text", "x"));
        using (var key = Registry.CurrentUser.CreateSubKey(@"SOFTWARE\Lorvolin\DORTALOR\DORVORO\Tests\RegistryUtil"))
        {
            // Stored as a DWORD so that GetUInt32 can read it.
            key.SetValue("Number", 42, RegistryValueKind.DWord);
        }
        var reader = new RegistryUtil(Registry.CurrentUser);
        uint value = 7;
        // The value is passed by reference and set only on success.
        Assert.True(reader.GetUInt32("Tests\\RegistryUtil", "Number", ref value));
        Assert.Equal(42u, value);
        // A string value, a missing name and a missing key all leave the value untouched.
        value = 7;
        // The value exists, but as a string it is not converted.
        Assert.False(reader.GetUInt32("Tests\\RegistryUtil", "Text", ref value));
        Assert.False(reader.GetUInt32("Tests\\RegistryUtil", "Missing", ref value));
        Assert.False(reader.GetUInt32("Tests\\NoSuchKey", "Number", ref value));
        Assert.Equal(7u, value);
    }
}
