/*
 * Contract for loading thumbnails, fetching their info and copying thumbnail bytes.
 */
using System;

public interface IThumbnailReader : IDisposable
{
	ValueType GetThumbInfo(int index);

	void Load();

	void Attach(IntPtr handle);

	void ReadThumb(int index, byte[] buffer, uint size);

	void Release();
}
