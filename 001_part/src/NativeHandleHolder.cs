using System;
using System.Runtime.InteropServices;

internal partial class NativeHandleHolder : asp
{
	protected unsafe NativeHolder* nativePointer;

	/// <summary>
	/// Returns the stored pointer as is.
	/// </summary>
	public unsafe NativeHolder* GetNativePointer()
	{
		return this.nativePointer;
	}

	/// <summary>
	/// Unlike the other wrappers, a false flag releases nothing; only the explicit path calls FreeNative().
	/// </summary>
	protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool flag)
	{
		if (flag)
		{
			this.FreeNative();
		}
	}

	public void Dispose()
	{
		this.Dispose(true);
		GC.SuppressFinalize(this);
	}
}
