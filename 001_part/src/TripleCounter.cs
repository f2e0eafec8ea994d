/// <summary>
/// Three unsigned 32-bit values held side by side, nothing more.
/// </summary>
public struct TripleCounter
{
	public uint First;

	public uint Second;

	public uint Third;
}
