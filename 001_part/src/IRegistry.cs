/*
 * Contract pairing attach and detach calls by name, each with an overload that also takes a native
 * handle, for both asp holders and device contexts.
 */
using System;

public interface IRegistry : IDisposable
{
	void Attach(string name, asp holder);

	void AttachAt(string name, IntPtr handle, asp holder);

	void Detach(string name, asp holder);

	void DetachAt(string name, IntPtr handle, asp holder);

	void AttachContext(string name, IDeviceContext context);

	void AttachContextAt(string name, IntPtr handle, IDeviceContext context);

	void DetachContext(string name, IDeviceContext context);

	void DetachContextAt(string name, IntPtr handle, IDeviceContext context);
}
