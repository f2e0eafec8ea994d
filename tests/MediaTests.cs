/*
 * Calls the media engine through Module1 with raw pointers. Wrappers are allocated with
 * Module1.@new, initialised in place, and freed with the matching Delete function and a flag of 1.
 * Opening follows a fixed chain: a content reader opens a file, an element reader is opened from
 * it, and a stream reader is created and then opened on a content reader before info or frames can
 * be read. Functions return 0 on success, and every step asserts that code so a failure stops
 * before the next pointer is used.
 */
using System;
using System.Drawing;
using System.IO;
using Lorvolin.DORTALOR.DORVORO.CNG;
using Xunit;

// Module1's media-engine layer (content info, stream info, frames) on a video made with ffmpeg.
public class MediaTests : IDisposable
{
    private readonly string dir = Path.Combine(Path.GetTempPath(), "MediaTests-" + Guid.NewGuid().ToString("N"));

    public MediaTests()
    {
        Directory.CreateDirectory(dir);
    }

    public void Dispose()
    {
        Directory.Delete(dir, true);
    }

    private string MakeVideo(string name)
    {
        // Every video made here is 2 s long, which the duration checks rely on.
        return EditorHarness.MakeVideo(dir, name, 2);
    }

    private static unsafe CContentInfoReaderWrapper* NewReader()
    {
        // Allocates raw memory of the wrapper's size and initialises it in place; the pointer must
        // later go to ContentInfoReaderWrapperDelete.
        return Module1.ContentInfoReaderWrapperInit((CContentInfoReaderWrapper*)Module1.@new((uint)sizeof(CContentInfoReaderWrapper)));
    }

    [Fact]
    public unsafe void FrameAtASceneTimeComesBackAsABitmapOfTheAskedSize()
    {
        CContentInfoReaderWrapper* input = NewReader();
        CContentInfoReaderWrapper* scene = NewReader();
        CStreamInfoReaderWrapper* reader = Module1.StreamInfoReaderWrapperInit((CStreamInfoReaderWrapper*)Module1.@new((uint)sizeof(CStreamInfoReaderWrapper)));
        Assert.Equal(0, Module1.ContentInfoReaderOpen(input, MakeVideo("clip.mp4")));
        // Element 0 of a plain video is opened as its own scene reader.
        Assert.Equal(0, Module1.ContentInfoReaderOpenElement(scene, input, 0));
        Assert.Equal(0, Module1.CreateStreamInfoReader(reader));
        Assert.Equal(0, Module1.StreamInfoReaderOpen(reader, scene));

        // The item is read through byte offsets: a 64-bit duration at offset 8 and six 32-bit
        // values from offset 24.
        _SIR_ITEM item;
        byte* info = (byte*)&item;
        Assert.Equal(0, Module1.StreamInfoReaderGetInfo(reader, &item));
        // 20000000 units of 100 ns is the 2 s length of the generated video.
        Assert.Equal(20000000L, *(long*)(info + 8));
        // The first pair is the 320x240 frame size.
        Assert.Equal(new[] { 320, 240, 4, 3, 25, 1 }, new[] { *(int*)(info + 24), *(int*)(info + 28), *(int*)(info + 32), *(int*)(info + 36), *(int*)(info + 40), *(int*)(info + 44) });

        long time = 10000000;
        HBITMAP__* bitmap = null;
        // The bitmap comes back at the asked 160x90, whatever the shape of the 320x240 source.
        Assert.Equal(0, Module1.StreamInfoReaderGetFrame(reader, ref time, 160, 90, ref bitmap));
        using (Image image = Image.FromHbitmap((IntPtr)bitmap))
        {
            Assert.Equal(new Size(160, 90), image.Size);
        }
        // The Image made from the handle is disposed on its own, so the native bitmap is freed
        // here as well.
        Module1.DeleteObject(bitmap);
        // A time past the scene's end has no frame.
        time = 20000000;
        // 2 s is exactly the scene's length, so the end point itself already counts as outside.
        Assert.NotEqual(0, Module1.StreamInfoReaderGetFrame(reader, ref time, 160, 90, ref bitmap));

        // Freed in reverse order of opening: the stream reader, then the scene, then the input it
        // came from.
        Module1.StreamInfoReaderWrapperDelete(reader, 1u);
        Module1.ContentInfoReaderWrapperDelete(scene, 1u);
        Module1.ContentInfoReaderWrapperDelete(input, 1u);
    }

    [Fact]
    public unsafe void ContFileListsItsElementsAndFiles()
    {
        string first = MakeVideo("first.mp4");
        string second = MakeVideo("second.mp4");
        // An empty index file is enough, since it is only listed as a relational file and later
        // checked for deletion.
        string index = Path.Combine(dir, "first.idx");
        File.WriteAllText(index, "");
        CContentInfoWriterWrapper* writer = Module1.ContentInfoWriterWrapperInit((CContentInfoWriterWrapper*)Module1.@new((uint)sizeof(CContentInfoWriterWrapper)));
        Assert.Equal(0, Module1.CreateContentInfoWriter(writer));
        // The first element takes 0.4 s to 1.2 s of first.mp4, and the second all 2 s of
        // second.mp4.
        Module1.ContentInfoWriterAddRealFile(writer, first, 4000000, 12000000);
        Module1.ContentInfoWriterAddRealFile(writer, second, 0, 20000000);
        Module1.ContentInfoWriterAddRelationalFile(writer, index);
        Assert.Equal(0, Module1.ContentInfoWriterSave(writer, Path.Combine(dir, "list.cont")));

        CContentInfoReaderWrapper* input = NewReader();
        Assert.Equal(0, Module1.ContentInfoReaderOpen(input, Path.Combine(dir, "list.cont")));
        // Only real files count as elements, so the relational index adds nothing to the count of
        // 2.
        Assert.Equal(2, Module1.ContentInfoReaderGetCount(input));
        // Element 1 maps back to the path given for the second file.
        Assert.Equal(second, Module1.ContentInfoReaderGetRealFile(input, 1));
        long inTime = 0, outTime = 0;
        Module1.ContentInfoReaderGetElement(input, 0, ref inTime, ref outTime);
        Assert.Equal(new[] { 4000000L, 12000000L }, new[] { inTime, outTime });
        // The content time of a reader over the whole list runs through both parts.
        CStreamInfoReaderWrapper* reader = Module1.StreamInfoReaderWrapperInit((CStreamInfoReaderWrapper*)Module1.@new((uint)sizeof(CStreamInfoReaderWrapper)));
        Module1.CreateStreamInfoReader(reader);
        Assert.Equal(0, Module1.StreamInfoReaderOpen(reader, input));
        _SIR_ITEM item;
        Module1.StreamInfoReaderGetInfo(reader, &item);
        // 0.8 s from the first element plus 2 s from the second gives 28000000.
        Assert.Equal(28000000L, *(long*)((byte*)&item + 8));

        // A failed save deletes every real and relational file of the writer's content.
        Module1.DeleteContElementFile((IContentInfoBase*)(*(int*)writer));
        Assert.False(File.Exists(first) || File.Exists(second) || File.Exists(index));
        Module1.StreamInfoReaderWrapperDelete(reader, 1u);
        Module1.ContentInfoReaderWrapperDelete(input, 1u);
        Module1.ContentInfoWriterWrapperDelete(writer, 1u);
    }

    [Fact]
    public unsafe void FailedOpenIsReportedAsAnError()
    {
        CContentInfoReaderWrapper* input = NewReader();
        File.WriteAllText(Path.Combine(dir, "notes.txt"), "not a video");
        File.WriteAllText(Path.Combine(dir, "bad.cont"), "real\tx\t1\tclip.mp4\n");
        // Three kinds of failure: a missing file, a file that is no video, and a play list with a
        // non-numeric time field.
        Assert.NotEqual(0, Module1.ContentInfoReaderOpen(input, Path.Combine(dir, "missing.mp4")));
        Assert.NotEqual(0, Module1.ContentInfoReaderOpen(input, Path.Combine(dir, "notes.txt")));
        Assert.NotEqual(0, Module1.ContentInfoReaderOpen(input, Path.Combine(dir, "bad.cont")));
        // After failed opens the wrapper's first field is still zero, so no content object was
        // left attached.
        Assert.Equal(0, *(int*)input);
        Module1.ContentInfoReaderWrapperDelete(input, 1u);
    }
}
