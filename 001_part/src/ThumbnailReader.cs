using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

internal partial class ThumbnailReader : IThumbnailReader
{
	private unsafe m* nativeReader;

	private unsafe mc* nativeSource;

	/// <summary>
	/// Keyed by thumbnail index; GetThumbInfo answers only for keys present here.
	/// </summary>
	private readonly Dictionary<int, ThumbnailInfo> thumbInfos;

	private void ReleaseResources()
	{
		this.a();
	}

	/// <summary>
	/// Returns a boxed ThumbnailInfo. A missing index throws rather than yielding a default:
	/// -2147024809 is E_INVALIDARG (0x80070057).
	/// </summary>
	public virtual ValueType GetThumbInfo(int n)
	{
		ValueType result;
		ThumbnailInfo info;
		if (!this.thumbInfos.TryGetValue(n, out info))
		{
			throw new ThumbnailException("ThumbnailCLI::GetThumbInfo", -2147024809, null);
		}
		result = info;
		return result;
	}

	protected virtual void Dispose9([MarshalAs(UnmanagedType.U1)] bool flag)
	{
		if (flag)
		{
			this.ReleaseResources();
			return;
		}
		this.a();
	}

	public void Dispose()
	{
		this.Dispose9(true);
		GC.SuppressFinalize(this);
	}
}
