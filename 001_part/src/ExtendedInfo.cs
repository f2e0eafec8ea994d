/*
 * Filled by reference through IDataChannel.GetInfo alongside an ImageInfo record.
 */
using System;

public struct ExtendedInfo
{
	public byte Kind;

	public ushort Id;

	public uint Offset;

	public ushort Flags;

	public uint Size;
}
