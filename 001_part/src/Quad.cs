/// <summary>
/// Four signed edges, filled by ref through the GetLayout methods.
/// </summary>
public struct Quad
{
	public int Left;

	public int Top;

	public int Right;

	public int Bottom;
}
