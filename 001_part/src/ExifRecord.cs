/*
 * Packed, padding-free layout mixing 32-bit fields with a five-element signed tag array and an
 * eight-byte inline data array.
 */
using System;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct ExifRecord
{
	public uint Id;

	[MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)]
	public sbyte[] Tag;

	public int Value;

	public uint Offset;

	public uint Length;

	public uint Count;

	[MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
	public byte[] Data;

	public int Numerator;

	public int Denominator;

	public uint Flags;
}
