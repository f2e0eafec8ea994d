using Xunit;

// Module1's string helpers and time conversions, run on the Windows API stand-in (stubs/win32).
public class Win32Tests
{
    [Fact]
    public unsafe void SeparateRStringSplitsAtTheLastSeparator()
    {
        char* head = stackalloc char[16];
        char* tail = stackalloc char[16];
        fixed (char* path = "a\\b.c.d")
        {
            Assert.Equal(0, Module1.SeparateRString(path, '.', head, 16, tail, 16, 0));
            Assert.Equal("a\\b.c", new string(head));
            Assert.Equal("d", new string(tail));
            Assert.Equal(0, Module1.SeparateRString(path, '.', head, 16, tail, 16, 1));
            Assert.Equal(".d", new string(tail));
            // No separator: an empty head and the whole input as tail.
            Assert.Equal(0, Module1.SeparateRString(path, '/', head, 16, tail, 16, 0));
            Assert.Equal("", new string(head));
            Assert.Equal("a\\b.c.d", new string(tail));
            // The head "a\b.c" needs 6 characters: wcsncpy_s fails with ERANGE and empties it.
            Assert.Equal(34, Module1.SeparateRString(path, '.', head, 5, tail, 16, 0));
            Assert.Equal("", new string(head));
        }
    }

    [Fact]
    public unsafe void SafeWcsCopyNeedsRoomForTheTerminator()
    {
        char* dst = stackalloc char[8];
        fixed (char* four = "abcd", five = "abcde")
        {
            Assert.Equal(1, Module1.SafeWcsCopy(dst, 5, four));
            Assert.Equal("abcd", new string(dst));
            Assert.Equal(0, Module1.SafeWcsCopy(dst, 5, five));
            Assert.Equal("abcd", new string(dst));
        }
    }

    [Fact]
    public void FrameAndTimeConversionsRoundToTheNearestUnit()
    {
        // 30000/1001 fps: frame 1 is 333,666.67 units of 100 ns.
        Assert.Equal(333667L, Module1.TransFrameTo100nsec(1, 30000, 1001));
        Assert.Equal(-333667L, Module1.TransFrameTo100nsec(-1, 30000, 1001));
        Assert.Equal(1L, Module1.Trans100nsecToFrame(333667, 30000, 1001));
        Assert.Equal(1L, Module1.Trans100nsecToFrame(166834, 30000, 1001));
        Assert.Equal(0L, Module1.Trans100nsecToFrame(166833, 30000, 1001));
        Assert.Equal(300L, Module1.Trans100nsecToFrame(Module1.TransFrameTo100nsec(300, 30000, 1001), 30000, 1001));
        // 1.5 frames at 30 fps: down gives 1, up gives 2.
        Assert.Equal(1L, Module1.Trans100nsecToFrameRoundDown(500000, 30000, 1000));
        Assert.Equal(2L, Module1.Trans100nsecToFrameRoundUp(500000, 30000, 1000));
        Assert.Equal(90000L, Module1.Trans100nsecTo90kHz(10000000));
    }
}
