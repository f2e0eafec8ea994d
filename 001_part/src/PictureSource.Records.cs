/*
 * Wraps a native picture source and reads its format, version, header, layout and file entries by
 * index. Counts and ids are returned as ushort, so a list of more than 65535 entries wraps around.
 */
using System;
using System.Runtime.InteropServices;

internal partial class PictureSource
{
	internal unsafe PictureSource(NativePictureSource* source)
	{
		this.nativeSource = source;
	}

	public virtual unsafe ushort GetFormat()
	{
		return this.nativeSource->Format;
	}

	public virtual unsafe ushort GetVersion()
	{
		return this.nativeSource->Version;
	}

	public virtual unsafe ushort GetEntryCount()
	{
		// Truncating cast: 65536 entries would report 0.
		return (ushort)this.nativeSource->Entries.Count;
	}

	public virtual unsafe ushort GetEntryId(ushort index)
	{
		// Reads the 16-bit id stored at Ids[index], which pairs with Entries[index].
		return *(ushort*)this.nativeSource->Ids[index];
	}

	public virtual unsafe ValueType GetEntry(ushort index)
	{
		return Marshal.PtrToStructure<FileEntry>(this.nativeSource->Entries[index]);
	}

	public virtual unsafe ValueType GetHeader()
	{
		return Marshal.PtrToStructure<ThumbnailHeader>(this.nativeSource->Header);
	}

	public virtual unsafe void GetLayout(ref ShortQuad points, ref Quad bounds)
	{
		Records.Layout(this.nativeSource->Layout, ref points, ref bounds);
	}

	public virtual unsafe ushort GetCount()
	{
		// Gives the same value as GetEntryCount.
		return (ushort)this.nativeSource->Entries.Count;
	}

	public virtual unsafe void ReadChunk(int index, ValueType[] items, ref uint count)
	{
		// Reads a run of FileEntry records starting at index. Callers use count after the call as
		// the number of records read.
		Records.Read(this.nativeSource->Entries, typeof(FileEntry), index, items, ref count);
	}

	private unsafe void FreeNative()
	{
		if (this.nativeSource != null)
		{
			Native.Delete(this.nativeSource);
			this.nativeSource = null;
		}
	}
}
