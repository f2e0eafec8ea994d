/// <summary>
/// Flat record of eleven 32-bit fields, signed and unsigned, with no arrays.
/// </summary>
public struct SettingsBlock
{
	public int Mode;

	public int Width;

	public int Height;

	public uint FrameRate;

	public int Quality;

	public uint BitRate;

	public int Channels;

	public uint SampleRate;

	public int Aspect;

	public int ScanType;

	public uint Options;
}
