/// <summary>
/// A 16-bit id followed by three unsigned 32-bit fields, plain data.
/// </summary>
public struct ClockEntry
{
	public ushort Id;

	public uint Time;

	public uint Start;

	public uint End;
}
