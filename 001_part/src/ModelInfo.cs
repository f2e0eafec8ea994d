/// <summary>
/// Plain record of two 16-bit ids and a 32-bit revision value.
/// </summary>
public struct ModelInfo
{
	public ushort VendorId;

	public ushort ProductId;

	public uint Revision;
}
