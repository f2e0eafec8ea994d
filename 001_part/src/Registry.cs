using System;
using System.Runtime.InteropServices;

internal partial class Registry : IRegistry
{
	private unsafe bjp* nativeRegistry;

	private void ReleaseResources()
	{
		this.a();
	}

	/// <summary>
	/// Both branches reach a(), so the native registry is released whichever path runs.
	/// </summary>
	protected virtual void Dispose2([MarshalAs(UnmanagedType.U1)] bool flag)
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
		this.Dispose2(true);
		GC.SuppressFinalize(this);
	}
}
