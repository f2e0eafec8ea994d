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

	public virtual ushort GetCount()
	{
		ushort result = 0;
		return result;
	}

	/// <summary>
	/// The caller supplies the items array, and count is passed by reference alongside it.
	/// </summary>
	public virtual void ReadChunk(int index, ValueType[] items, ref uint count)
	{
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
