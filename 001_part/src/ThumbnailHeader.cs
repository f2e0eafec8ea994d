/*
 * Packed, padding-free header with a 32-byte inline data array, size and offset ints, and a
 * 256-element inline path array.
 */
using System;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct ThumbnailHeader
{
	public ushort Version;

	public ushort Kind;

	[MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
	public byte[] Data;

	public int Width;

	public int Height;

	public int OffsetX;

	public int OffsetY;

	public ushort Format;

	public byte Flags;

	public byte Attribute;

	[MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
	public char[] Path;
}
