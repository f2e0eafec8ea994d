using System;
using System.Runtime.InteropServices;

internal partial class NativeHandleHolder : asp
{
	protected unsafe bjk* nativePointer;

	/// <summary>
	/// Returns the stored pointer as is.
	/// </summary>
	public unsafe bjk* GetNativePointer()
	{
		bjk* result = this.nativePointer;
		return result;
	}

	/// <summary>
	/// Unlike the other wrappers, a false flag releases nothing; only the explicit path calls a().
	/// </summary>
	protected virtual void Dispose8([MarshalAs(UnmanagedType.U1)] bool flag)
	{
		if (flag)
		{
			this.a();
		}
	}

	public void Dispose()
	{
		this.Dispose8(true);
		GC.SuppressFinalize(this);
	}
}
