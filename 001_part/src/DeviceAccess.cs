using System;

/// <summary>
/// The public start: opens the library's wrappers over a device.
/// </summary>
public static class DeviceAccess
{
	public static unsafe IDeviceContext OpenContext(CameraDevice device)
	{
		return new SessionContext(device.NewContext());
	}

	public static unsafe IRegistry OpenRegistry(CameraDevice device)
	{
		return new Registry(device.NewRegistry());
	}

	/// <summary>
	/// A holder of the device's native handle, for IRegistry.Attach.
	/// </summary>
	public static unsafe asp CreateHolder(CameraDevice device)
	{
		return new NativeHandleHolder(device.NewHolder());
	}

	public static unsafe NativeBuffer CreateBuffer(CameraDevice device, int size)
	{
		return new NativeBuffer(device.NewNativeBuffer(size));
	}
}
