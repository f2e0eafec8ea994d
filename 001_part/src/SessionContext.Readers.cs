/*
 * Hands out managed wrappers for what a native session context holds: picture source, media
 * reader, data channels, indexed buffers and the thumbnail reader. Each Get call wraps a fresh
 * pointer from the context in a new object, which the caller disposes. GetNativePointer lets
 * Registry attach the context itself.
 */
using System;
using System.Runtime.InteropServices;

internal partial class SessionContext
{
	internal unsafe SessionContext(NativeContext* context)
	{
		this.nativeContext = context;
	}

	internal unsafe NativeContext* GetNativePointer()
	{
		return this.nativeContext;
	}

	public virtual unsafe IPictureSource GetPictureSource()
	{
		return new PictureSource(this.nativeContext->Source());
	}

	public virtual unsafe IMediaReader GetMediaReader()
	{
		return new MediaReader(this.nativeContext->MediaReader());
	}

	public virtual unsafe IDataChannel GetDataChannel(int index)
	{
		return new DataChannel(this.nativeContext->Channel(index));
	}

	public virtual unsafe IIndexedBuffer GetIndexedBuffer(int index)
	{
		// All three native parts are fetched with the same index, so the buffer's record, frame
		// index and data belong together.
		return new IndexedBuffer(this.nativeContext->Buffer(index), this.nativeContext->Index(index), this.nativeContext->Data(index));
	}

	public virtual unsafe void Refresh()
	{
		this.nativeContext->Refresh();
	}

	public virtual unsafe IIndexedBuffer GetCurrentIndexedBuffer()
	{
		// Current is read on each call, so the buffer returned follows the context's state at that
		// moment.
		return this.GetIndexedBuffer(this.nativeContext->Current);
	}

	public virtual unsafe IThumbnailReader GetThumbnailReader()
	{
		return new ThumbnailReader(this.nativeContext->ThumbReader(), this.nativeContext->ThumbSource());
	}

	public virtual unsafe string GetName()
	{
		// Name is read as a null-terminated UTF-16 string.
		return Marshal.PtrToStringUni((IntPtr)this.nativeContext->Name);
	}

	public virtual unsafe int GetState()
	{
		return this.nativeContext->State;
	}

	private unsafe void FreeNative()
	{
		if (this.nativeContext != null)
		{
			// Nulled after deleting, so a repeated call does nothing.
			Native.Delete(this.nativeContext);
			this.nativeContext = null;
		}
	}
}
