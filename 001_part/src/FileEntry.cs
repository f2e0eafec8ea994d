/*
 * Two 16-bit fields followed by a 32-bit offset and size.
 */
using System;

public struct FileEntry
{
	public ushort Kind;

	public ushort Flags;

	public uint Offset;

	public uint Size;
}
