using System;
using System.Runtime.InteropServices;

internal partial class MediaReader : IMediaReader
{
	/// <summary>
	/// Native reader pointer, released through a() when the object is disposed.
	/// </summary>
	private unsafe a07* nativeReader;

	private void ReleaseResources()
	{
		this.a();
	}

	public virtual unsafe ushort GetCount()
	{
		ushort result = (ushort)this.nativeReader->Dates.Count;
		return result;
	}

	/// <summary>
	/// The caller supplies the items array, and count is passed by reference alongside it.
	/// </summary>
	public virtual unsafe void ReadChunk(int index, ValueType[] items, ref uint count)
	{
		Records.Read(this.nativeReader->Dates, typeof(DateBlock), index, items, ref count);
	}

	/// <summary>
	/// Either value of flag reaches a(); true only adds the ReleaseResources step.
	/// </summary>
	protected virtual void Dispose4([MarshalAs(UnmanagedType.U1)] bool flag)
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
		this.Dispose4(true);
		GC.SuppressFinalize(this);
	}
}
