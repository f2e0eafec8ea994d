/*
 * Packed per-thumbnail record that ThumbnailReader.GetThumbInfo returns boxed from its cache.
 */
using System;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct ThumbnailInfo
{
	public ushort Index;

	public uint Offset;

	public ushort Width;

	public ushort Height;
}
