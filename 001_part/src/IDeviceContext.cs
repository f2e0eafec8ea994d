/*
 * Contract for a device context that hands out picture, media, data, buffer and thumbnail readers
 * and exposes name, state and mode settings.
 */
using System;

public interface IDeviceContext : IDisposable
{
	IPictureSource GetPictureSource();

	IMediaReader GetMediaReader();

	IDataChannel GetDataChannel(int index);

	IIndexedBuffer GetIndexedBuffer(int index);

	void Refresh();

	IIndexedBuffer GetCurrentIndexedBuffer();

	IThumbnailReader GetThumbnailReader();

	string GetName();

	int GetState();

	void SetMode(int mode);

	int ReadValue(uint key);

	int ReadStatus(int index);
}
