using System;
using System.Runtime.InteropServices;

internal partial class DataChannel : IDataChannel
{
	/// <summary>
	/// Native channel pointer, released through FreeNative() on disposal.
	/// </summary>
	private unsafe NativeDataChannel* nativeChannel;

	private void ReleaseResources()
	{
		this.FreeNative();
	}

	public virtual unsafe ushort GetCount()
	{
		return (ushort)this.nativeChannel->Entries.Count;
	}

	/// <summary>
	/// The caller owns the items array, and count travels by reference with it.
	/// </summary>
	public virtual unsafe void ReadChunk(int index, ValueType[] items, ref uint count)
	{
		Records.Read(this.nativeChannel->Entries, typeof(Handle), index, items, ref count);
	}

	/// <summary>
	/// Either value of flag reaches FreeNative(); true just routes through ReleaseResources.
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
