using System;
using System.Runtime.InteropServices;

internal partial class SessionContext : IDeviceContext
{
	/// <summary>
	/// Native context held by this instance, which disposal releases through FreeNative().
	/// </summary>
	private unsafe NativeContext* nativeContext;

	private void ReleaseResources()
	{
		this.FreeNative();
	}

	public virtual unsafe void SetMode(int mode)
	{
		this.nativeContext->Mode = mode;
	}

	public virtual unsafe int ReadValue(uint key)
	{
		return this.nativeContext->Value(key);
	}

	public virtual unsafe int ReadStatus(int index)
	{
		return *(int*)this.nativeContext->Status[index];
	}

	/// <summary>
	/// Both branches end in FreeNative(); the true branch goes through ReleaseResources, so the
	/// explicit and finalizer paths reach the same native release.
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

	/// <summary>
	/// Releases first, then suppresses finalization so the runtime skips any finalizer for this
	/// object.
	/// </summary>
	public void Dispose()
	{
		this.Dispose(true);
		GC.SuppressFinalize(this);
	}
}
