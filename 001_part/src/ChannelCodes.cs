/*
 * Packed layout holding two five-element signed byte arrays back to back, each marshaled inline.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct ChannelCodes
{
	[MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)]
	public sbyte[] Primary;

	[MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)]
	public sbyte[] Secondary;
}
