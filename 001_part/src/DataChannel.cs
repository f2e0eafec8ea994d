using System;
using System.Runtime.InteropServices;

internal partial class DataChannel : IDataChannel
{
	/// <summary>
	/// Native channel pointer, released through a() on disposal.
	/// </summary>
	private unsafe asq* nativeChannel;

	private void ReleaseResources()
	{
		this.a();
	}

	public virtual unsafe ushort GetCount()
	{
		ushort result = (ushort)this.nativeChannel->Entries.Count;
		return result;
	}

	/// <summary>
	/// The caller owns the items array, and count travels by reference with it.
	/// </summary>
	public virtual unsafe void ReadChunk(int index, ValueType[] items, ref uint count)
	{
		Records.Read(this.nativeChannel->Entries, typeof(Handle), index, items, ref count);
	}

	/// <summary>
	/// Either value of flag reaches a(); true just routes through ReleaseResources.
	/// </summary>
	protected virtual void Dispose10([MarshalAs(UnmanagedType.U1)] bool flag)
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
		this.Dispose10(true);
		GC.SuppressFinalize(this);
	}
}
