/*
 * Runs the Lorvolin.Core wrappers from end to end against a CameraDevice built from the first
 * command-line argument, printing one line per result. Everything goes through one device context:
 * its thumbnail reader, picture source, media reader, per-picture data channels and current
 * indexed buffer are each opened, read and disposed inside the context's using block. The registry
 * then attaches and detaches a holder and that context. The last lines count
 * CameraDevice.LiveObjects around creating a NativeBuffer and disposing it twice.
 */
using System;
using Lorvolin.Core;

/// <summary>
/// Plays the host of 001_part: opens the stand-in device on a folder of image files (the camera's
/// card) and prints what the library computed.
/// </summary>
internal static class Program
{
	private static void Main(string[] args)
	{
		// args[0] is required; with no arguments this line throws IndexOutOfRangeException.
		var device = new CameraDevice(args[0]);
		using (IDeviceContext context = DeviceAccess.OpenContext(device))
		{
			// Device context.
			context.SetMode(2);
			context.Refresh();
			Console.WriteLine($"context: name={context.GetName()} state={context.GetState()} mode={context.ReadValue(0)} pictures={context.ReadValue(1)} kB={context.ReadValue(2)} status[0]={context.ReadStatus(0)}");

			// Thumbnails.
			using (IThumbnailReader thumbs = context.GetThumbnailReader())
			{
				thumbs.Load();
				thumbs.Attach(IntPtr.Zero);
				// ReadValue(1) is the picture count printed above; it bounds both this loop and
				// the data-channel loop further down.
				for (int i = 0; i < context.ReadValue(1); i++)
				{
					var info = (ThumbnailInfo)thumbs.GetThumbInfo(i);
					// Four bytes per pixel: a 4x3 thumbnail needs 48 bytes, and the whole array
					// length is passed as the number of bytes to copy.
					var pixels = new byte[info.Width * info.Height * 4];
					thumbs.ReadThumb(i, pixels, (uint)pixels.Length);
					// Byte offset of the middle pixel, at row Height/2 and column Width/2 with
					// integer division. For 4x3 it is (1*4+2)*4 = 24.
					int centre = (info.Height / 2 * info.Width + info.Width / 2) * 4;
					Console.WriteLine($"thumbnail {info.Index}: {info.Width}x{info.Height} at {info.Offset}, centre ARGB {BitConverter.ToUInt32(pixels, centre):X8}");
				}
				try
				{
					// When no thumbnail has index 99 the call ends in the catch below, which
					// prints the exception's message and HResult.
					thumbs.GetThumbInfo(99);
				}
				catch (ThumbnailException e)
				{
					Console.WriteLine($"thumbnail 99: {e.Message} 0x{e.HResult:X8}");
				}
				thumbs.Release();
			}

			// Picture source, media reader, data channels, indexed buffers.
			var points = new ShortQuad();
			var bounds = new Quad();
			using (IPictureSource source = context.GetPictureSource())
			{
				var header = (ThumbnailHeader)source.GetHeader();
				source.GetLayout(ref points, ref bounds);
				Console.WriteLine($"source: format={source.GetFormat()} version={source.GetVersion()} entries={source.GetEntryCount()} box={header.Width}x{header.Height} bounds=({bounds.Left},{bounds.Top},{bounds.Right},{bounds.Bottom})");
				var chunk = new ValueType[8];
				// count goes in as the array's capacity and is used afterwards as the number of
				// entries to print.
				uint count = 8;
				source.ReadChunk(0, chunk, ref count);
				for (ushort i = 0; i < count; i++)
				{
					var entry = (FileEntry)chunk[i];
					Console.WriteLine($"source entry {i}: id={source.GetEntryId(i)} kind={entry.Kind} flags={entry.Flags} offset={entry.Offset} size={entry.Size}");
				}
			}
			using (IMediaReader media = context.GetMediaReader())
			{
				// The array is sized to the whole media count, so a single ReadChunk call can fill
				// it.
				var chunk = new ValueType[media.GetCount()];
				uint count = (uint)chunk.Length;
				media.ReadChunk(0, chunk, ref count);
				var date = (DateBlock)chunk[0];
				Console.WriteLine($"media: count={media.GetCount()} read={count} first date={date.Date} time={date.Time} tz={date.TimeZone} index of id 2={media.FindIndex(2)}");
			}
			for (int p = 0; p < context.ReadValue(1); p++)
			{
				using (IDataChannel channel = context.GetDataChannel(p))
				{
					var extended = new ExtendedInfo();
					var image = new ImageInfo();
					channel.GetInfo(0, ref extended, ref image);
					var header = (ThumbnailHeader)channel.GetHeader();
					// The item layout is read at index p, the same index that opened this channel.
					channel.GetItemLayout(p, ref points, ref bounds);
					Console.WriteLine($"channel {p}: {new string(image.Name).TrimEnd('\0')} {header.Width}x{header.Height} {image.Format} bpp, md5 {BitConverter.ToString(image.Id).Replace("-", "").ToLower()}, palette={channel.GetEntryCount()} groups={channel.GetGroupCount()} frames={channel.GetItemCount(0)} frame bytes={((FrameInfo)channel.GetItem(0, 0)).Size} thumb=({bounds.Left},{bounds.Top},{bounds.Right},{bounds.Bottom})");
				}
			}
			using (IIndexedBuffer buffer = context.GetCurrentIndexedBuffer())
			{
				int left = 0, top = 0, right = 0, bottom = 0;
				buffer.GetBounds(ref left, ref top, ref right, ref bottom);
				var settings = (SettingsBlock)buffer.GetHeader();
				var summary = (TripleCounter)buffer.GetSummary();
				var mark = (ClockEntry)buffer.GetMark(0);
				Console.WriteLine($"current buffer: kind={buffer.GetKind()} priority={buffer.GetPriority()} bounds=({left},{top},{right},{bottom}) channels={settings.Channels} aspect={settings.Aspect} frames={buffer.GetFrameCount()} marks={buffer.GetMarkCount()} mark0={mark.Start}-{mark.End} summary={summary.First}/{summary.Second}/{summary.Third}");
			}

			// Registry.
			using (IRegistry registry = DeviceAccess.OpenRegistry(device))
			using (asp holder = DeviceAccess.CreateHolder(device))
			{
				// Attachments are undone in reverse order, and each detach names the same name,
				// handle and holder or context as its attach.
				registry.Attach("card", holder);
				registry.AttachAt("card", (IntPtr)7, holder);
				registry.AttachContext("session", context);
				registry.DetachAt("card", (IntPtr)7, holder);
				registry.Detach("card", holder);
				registry.DetachContext("session", context);
				try
				{
					// The session was detached on the line above, so this call is expected to
					// fail; Registry throws CoreException for any negative native result.
					registry.DetachContext("session", context);
				}
				catch (CoreException e)
				{
					Console.WriteLine($"registry: attached and detached card, card@7, session; detach again: {e.Message} 0x{e.HResult:X8}");
				}
			}
		}

		// Release once.
		int live = CameraDevice.LiveObjects;
		// LiveObjects is read before and after creating the buffer and again after two Dispose
		// calls, so the printed numbers show how many native objects remain after the repeated
		// Dispose.
		NativeBuffer native = DeviceAccess.CreateBuffer(device, 4096);
		int created = CameraDevice.LiveObjects;
		native.Dispose();
		native.Dispose();
		Console.WriteLine($"native objects live: {live}, with a buffer {created}, after two Dispose calls {CameraDevice.LiveObjects}");
	}
}
