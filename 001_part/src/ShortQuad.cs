/// <summary>
/// Eight unsigned 16-bit coordinates forming four points, filled by GetLayout.
/// </summary>
public struct ShortQuad
{
	public ushort X1;

	public ushort Y1;

	public ushort X2;

	public ushort Y2;

	public ushort X3;

	public ushort Y3;

	public ushort X4;

	public ushort Y4;
}
