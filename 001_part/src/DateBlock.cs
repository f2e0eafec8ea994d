/*
 * Pack = 1 removes padding, so the native layout spans 14 bytes.
 */
using System;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct DateBlock
{
	public byte Kind;

	public byte Flags;

	public int TimeZone;

	public uint Date;

	public uint Time;
}
