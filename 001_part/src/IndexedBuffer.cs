using System;
using System.Runtime.InteropServices;

internal partial class IndexedBuffer : IIndexedBuffer
{
	/// <summary>
	/// Three native pointers are held here, and releasing them is left to the single call to a().
	/// </summary>
	private unsafe bgg* nativeBuffer;

	private unsafe va* nativeIndex;

	private unsafe a0f* nativeData;

	private void ReleaseResources()
	{
		this.a();
	}

	public virtual unsafe ushort GetPriority()
	{
		ushort result = this.nativeBuffer->Priority;
		return result;
	}

	/// <summary>
	/// The caller supplies the items array, and count is passed by reference.
	/// </summary>
	public virtual unsafe void ReadChunk(int index, ValueType[] items, ref uint count)
	{
		Records.Read(this.nativeIndex->Frames, typeof(FrameInfo), index, items, ref count);
	}

	/// <summary>
	/// Both paths end in a(), so all three pointers go through the same release.
	/// </summary>
	protected virtual void Dispose5([MarshalAs(UnmanagedType.U1)] bool flag)
	{
		if (flag)
		{
			this.ReleaseResources();
			return;
		}
		this.a();
	}

	public void Dispose()
	{
		this.Dispose5(true);
		GC.SuppressFinalize(this);
	}
}
