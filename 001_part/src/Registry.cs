using System;
using System.Runtime.InteropServices;

internal partial class Registry : IRegistry
{
	private unsafe NativeRegistry* nativeRegistry;

	private void ReleaseResources()
	{
		this.FreeNative();
	}

	/// <summary>
	/// Both branches reach FreeNative(), so the native registry is released whichever path runs.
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
