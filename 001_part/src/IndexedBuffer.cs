using System;
using System.Runtime.InteropServices;

internal partial class IndexedBuffer : IIndexedBuffer
{
	/// <summary>
	/// Three native pointers are held here, and releasing them is left to the single call to FreeNative().
	/// </summary>
	private unsafe NativeIndexedBuffer* nativeBuffer;

	private unsafe NativeFrameIndex* nativeIndex;

	private unsafe NativeBufferData* nativeData;

	private void ReleaseResources()
	{
		this.FreeNative();
	}

	public virtual unsafe ushort GetPriority()
	{
		return this.nativeBuffer->Priority;
	}

	/// <summary>
	/// The caller supplies the items array, and count is passed by reference.
	/// </summary>
	public virtual unsafe void ReadChunk(int index, ValueType[] items, ref uint count)
	{
		Records.Read(this.nativeIndex->Frames, typeof(FrameInfo), index, items, ref count);
	}

	/// <summary>
	/// Both paths end in FreeNative(), so all three pointers go through the same release.
	/// </summary>
	protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool flag)
	{
		if (flag)
		{
			this.ReleaseResources();
			return;
		}
		this.FreeNative();
	}

	public void Dispose()
	{
		this.Dispose(true);
		GC.SuppressFinalize(this);
	}
}
