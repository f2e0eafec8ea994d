/*
 * Exercises the device access layer on a card folder built for each test: two pictures of
 * different format, size and age are written and a CameraDevice is opened on the folder. Each test
 * opens a context from DeviceAccess and draws readers, channels, buffers and the registry from it
 * or from the device. It always does so in using blocks, because each of them holds native objects
 * counted by CameraDevice.LiveObjects. Records come back boxed as ValueType and are cast to their
 * struct types, and failures surface as ThumbnailException or CoreException carrying an HResult.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Security.Cryptography;
using Lorvolin.Core;
using Xunit;

/// <summary>
/// 001_part through its public start, on a card folder made at run time: DSC00007.png (320x240 red)
/// and DSC00009.gif (40x30 blue, 8 bpp with a palette).
/// </summary>
public class Part001Tests : IDisposable
{
	/// <summary>
	/// A GUID per instance keeps every test on its own folder; the folder's name is also what
	/// GetName reports.
	/// </summary>
	private readonly string card = Path.Combine(Path.GetTempPath(), "part001-" + Guid.NewGuid().ToString("N"));
	private readonly CameraDevice device;

	public Part001Tests()
	{
		Directory.CreateDirectory(this.card);
		Save("DSC00007.png", 320, 240, Color.Red, ImageFormat.Png);
		Save("DSC00009.gif", 40, 30, Color.Blue, ImageFormat.Gif);
		// The PNG's write time is set an hour ahead so that it is the newest picture, which the
		// current-buffer checks depend on.
		File.SetLastWriteTime(Path.Combine(this.card, "DSC00007.png"), DateTime.Now.AddHours(1));
		this.device = new CameraDevice(this.card);
	}

	/// <summary>
	/// Fills a solid image and saves it in the given format; saved as GIF it is the 8 bpp palette
	/// image the channel checks read.
	/// </summary>
	private void Save(string name, int width, int height, Color color, ImageFormat format)
	{
		using (var bitmap = new Bitmap(width, height))
		using (var g = Graphics.FromImage(bitmap))
		{
			g.Clear(color);
			bitmap.Save(Path.Combine(this.card, name), format);
		}
	}

	private string PathOf(string name) => Path.Combine(this.card, name);

	public void Dispose()
	{
		// The context test deletes the card itself, so the folder may already be gone.
		if (Directory.Exists(this.card))
		{
			Directory.Delete(this.card, true);
		}
	}

	[Fact]
	public void ContextGivesNameStateModeValuesStatusAndRefreshes()
	{
		using (IDeviceContext context = DeviceAccess.OpenContext(this.device))
		{
			// The mode set here is what ReadValue(0) returns.
			context.SetMode(5);
			Assert.Equal(Path.GetFileName(this.card), context.GetName());
			Assert.Equal(1, context.GetState());
			Assert.Equal(5, context.ReadValue(0));
			// ReadValue(1) is the picture count, 2, and ReadValue(2) the total size in whole
			// kilobytes, rounded down by integer division.
			Assert.Equal(2, context.ReadValue(1));
			Assert.Equal((int)((new FileInfo(PathOf("DSC00007.png")).Length + new FileInfo(PathOf("DSC00009.gif")).Length) / 1024), context.ReadValue(2));
			// ReadStatus(1) starts at 0 and reads 2 once a refresh finds a picture gone; the state
			// drops from 1 to 0 once the folder is gone.
			Assert.Equal(0, context.ReadStatus(1));
			// Refresh reads the card again: a picture gone, then the card gone.
			File.Delete(PathOf("DSC00009.gif"));
			context.Refresh();
			Assert.Equal(2, context.ReadStatus(1));
			Directory.Delete(this.card, true);
			context.Refresh();
			Assert.Equal(0, context.GetState());
		}
	}

	[Fact]
	public void ThumbnailsLoadAndReadIntoTheCallersBuffer()
	{
		using (IDeviceContext context = DeviceAccess.OpenContext(this.device))
		using (IThumbnailReader thumbs = context.GetThumbnailReader())
		{
			// Load must come before GetThumbInfo; before it, index 0 throws, as the next test
			// shows.
			thumbs.Load();
			thumbs.Attach((IntPtr)1);
			var first = (ThumbnailInfo)thumbs.GetThumbInfo(0);
			var second = (ThumbnailInfo)thumbs.GetThumbInfo(1);
			// Thumbnails are capped at 160x120, so the 320x240 PNG is halved while the 40x30 GIF
			// keeps its size; at 4 bytes per pixel they sit back to back, and the second starts at
			// 160*120*4 = 76800.
			Assert.Equal(new[] { 160, 120, 0 }, new[] { (int)first.Width, first.Height, (int)first.Offset });
			Assert.Equal(new[] { 40, 30, 160 * 120 * 4 }, new[] { (int)second.Width, second.Height, (int)second.Offset });
			var pixels = new byte[40 * 30 * 4];
			// Copies the thumbnail's pixels into the caller's array, whose length is passed as the
			// bound.
			thumbs.ReadThumb(1, pixels, (uint)pixels.Length);
			using (var gif = new Bitmap(PathOf("DSC00009.gif")))
			{
				// Pixels are 32-bit and row by row: (20,15) of a 40-wide image is at byte
				// (15*40+20)*4 = 2480 and must match the GIF's ARGB value.
				Assert.Equal(gif.GetPixel(20, 15).ToArgb(), BitConverter.ToInt32(pixels, (15 * 40 + 20) * 4));
			}
		}
	}

	[Fact]
	public void UnknownThumbnailIndexThrowsInvalidArg()
	{
		using (IDeviceContext context = DeviceAccess.OpenContext(this.device))
		using (IThumbnailReader thumbs = context.GetThumbnailReader())
		{
			// Before Load, past the end, and after Release.
			Assert.Equal(-2147024809, Assert.Throws<ThumbnailException>(() => thumbs.GetThumbInfo(0)).HResult);
			thumbs.Load();
			// With two pictures the valid indices are 0 and 1, so 2 fails the same way as before
			// Load.
			Assert.Equal(-2147024809, Assert.Throws<ThumbnailException>(() => thumbs.GetThumbInfo(2)).HResult);
			thumbs.Release();
			// Release drops the loaded thumbnails, so reading throws again.
			Assert.Throws<ThumbnailException>(() => thumbs.ReadThumb(0, new byte[4], 4));
		}
	}

	[Fact]
	public void ReadersMarshalTheDeviceRecords()
	{
		var points = new ShortQuad();
		var bounds = new Quad();
		using (IDeviceContext context = DeviceAccess.OpenContext(this.device))
		{
			using (IPictureSource source = context.GetPictureSource())
			{
				var gif = (FileEntry)source.GetEntry(1);
				// Entry ids follow the picture numbers in the file names, 7 and 9.
				Assert.Equal(new[] { 2, 7, 9, 4 }, new int[] { source.GetEntryCount(), source.GetEntryId(0), source.GetEntryId(1), gif.Kind });
				// Entries are laid out as if the files were joined end to end: the GIF's offset is
				// the PNG's length and its size is its own length.
				Assert.Equal(new FileInfo(PathOf("DSC00007.png")).Length, gif.Offset);
				Assert.Equal(new FileInfo(PathOf("DSC00009.gif")).Length, gif.Size);
				Assert.StartsWith(Path.GetFullPath(this.card), new string(((ThumbnailHeader)source.GetHeader()).Path));
				source.GetLayout(ref points, ref bounds);
				// The layout bounds match the 160x120 thumbnail size.
				Assert.Equal(new[] { 160, 120, 160, 0 }, new int[] { bounds.Right, bounds.Bottom, points.X2, points.Y2 });
				// A chunk stops at the last record and says how many it read.
				var chunk = new ValueType[4];
				uint count = 4;
				// Four records asked from index 1 get only the last one, and count is rewritten to
				// 1.
				source.ReadChunk(1, chunk, ref count);
				Assert.Equal(1u, count);
				Assert.Equal(gif, chunk[0]);
			}
			using (IMediaReader media = context.GetMediaReader())
			{
				// FindIndex maps a picture number to its position, 9 to 1, and returns 0xFFFF for
				// a number not on the card.
				Assert.Equal(new[] { 1, 0xFFFF }, new int[] { media.FindIndex(9), media.FindIndex(8) });
				var chunk = new ValueType[2];
				uint count = 2;
				media.ReadChunk(0, chunk, ref count);
				DateTime t = File.GetLastWriteTime(PathOf("DSC00007.png"));
				var date = (DateBlock)chunk[0];
				// Date and time are packed as decimal digits, year*10000+month*100+day and
				// hour*10000+minute*100+second, so 14:05:09 becomes 140509; a count of 2 shows
				// both records fit.
				Assert.Equal(new[] { 2u, (uint)(t.Year * 10000 + t.Month * 100 + t.Day), (uint)(t.Hour * 10000 + t.Minute * 100 + t.Second) }, new[] { count, date.Date, date.Time });
			}
			// Channel 1 is the second picture, the GIF.
			using (IDataChannel channel = context.GetDataChannel(1))
			{
				var extended = new ExtendedInfo();
				var image = new ImageInfo();
				channel.GetInfo(0, ref extended, ref image);
				Assert.Equal("DSC00009.gif", new string(image.Name).TrimEnd('\0'));
				// The id is the MD5 hash of the whole file.
				Assert.Equal(MD5.Create().ComputeHash(File.ReadAllBytes(PathOf("DSC00009.gif"))), image.Id);
				// The extended record carries the picture number 9 and a size of 40*30*4 = 4800
				// bytes.
				Assert.Equal(new[] { 1, 8, 9, 40 * 30 * 4 }, new int[] { channel.GetInfoCount(), image.Format, extended.Id, (int)extended.Size });
				// One group of one frame, sized 1200, one byte per pixel of 40x30.
				Assert.Equal(new[] { 1, 1, 1200 }, new int[] { channel.GetGroupCount(), channel.GetItemCount(0), (int)((FrameInfo)channel.GetItem(0, 0)).Size });
				using (var gif = new Bitmap(PathOf("DSC00009.gif")))
				{
					Color[] palette = gif.Palette.Entries;
					Assert.Equal(new[] { palette.Length, palette.Length }, new int[] { channel.GetEntryCount(), channel.GetCount() });
					// Palette colors come back as ARGB values held in Handle records.
					Assert.Equal((uint)palette[palette.Length - 1].ToArgb(), ((Handle)channel.GetEntry(palette.Length - 1)).Value);
				}
				Assert.Equal(40, ((ThumbnailHeader)channel.GetHeader()).Width);
				channel.GetLayout(ref points, ref bounds);
				// The GIF is centred in 160x120: (160-40)/2 = 60 and (120-30)/2 = 45, ending at
				// 100 and 75.
				Assert.Equal(new[] { 60, 45, 100, 75 }, new[] { bounds.Left, bounds.Top, bounds.Right, bounds.Bottom });
				channel.GetItemLayout(0, ref points, ref bounds);
				// The item layout starts at the left edge and reaches down to 120.
				Assert.Equal(new[] { 0, 120 }, new[] { bounds.Left, bounds.Bottom });
			}
			// The current buffer is the newest picture, DSC00007.png.
			using (IIndexedBuffer buffer = context.GetCurrentIndexedBuffer())
			{
				int left = -1, top = -1, right = 0, bottom = 0;
				buffer.GetBounds(ref left, ref top, ref right, ref bottom);
				// GetBounds overwrites the -1 starting values with the whole 320x240 picture.
				Assert.Equal(new[] { 0, 0, 320, 240 }, new[] { left, top, right, bottom });
				var settings = (SettingsBlock)buffer.GetHeader();
				// Priority 7 is the PNG's picture number, and aspect 1333 is 320/240 scaled by
				// 1000 and truncated.
				Assert.Equal(new[] { 2, 7, 320, 1333, 1, 1 }, new int[] { buffer.GetKind(), buffer.GetPriority(), settings.Width, settings.Aspect, buffer.GetFrameCount(), (int)((TripleCounter)buffer.GetSummary()).First });
				// A full frame is 320*240*4 bytes.
				Assert.Equal(320 * 240 * 4, (int)((FrameInfo)buffer.GetFrame(0)).Size);
			}
		}
	}

	[Fact]
	public void RegistryAttachesAndDetachesByNameAndHandle()
	{
		using (IDeviceContext context = DeviceAccess.OpenContext(this.device))
		using (IRegistry registry = DeviceAccess.OpenRegistry(this.device))
		using (asp holder = DeviceAccess.CreateHolder(this.device))
		{
			// Each attach is undone below by its matching detach; a plain attach and one at a
			// handle under the same name are kept apart.
			registry.Attach("card", holder);
			registry.AttachAt("card", (IntPtr)7, holder);
			registry.AttachContext("session", context);
			registry.AttachContextAt("session", (IntPtr)7, context);
			registry.DetachAt("card", (IntPtr)7, holder);
			registry.Detach("card", holder);
			registry.DetachContextAt("session", (IntPtr)7, context);
			registry.DetachContext("session", context);
		}
	}

	[Fact]
	public void DetachOfANameNeverAttachedThrows()
	{
		using (IDeviceContext context = DeviceAccess.OpenContext(this.device))
		using (IRegistry registry = DeviceAccess.OpenRegistry(this.device))
		using (asp holder = DeviceAccess.CreateHolder(this.device))
		{
			// A name never attached throws a CoreException whose HResult is checked exactly.
			Assert.Equal(-2147023728, Assert.Throws<CoreException>(() => registry.Detach("never", holder)).HResult);
			// The name alone is not enough: handle and object must match the attach too.
			registry.Attach("card", holder);
			// card was attached without a handle, so detaching at handle 7 does not match.
			Assert.Throws<CoreException>(() => registry.DetachAt("card", (IntPtr)7, holder));
			Assert.Throws<CoreException>(() => registry.DetachContext("card", context));
			registry.Detach("card", holder);
			// The first Detach removed the attachment, so a second one throws.
			Assert.Throws<CoreException>(() => registry.Detach("card", holder));
		}
	}

	[Fact]
	public void DisposeReleasesEachNativeObjectOnce()
	{
		// Counted relative to this start value, not from zero.
		int before = CameraDevice.LiveObjects;
		IDeviceContext context = DeviceAccess.OpenContext(this.device);
		var owners = new IDisposable[] { DeviceAccess.CreateBuffer(this.device, 64), DeviceAccess.CreateHolder(this.device), DeviceAccess.OpenRegistry(this.device), context.GetIndexedBuffer(0), context.GetThumbnailReader(), context };
		// Six owners add nine live objects, so some of them hold more than one native object.
		Assert.Equal(before + 9, CameraDevice.LiveObjects);
		foreach (IDisposable owner in owners)
		{
			// A second Dispose must leave the count unchanged, so each native object is released
			// exactly once.
			owner.Dispose();
			int live = CameraDevice.LiveObjects;
			owner.Dispose();
			Assert.Equal(live, CameraDevice.LiveObjects);
		}
		// Everything made here is released again, including the context, which is disposed last
		// after the objects drawn from it.
		Assert.Equal(before, CameraDevice.LiveObjects);
	}
}
