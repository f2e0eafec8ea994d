/// <summary>
/// Two unsigned 16-bit values held side by side as a record.
/// </summary>
public struct WordPair
{
	public ushort First;

	public ushort Second;
}
