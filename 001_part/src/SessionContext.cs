using System;
using System.Runtime.InteropServices;

internal partial class SessionContext : IDeviceContext
{
	/// <summary>
	/// Native context held by this instance, which disposal releases through a().
	/// </summary>
	private unsafe afw* nativeContext;

	private void ReleaseResources()
	{
		this.a();
	}

	public virtual unsafe void SetMode(int mode)
	{
		this.nativeContext->Mode = mode;
	}

	public virtual unsafe int ReadValue(uint key)
	{
		int result = this.nativeContext->Value(key);
		return result;
	}

	public virtual unsafe int ReadStatus(int index)
	{
		int result = *(int*)this.nativeContext->Status[index];
		return result;
	}

	/// <summary>
	/// Both branches end in a(); the true branch goes through ReleaseResources, so the explicit and
	/// finalizer paths reach the same native release.
	/// </summary>
	protected virtual void Dispose3([MarshalAs(UnmanagedType.U1)] bool flag)
	{
		if (flag)
		{
			this.ReleaseResources();
			return;
		}
		this.a();
	}

	/// <summary>
	/// Releases first, then suppresses finalization so the runtime skips any finalizer for this
	/// object.
	/// </summary>
	public void Dispose()
	{
		this.Dispose3(true);
		GC.SuppressFinalize(this);
	}
}
