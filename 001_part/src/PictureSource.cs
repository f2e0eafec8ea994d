using System;
using System.Runtime.InteropServices;

internal partial class PictureSource : IPictureSource
{
	private unsafe amc* nativeSource;

	private void ReleaseResources()
	{
		this.a();
	}

	/// <summary>
	/// Both the explicit and the non-explicit path end in a(), so the native source is released
	/// either way.
	/// </summary>
	protected virtual void Dispose6([MarshalAs(UnmanagedType.U1)] bool flag)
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
		this.Dispose6(true);
		GC.SuppressFinalize(this);
	}
}
