/*
 * Reads every file in the folder once, in the constructor, and decodes each with System.Drawing.
 * The records derived from each file are copied into unmanaged RecordTables that the device keeps.
 * The New… methods then hand out small unmanaged structs that point into those tables. Each of
 * these raises LiveObjects, and Native.Delete lowers it, so freeing everything that was handed out
 * brings the count back to where it started. NativeContext and NativeThumbnailReader find their
 * way back to the device through the GCHandle kept in self. Refresh rewrites the shared status
 * table in place, so contexts created earlier also see the new statuses.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text.RegularExpressions;

/// <summary>
/// Plain stand-in for the camera device that 001_part drives; the real device and its native
/// library are not rebuilt. A folder of image files stands for the camera's card: creating the
/// device reads each file (sorted by name) into the device's records, written in unmanaged memory
/// in the native layouts the structs of 001_part/src give. The native objects the wrappers hold
/// (NativeContext, NativePictureSource, NativeMediaReader, NativeDataChannel, NativeIndexedBuffer
/// with NativeFrameIndex and NativeBufferData, NativeThumbnailReader and NativeThumbnailSource,
/// NativeRegistry, NativeHolder, and NativeMemory behind NativeBuffer) are unmanaged structs
/// pointing at those records. Per picture: its frames are the items (grouped by frame dimension),
/// its palette the entries, its thumbnail fits 160x120 as 32-bit ARGB pixels, and the number in its
/// file name is its picture id. LiveObjects counts native objects handed out and not yet deleted.
/// </summary>
public sealed unsafe class CameraDevice
{
	internal const int BoxWidth = 160, BoxHeight = 120;

	private static readonly ImageFormat[] Formats = { ImageFormat.Jpeg, ImageFormat.Png, ImageFormat.Bmp, ImageFormat.Gif };

	public static int LiveObjects { get; internal set; }

	private readonly IntPtr self;
	private readonly string folder;
	private readonly string[] files;
	private readonly char* name;
	private readonly byte* pixels;
	private readonly int kilobytes, current;
	private readonly ushort[] kinds, numbers;
	private readonly Quad[] bounds;
	private readonly RecordTable entries, ids, thumbs, dates, status, layouts, infos, exts, headers, settings, summaries, box, cardHeader;
	private readonly RecordTable[] palettes, starts, items, marks, stamps;

	public CameraDevice(string folder)
	{
		this.folder = folder;
		this.self = GCHandle.ToIntPtr(GCHandle.Alloc(this));
		this.files = Directory.GetFiles(folder).OrderBy(f => f, StringComparer.Ordinal).ToArray();
		this.name = (char*)Marshal.StringToHGlobalUni(new DirectoryInfo(folder).Name);
		int n = this.files.Length;
		var fe = new FileEntry[n]; var ti = new ThumbnailInfo[n]; var db = new DateBlock[n]; var la = new NativeLayout[n];
		var ii = new ImageInfo[n]; var ei = new ExtendedInfo[n]; var th = new ThumbnailHeader[n];
		var sb = new SettingsBlock[n]; var tc = new TripleCounter[n];
		this.kinds = new ushort[n]; this.numbers = new ushort[n]; this.bounds = new Quad[n];
		this.palettes = new RecordTable[n]; this.starts = new RecordTable[n]; this.items = new RecordTable[n]; this.marks = new RecordTable[n]; this.stamps = new RecordTable[n];
		var blob = new MemoryStream();
		long total = 0;
		for (int i = 0; i < n; i++)
		{
			var file = new FileInfo(this.files[i]);
			byte[] bytes = File.ReadAllBytes(file.FullName);
			using (var img = Image.FromStream(new MemoryStream(bytes)))
			{
				ushort kind = this.kinds[i] = (ushort)(Array.IndexOf(Formats, img.RawFormat) + 1);
				byte ro = (byte)(file.IsReadOnly ? 1 : 0);
				int bpp = Image.GetPixelFormatSize(img.PixelFormat);
				uint frameBytes = (uint)(img.Width * img.Height * bpp / 8);
				double s = Math.Min(1.0, Math.Min((double)BoxWidth / img.Width, (double)BoxHeight / img.Height));
				int w = Math.Max(1, (int)(img.Width * s)), h = Math.Max(1, (int)(img.Height * s));
				int x = (BoxWidth - w) / 2, y = (BoxHeight - h) / 2;
				ushort.TryParse(Regex.Match(file.Name, "[0-9]+").Value, out this.numbers[i]);
				this.bounds[i] = new Quad { Right = img.Width, Bottom = img.Height };
				fe[i] = new FileEntry { Kind = kind, Flags = ro, Offset = (uint)total, Size = (uint)bytes.Length };
				ti[i] = new ThumbnailInfo { Index = (ushort)i, Offset = (uint)blob.Length, Width = (ushort)w, Height = (ushort)h };
				DateTime t = file.LastWriteTime;
				db[i] = new DateBlock { Kind = (byte)kind, Flags = ro, TimeZone = (int)TimeZoneInfo.Local.GetUtcOffset(t).TotalMinutes, Date = (uint)(t.Year * 10000 + t.Month * 100 + t.Day), Time = (uint)(t.Hour * 10000 + t.Minute * 100 + t.Second) };
				la[i] = Layout(x, y, x + w, y + h);
				// Frames of every dimension, grouped; marks and time codes follow the first dimension's frames.
				Guid[] dims = img.FrameDimensionsList;
				var first = new int[dims.Length + 1];
				for (int d = 0; d < dims.Length; d++)
				{
					first[d + 1] = first[d] + img.GetFrameCount(new FrameDimension(dims[d]));
				}
				var frames = new FrameInfo[first[dims.Length]];
				for (int d = 0; d < dims.Length; d++)
				{
					for (int k = first[d]; k < first[d + 1]; k++)
					{
						frames[k] = new FrameInfo { Kind = (ushort)d, Flags = (ushort)(k - first[d]), Offset = (uint)(k - first[d]) * frameBytes, Size = frameBytes };
					}
				}
				byte[] delays = Fixed(img.PropertyIdList.Contains(0x5100) ? img.GetPropertyItem(0x5100).Value : new byte[0], 4 * first[1]);
				var ce = new ClockEntry[first[1]];
				var tcs = new TimeCode[first[1]];
				for (uint k = 0, start = 0; k < first[1]; start += ce[k].Time, k++)
				{
					ce[k] = new ClockEntry { Id = (ushort)k, Time = BitConverter.ToUInt32(delays, (int)k * 4), Start = start };
					ce[k].End = start + ce[k].Time;
					tcs[k] = new TimeCode { Value = k, Zone = new sbyte[5], Start = start, Duration = ce[k].Time, Rate = 100 };
				}
				Color[] palette = img.Palette.Entries;
				this.palettes[i] = RecordTable.Of(palette.Select(c => new Handle { Value = (uint)c.ToArgb() }).ToArray());
				this.starts[i] = RecordTable.Of(first);
				this.items[i] = RecordTable.Of(frames);
				this.marks[i] = RecordTable.Of(ce);
				this.stamps[i] = RecordTable.Of(tcs);
				ii[i] = new ImageInfo { Version = 1, Kind = kind, Size = (uint)bytes.Length, Offset = (int)total, Format = (ushort)bpp, Flags = ro, Attribute = (byte)first[1], Name = Fixed(file.Name.ToCharArray(), 25), Id = MD5.Create().ComputeHash(bytes) };
				ei[i] = new ExtendedInfo { Kind = (byte)kind, Id = this.numbers[i], Offset = ti[i].Offset, Flags = ro, Size = (uint)(w * h * 4) };
				th[i] = new ThumbnailHeader { Version = 1, Kind = kind, Data = Fixed(bytes, 32), Width = img.Width, Height = img.Height, OffsetX = x, OffsetY = y, Format = (ushort)bpp, Flags = ro, Attribute = (byte)first[1], Path = Fixed(file.FullName.ToCharArray(), 256) };
				sb[i] = new SettingsBlock { Width = img.Width, Height = img.Height, BitRate = (uint)bytes.Length * 8, Channels = Image.IsAlphaPixelFormat(img.PixelFormat) ? 4 : 3, Aspect = img.Width * 1000 / img.Height };
				tc[i] = new TripleCounter { First = (uint)first[1], Second = (uint)palette.Length, Third = (uint)dims.Length };
				using (var thumb = new Bitmap(w, h, PixelFormat.Format32bppArgb))
				{
					using (var g = Graphics.FromImage(thumb))
					{
						g.DrawImage(img, 0, 0, w, h);
					}
					BitmapData data = thumb.LockBits(new Rectangle(0, 0, w, h), ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
					var px = new byte[w * h * 4];
					Marshal.Copy(data.Scan0, px, 0, px.Length);
					thumb.UnlockBits(data);
					blob.Write(px, 0, px.Length);
				}
			}
			total += file.Length;
		}
		this.kilobytes = (int)(total / 1024);
		this.current = n == 0 ? 0 : Enumerable.Range(0, n).OrderBy(i => File.GetLastWriteTimeUtc(this.files[i])).Last();
		this.pixels = (byte*)Marshal.AllocHGlobal((int)blob.Length + 1);
		Marshal.Copy(blob.ToArray(), 0, (IntPtr)this.pixels, (int)blob.Length);
		this.entries = RecordTable.Of(fe); this.thumbs = RecordTable.Of(ti); this.dates = RecordTable.Of(db); this.layouts = RecordTable.Of(la);
		this.infos = RecordTable.Of(ii); this.exts = RecordTable.Of(ei); this.headers = RecordTable.Of(th); this.settings = RecordTable.Of(sb); this.summaries = RecordTable.Of(tc);
		this.ids = RecordTable.Of(this.numbers);
		this.status = RecordTable.Of(new int[n]);
		this.Refresh();
		this.box = RecordTable.Of(new[] { Layout(0, 0, BoxWidth, BoxHeight) });
		this.cardHeader = RecordTable.Of(new[] { new ThumbnailHeader { Version = 1, Data = new byte[32], Width = BoxWidth, Height = BoxHeight, Format = 32, Path = Fixed(Path.GetFullPath(folder).ToCharArray(), 256) } });
	}

	private static T[] Fixed<T>(T[] a, int length)
	{
		Array.Resize(ref a, length);
		return a;
	}

	private static NativeLayout Layout(int left, int top, int right, int bottom)
	{
		return new NativeLayout
		{
			Points = new ShortQuad { X1 = (ushort)left, Y1 = (ushort)top, X2 = (ushort)right, Y2 = (ushort)top, X3 = (ushort)right, Y3 = (ushort)bottom, X4 = (ushort)left, Y4 = (ushort)bottom },
			Bounds = new Quad { Left = left, Top = top, Right = right, Bottom = bottom }
		};
	}

	/// <summary>
	/// Reads again whether the card is there (state 1, else 0) and each picture's status:
	/// 0 present, 1 protected (read-only), 2 gone.
	/// </summary>
	internal int Refresh()
	{
		for (int i = 0; i < this.files.Length; i++)
		{
			*(int*)this.status[i] = !File.Exists(this.files[i]) ? 2 : new FileInfo(this.files[i]).IsReadOnly ? 1 : 0;
		}
		return Directory.Exists(this.folder) ? 1 : 0;
	}

	internal NativeContext* NewContext() => Native.New(new NativeContext { Device = this.self, Name = this.name, State = this.Refresh(), Current = this.current, Count = this.files.Length, Kilobytes = this.kilobytes, Status = this.status });

	internal NativePictureSource* NewSource() => Native.New(new NativePictureSource { Format = 32, Version = 1, Entries = this.entries, Ids = this.ids, Header = this.cardHeader[0], Layout = this.box[0] });

	internal NativeMediaReader* NewMediaReader() => Native.New(new NativeMediaReader { Ids = this.ids, Dates = this.dates });

	internal NativeDataChannel* NewChannel(int i) => Native.New(new NativeDataChannel { Entries = this.palettes[i], Starts = this.starts[i], Items = this.items[i], Infos = this.infos.Slice(i), Exts = this.exts.Slice(i), Header = this.headers[i], Layout = this.layouts[i], Layouts = this.layouts });

	internal NativeIndexedBuffer* NewBuffer(int i) => Native.New(new NativeIndexedBuffer { Kind = this.kinds[i], Priority = this.numbers[i], Bounds = this.bounds[i], Header = this.settings[i], Summary = this.summaries[i] });

	internal NativeFrameIndex* NewIndex(int i) => Native.New(new NativeFrameIndex { Frames = this.items[i].Slice(0, *(int*)this.starts[i][1]), Marks = this.marks[i], Stamps = this.stamps[i] });

	internal NativeBufferData* NewData(int i) => Native.New(new NativeBufferData { Entries = this.palettes[i], Starts = this.starts[i], Items = this.items[i] });

	internal NativeThumbnailReader* NewThumbReader() => Native.New(new NativeThumbnailReader { Device = this.self });

	internal RecordTable Thumbs => this.thumbs;

	internal NativeThumbnailSource* NewThumbSource() => Native.New(new NativeThumbnailSource { Pixels = this.pixels });

	internal NativeRegistry* NewRegistry() => Native.New(new NativeRegistry { Items = (RegistryEntry*)Marshal.AllocHGlobal(1) });

	internal NativeHolder* NewHolder() => Native.New(new NativeHolder { Device = this.self });

	internal NativeMemory* NewNativeBuffer(int size) => Native.New(new NativeMemory { Data = (byte*)Marshal.AllocHGlobal(size), Size = size });
}

/// <summary>
/// The device's native allocation: every native object lives in unmanaged memory.
/// </summary>
internal static unsafe class Native
{
	internal static T* New<T>(T value) where T : unmanaged
	{
		T* p = (T*)Marshal.AllocHGlobal(sizeof(T));
		*p = value;
		CameraDevice.LiveObjects++;
		return p;
	}

	internal static void Delete(void* p)
	{
		Marshal.FreeHGlobal((IntPtr)p);
		CameraDevice.LiveObjects--;
	}
}

/// <summary>
/// A native record table: Count records of Size bytes each.
/// </summary>
internal unsafe struct RecordTable
{
	public int Count;
	public int Size;
	public byte* Data;

	public IntPtr this[int i] => (IntPtr)(this.Data + i * this.Size);

	public RecordTable Slice(int start, int count = 1) => new RecordTable { Count = count, Size = this.Size, Data = this.Data + start * this.Size };

	public static RecordTable Of<T>(T[] records)
	{
		int size = Marshal.SizeOf(typeof(T));
		var t = new RecordTable { Count = records.Length, Size = size, Data = (byte*)Marshal.AllocHGlobal(size * records.Length + 1) };
		Marshal.Copy(new byte[size * records.Length], 0, (IntPtr)t.Data, size * records.Length);
		for (int i = 0; i < records.Length; i++)
		{
			Marshal.StructureToPtr(records[i], t[i], false);
		}
		return t;
	}
}

internal struct NativeLayout
{
	public ShortQuad Points;
	public Quad Bounds;
}

internal unsafe struct NativeContext
{
	public IntPtr Device;
	public char* Name;
	public int State, Mode, Current, Count, Kilobytes;
	public RecordTable Status;

	private CameraDevice Dev => (CameraDevice)GCHandle.FromIntPtr(this.Device).Target;

	public NativePictureSource* Source() => this.Dev.NewSource();

	public NativeMediaReader* MediaReader() => this.Dev.NewMediaReader();

	public NativeDataChannel* Channel(int i) => this.Dev.NewChannel(i);

	public NativeIndexedBuffer* Buffer(int i) => this.Dev.NewBuffer(i);

	public NativeFrameIndex* Index(int i) => this.Dev.NewIndex(i);

	public NativeBufferData* Data(int i) => this.Dev.NewData(i);

	public NativeThumbnailReader* ThumbReader() => this.Dev.NewThumbReader();

	public NativeThumbnailSource* ThumbSource() => this.Dev.NewThumbSource();

	public void Refresh() => this.State = this.Dev.Refresh();

	/// <summary>
	/// Key 0 is the mode, 1 the number of pictures, 2 the card's kilobytes in use.
	/// </summary>
	public int Value(uint key) => key == 0 ? this.Mode : key == 1 ? this.Count : key == 2 ? this.Kilobytes : 0;
}

internal struct NativePictureSource
{
	public ushort Format, Version;
	public RecordTable Entries, Ids;
	public IntPtr Header, Layout;
}

internal struct NativeMediaReader
{
	public RecordTable Ids, Dates;
}

internal struct NativeDataChannel
{
	public RecordTable Entries, Starts, Items, Infos, Exts, Layouts;
	public IntPtr Header, Layout;
}

internal struct NativeIndexedBuffer
{
	public int Kind;
	public ushort Priority;
	public Quad Bounds;
	public IntPtr Header, Summary;
}

internal struct NativeFrameIndex
{
	public RecordTable Frames, Marks, Stamps;
}

internal struct NativeBufferData
{
	public RecordTable Entries, Starts, Items;
}

internal struct NativeThumbnailReader
{
	public IntPtr Device, Owner;
	public RecordTable Infos;

	public void Load() => this.Infos = ((CameraDevice)GCHandle.FromIntPtr(this.Device).Target).Thumbs;

	public void Release() => this.Infos = default(RecordTable);
}

internal unsafe struct NativeThumbnailSource
{
	public byte* Pixels;
}

internal unsafe struct RegistryEntry
{
	public char* Name;
	public IntPtr Handle;
	public void* Item;
}

internal unsafe struct NativeRegistry
{
	/// <summary>
	/// HRESULT_FROM_WIN32(ERROR_NOT_FOUND).
	/// </summary>
	public const int NotFound = -2147023728;

	public int Count;
	public RegistryEntry* Items;

	public void Attach(string name, IntPtr handle, void* item)
	{
		this.Items = (RegistryEntry*)Marshal.ReAllocHGlobal((IntPtr)this.Items, (IntPtr)((this.Count + 1) * sizeof(RegistryEntry)));
		this.Items[this.Count++] = new RegistryEntry { Name = (char*)Marshal.StringToHGlobalUni(name), Handle = handle, Item = item };
	}

	public int Detach(string name, IntPtr handle, void* item)
	{
		for (int i = 0; i < this.Count; i++)
		{
			RegistryEntry* r = this.Items + i;
			if (r->Handle == handle && r->Item == item && Marshal.PtrToStringUni((IntPtr)r->Name) == name)
			{
				Marshal.FreeHGlobal((IntPtr)r->Name);
				*r = this.Items[--this.Count];
				return 0;
			}
		}
		return NotFound;
	}

	public static void Delete(NativeRegistry* p)
	{
		for (int i = 0; i < p->Count; i++)
		{
			Marshal.FreeHGlobal((IntPtr)p->Items[i].Name);
		}
		Marshal.FreeHGlobal((IntPtr)p->Items);
		Native.Delete(p);
	}
}

internal struct NativeHolder
{
	public IntPtr Device;
}

internal unsafe struct NativeMemory
{
	public byte* Data;
	public int Size;
}

internal static unsafe class Module1
{
	/// <summary>
	/// NativeMemory's deleting destructor: frees the buffer, and the object itself when flags has bit 0.
	/// </summary>
	internal static void DeleteNativeMemory(NativeMemory* p, uint flags)
	{
		Marshal.FreeHGlobal((IntPtr)p->Data);
		if ((flags & 1) != 0)
		{
			Native.Delete(p);
		}
	}
}
