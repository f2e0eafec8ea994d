/*
 * Record of four 16-bit fields, two bytes and a 256-element inline character array.
 */
using System;
using System.Runtime.InteropServices;

public struct DeviceDescriptor
{
	public ushort VendorId;

	public ushort ProductId;

	public ushort Version;

	public ushort Kind;

	public byte Flags;

	public byte Status;

	[MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
	public char[] Name;
}
