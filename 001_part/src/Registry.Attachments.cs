/*
 * Attaches and detaches native holders and session contexts under a name and an optional handle.
 * The no-handle forms pass IntPtr.Zero. Only detaching checks the native result: a negative code
 * becomes CoreException. Attaching returns nothing to check.
 */
using System;
using Lorvolin.Core;

internal partial class Registry
{
	internal unsafe Registry(NativeRegistry* registry)
	{
		this.nativeRegistry = registry;
	}

	public virtual void Attach(string name, asp holder)
	{
		this.AttachAt(name, IntPtr.Zero, holder);
	}

	public virtual unsafe void AttachAt(string name, IntPtr handle, asp holder)
	{
		// The holder must be a NativeHandleHolder; any other asp implementation throws
		// InvalidCastException here.
		this.nativeRegistry->Attach(name, handle, ((NativeHandleHolder)holder).GetNativePointer());
	}

	public virtual void Detach(string name, asp holder)
	{
		this.DetachAt(name, IntPtr.Zero, holder);
	}

	/// <summary>
	/// Detaching a name, handle and holder that were never attached together throws with the native code.
	/// </summary>
	public virtual unsafe void DetachAt(string name, IntPtr handle, asp holder)
	{
		Check(this.nativeRegistry->Detach(name, handle, ((NativeHandleHolder)holder).GetNativePointer()));
	}

	public virtual void AttachContext(string name, IDeviceContext context)
	{
		this.AttachContextAt(name, IntPtr.Zero, context);
	}

	public virtual unsafe void AttachContextAt(string name, IntPtr handle, IDeviceContext context)
	{
		// Only a SessionContext has a native pointer to pass; any other IDeviceContext throws
		// InvalidCastException.
		this.nativeRegistry->Attach(name, handle, ((SessionContext)context).GetNativePointer());
	}

	public virtual void DetachContext(string name, IDeviceContext context)
	{
		this.DetachContextAt(name, IntPtr.Zero, context);
	}

	public virtual unsafe void DetachContextAt(string name, IntPtr handle, IDeviceContext context)
	{
		Check(this.nativeRegistry->Detach(name, handle, ((SessionContext)context).GetNativePointer()));
	}

	private static void Check(int hr)
	{
		// Negative results are failures in HRESULT style, and the code travels in the exception's
		// HResult. Zero and positive results pass.
		if (hr < 0)
		{
			throw new CoreException("Registry::Detach", hr, null);
		}
	}

	private unsafe void FreeNative()
	{
		if (this.nativeRegistry != null)
		{
			// Nulled after deleting, so a repeated call does nothing.
			NativeRegistry.Delete(this.nativeRegistry);
			this.nativeRegistry = null;
		}
	}
}
