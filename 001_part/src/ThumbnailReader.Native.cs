/*
 * Reads thumbnails from a native reader and a native pixel source. Load caches each record's info
 * by its Index. ReadThumb copies pixels from the source at the record's Offset. Release clears the
 * cache again, so Load must run before thumbnails are read.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

internal partial class ThumbnailReader
{
	internal unsafe ThumbnailReader(NativeThumbnailReader* reader, NativeThumbnailSource* source)
	{
		this.nativeReader = reader;
		this.nativeSource = source;
		this.thumbInfos = new Dictionary<int, ThumbnailInfo>();
	}

	public virtual unsafe void Load()
	{
		this.nativeReader->Load();
		for (int i = 0; i < this.nativeReader->Infos.Count; i++)
		{
			ThumbnailInfo info = Marshal.PtrToStructure<ThumbnailInfo>(this.nativeReader->Infos[i]);
			// Keyed by the record's own Index, not by list position: two records with the same
			// Index leave the later one.
			this.thumbInfos[info.Index] = info;
		}
	}

	public virtual unsafe void Attach(IntPtr handle)
	{
		// Only stores the handle; Program passes IntPtr.Zero.
		this.nativeReader->Owner = handle;
	}

	/// <summary>
	/// Copies size bytes of the thumbnail's pixels (32-bit ARGB, Width x Height) into buffer.
	/// </summary>
	public virtual unsafe void ReadThumb(int index, byte[] buffer, uint size)
	{
		ThumbnailInfo info = (ThumbnailInfo)this.GetThumbInfo(index);
		// size bytes are copied starting at Pixels + Offset; Program passes Width*Height*4.
		Marshal.Copy((IntPtr)(this.nativeSource->Pixels + info.Offset), buffer, 0, (int)size);
	}

	public virtual unsafe void Release()
	{
		this.nativeReader->Release();
		// Clears the cached infos along with the native release, so Load has to run again before
		// reading.
		this.thumbInfos.Clear();
	}

	private unsafe void FreeNative()
	{
		if (this.nativeReader != null)
		{
			Native.Delete(this.nativeReader);
			Native.Delete(this.nativeSource);
			this.nativeReader = null;
			this.nativeSource = null;
		}
	}
}
