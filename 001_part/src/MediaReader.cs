using System;
using System.Runtime.InteropServices;

internal partial class MediaReader : IMediaReader
{
	/// <summary>
	/// Native reader pointer, released through FreeNative() when the object is disposed.
	/// </summary>
	private unsafe NativeMediaReader* nativeReader;

	private void ReleaseResources()
	{
		this.FreeNative();
	}

	public virtual unsafe ushort GetCount()
	{
		return (ushort)this.nativeReader->Dates.Count;
	}

	/// <summary>
	/// The caller supplies the items array, and count is passed by reference alongside it.
	/// </summary>
	public virtual unsafe void ReadChunk(int index, ValueType[] items, ref uint count)
	{
		Records.Read(this.nativeReader->Dates, typeof(DateBlock), index, items, ref count);
	}

	/// <summary>
	/// Either value of flag reaches FreeNative(); true only adds the ReleaseResources step.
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
