/// <summary>
/// Single 32-bit wrapper; DataChannel.ReadChunk reads native entries as this type.
/// </summary>
public struct Handle
{
	public uint Value;
}
