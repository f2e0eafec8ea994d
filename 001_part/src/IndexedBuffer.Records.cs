/*
 * Presents three native objects as one indexed buffer: the buffer record supplies kind, header,
 * bounds and summary; the frame index supplies frames, marks and their time stamps; the data block
 * supplies entries and grouped items. The constructor takes ownership of all three, and FreeNative
 * deletes them together.
 */
using System;
using System.Runtime.InteropServices;

internal partial class IndexedBuffer
{
	internal unsafe IndexedBuffer(NativeIndexedBuffer* buffer, NativeFrameIndex* index, NativeBufferData* data)
	{
		this.nativeBuffer = buffer;
		this.nativeIndex = index;
		this.nativeData = data;
	}

	public virtual unsafe int GetKind()
	{
		return this.nativeBuffer->Kind;
	}

	public virtual unsafe ValueType GetHeader()
	{
		return Marshal.PtrToStructure<SettingsBlock>(this.nativeBuffer->Header);
	}

	public virtual unsafe int GetFrameCount()
	{
		return this.nativeIndex->Frames.Count;
	}

	public virtual unsafe int GetMarkCount()
	{
		return this.nativeIndex->Marks.Count;
	}

	public virtual unsafe ValueType GetFrame(int index)
	{
		return Marshal.PtrToStructure<FrameInfo>(this.nativeIndex->Frames[index]);
	}

	public virtual unsafe void GetBounds(ref int left, ref int top, ref int right, ref int bottom)
	{
		// The native Quad is copied once, then split into the four ref results.
		Quad bounds = this.nativeBuffer->Bounds;
		left = bounds.Left;
		top = bounds.Top;
		right = bounds.Right;
		bottom = bounds.Bottom;
	}

	public virtual unsafe ValueType GetMark(int index)
	{
		return Marshal.PtrToStructure<ClockEntry>(this.nativeIndex->Marks[index]);
	}

	public virtual unsafe ValueType GetMarkInfo(int index)
	{
		// Stamps is indexed like Marks, so GetMarkInfo(i) gives the time stamp for GetMark(i).
		return Marshal.PtrToStructure<TimeCode>(this.nativeIndex->Stamps[index]);
	}

	public virtual unsafe int GetEntryCount()
	{
		return this.nativeData->Entries.Count;
	}

	public virtual unsafe ValueType GetEntry(int index)
	{
		return Marshal.PtrToStructure<Handle>(this.nativeData->Entries[index]);
	}

	public virtual unsafe int GetGroupCount()
	{
		// Same start-offset table as DataChannel: one fewer group than starts.
		return this.nativeData->Starts.Count - 1;
	}

	public virtual unsafe ValueType GetItem(int group, int index)
	{
		// index counts from the group's first item: with Starts {0,3,5}, GetItem(1,1) reads
		// Items[4].
		return Marshal.PtrToStructure<FrameInfo>(this.nativeData->Items[*(int*)this.nativeData->Starts[group] + index]);
	}

	public virtual unsafe ValueType GetSummary()
	{
		return Marshal.PtrToStructure<TripleCounter>(this.nativeBuffer->Summary);
	}

	private unsafe void FreeNative()
	{
		// Only nativeBuffer is tested, and all three pointers are deleted and nulled together, so
		// a repeated call is a no-op.
		if (this.nativeBuffer != null)
		{
			Native.Delete(this.nativeBuffer);
			Native.Delete(this.nativeIndex);
			Native.Delete(this.nativeData);
			this.nativeBuffer = null;
			this.nativeIndex = null;
			this.nativeData = null;
		}
	}
}
