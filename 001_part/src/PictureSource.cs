using System;
using System.Runtime.InteropServices;

internal partial class PictureSource : IPictureSource
{
	private unsafe NativePictureSource* nativeSource;

	private void ReleaseResources()
	{
		this.FreeNative();
	}

	/// <summary>
	/// Both the explicit and the non-explicit path end in FreeNative(), so the native source is
	/// released either way.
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
