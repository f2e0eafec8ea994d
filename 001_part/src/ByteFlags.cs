/// <summary>
/// Two single bytes followed by an unsigned 32-bit value, with no behaviour.
/// </summary>
public struct ByteFlags
{
	public byte First;

	public byte Second;

	public uint Value;
}
