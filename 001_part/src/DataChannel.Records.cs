/*
 * Wraps a native data channel and reads its records by index, marshalling each native record into
 * a managed struct. Items are grouped through a start-offset table: group g holds Items from
 * Starts[g] up to but not including Starts[g+1], so there is one fewer group than starts.
 */
using System;
using System.Runtime.InteropServices;

internal partial class DataChannel
{
	internal unsafe DataChannel(NativeDataChannel* channel)
	{
		this.nativeChannel = channel;
	}

	public virtual unsafe int GetEntryCount()
	{
		return this.nativeChannel->Entries.Count;
	}

	public virtual unsafe ValueType GetEntry(int index)
	{
		return Marshal.PtrToStructure<Handle>(this.nativeChannel->Entries[index]);
	}

	public virtual unsafe int GetGroupCount()
	{
		// Starts has one more entry than there are groups; a table of {0,3,5} describes 2 groups.
		return this.nativeChannel->Starts.Count - 1;
	}

	public virtual unsafe int GetItemCount(int group)
	{
		// With Starts {0,3,5}, group 1 holds 5 - 3 = 2 items.
		return *(int*)this.nativeChannel->Starts[group + 1] - *(int*)this.nativeChannel->Starts[group];
	}

	public virtual unsafe ValueType GetItem(int group, int index)
	{
		// Item index is relative to its group: with Starts {0,3,5}, GetItem(1,0) reads Items[3].
		return Marshal.PtrToStructure<FrameInfo>(this.nativeChannel->Items[*(int*)this.nativeChannel->Starts[group] + index]);
	}

	public virtual unsafe int GetInfoCount()
	{
		return this.nativeChannel->Infos.Count;
	}

	public virtual unsafe void GetInfo(int index, ref ExtendedInfo extended, ref ImageInfo image)
	{
		// Exts and Infos are read at the same index. GetInfoCount counts only Infos.
		extended = Marshal.PtrToStructure<ExtendedInfo>(this.nativeChannel->Exts[index]);
		image = Marshal.PtrToStructure<ImageInfo>(this.nativeChannel->Infos[index]);
	}

	public virtual unsafe ValueType GetHeader()
	{
		return Marshal.PtrToStructure<ThumbnailHeader>(this.nativeChannel->Header);
	}

	public virtual unsafe void GetLayout(ref ShortQuad points, ref Quad bounds)
	{
		Records.Layout(this.nativeChannel->Layout, ref points, ref bounds);
	}

	public virtual unsafe void GetItemLayout(int index, ref ShortQuad points, ref Quad bounds)
	{
		Records.Layout(this.nativeChannel->Layouts[index], ref points, ref bounds);
	}

	private unsafe void FreeNative()
	{
		// The pointer is nulled after deleting, so a second call deletes nothing.
		if (this.nativeChannel != null)
		{
			Native.Delete(this.nativeChannel);
			this.nativeChannel = null;
		}
	}
}
