/*
 * Four unsigned ints with a five-element inline signed zone array.
 */
using System.Runtime.InteropServices;

public struct TimeCode
{
	public uint Value;

	[MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)]
	public sbyte[] Zone;

	public uint Start;

	public uint Duration;

	public uint Rate;
}
