/*
 * Default sequential record of byte, 16-bit and 32-bit fields, no inline arrays.
 */
using System;

public struct PowerState
{
	public byte Kind;

	public ushort Level;

	public ushort Voltage;

	public int Remaining;

	public ushort Capacity;

	public ushort Temperature;

	public byte Status;

	public byte Source;

	public byte Flags;
}
