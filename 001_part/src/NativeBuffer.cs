using System;
using System.Runtime.InteropServices;

public class NativeBuffer : IDisposable
{
	private unsafe NativeMemory* nativeObject;

	internal unsafe NativeBuffer(NativeMemory* buffer)
	{
		this.nativeObject = buffer;
	}

	private void ReleaseResources()
	{
		this.FreeNative();
	}

	/// <summary>
	/// Clearing the field after the release means a second call finds null and never calls
	/// Module1.DeleteNativeMemory twice for one pointer.
	/// </summary>
	private unsafe void FreeNative()
	{
		if (this.nativeObject != null)
		{
			Module1.DeleteNativeMemory(this.nativeObject, 1u);
			this.nativeObject = null;
		}
	}

	/// <summary>
	/// Both paths end in FreeNative, which is safe to repeat because it nulls the field.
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
