/// <summary>
/// Three unsigned 16-bit parts held together as a plain value.
/// </summary>
public struct VersionTriple
{
	public ushort Major;

	public ushort Minor;

	public ushort Build;
}
