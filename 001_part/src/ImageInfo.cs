/*
 * Version, kind, size, offset and format fields with a 25-element inline name and a 16-byte inline
 * id; GetInfo fills it by reference.
 */
using System;
using System.Runtime.InteropServices;

public struct ImageInfo
{
	public ushort Version;

	public ushort Kind;

	public uint Size;

	public int Offset;

	public ushort Format;

	public byte Flags;

	public byte Attribute;

	[MarshalAs(UnmanagedType.ByValArray, SizeConst = 25)]
	public char[] Name;

	[MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
	public byte[] Id;
}
