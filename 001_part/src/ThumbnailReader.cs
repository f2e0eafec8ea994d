/*
 * Wraps native thumbnail reader and source pointers, serves per-index info from a dictionary, and
 * releases the native objects on disposal.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

internal partial class ThumbnailReader : IThumbnailReader
{
	private unsafe NativeThumbnailReader* nativeReader;

	private unsafe NativeThumbnailSource* nativeSource;

	private readonly Dictionary<int, ThumbnailInfo> thumbInfos;

	private void ReleaseResources()
	{
		this.FreeNative();
	}

	public virtual ValueType GetThumbInfo(int n)
	{
		ThumbnailInfo info;
		// An index with no dictionary entry throws instead of returning a default record.
		if (!this.thumbInfos.TryGetValue(n, out info))
		{
			throw new ThumbnailException("ThumbnailCLI::GetThumbInfo", -2147024809, null);
		}
		return info;
	}

	protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool flag)
	{
		// Both branches reach FreeNative(), so either flag value releases the native objects.
		if (flag)
		{
			this.ReleaseResources();
			return;
		}
		this.FreeNative();
	}

	public void Dispose()
	{
		this.Dispose(true);
		GC.SuppressFinalize(this);
	}
}
