/*
 * Holds what the editor knows about one scene of the input: its stream metadata, its offset in the
 * whole video, and three native reader wrappers it owns. The editor's open step fills the fields
 * and allocates the readers. Dispose frees the readers, and only an explicit Dispose does this,
 * because Dispose(false) releases nothing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Text;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Lorvolin.DORTALOR.DORVORO.CNG
{
#pragma warning disable 169, 282, 414

public class Scene: IDisposable
{
	public string sceneFileName;

	/// <summary>
	/// Each reader pointer is allocated by the editor and deleted by ReleaseReaders; null means
	/// there is nothing to free.
	/// </summary>
	public unsafe CStreamInfoReaderWrapper* streamInfoReaderWrapper;

	public unsafe CStreamInfoReaderWrapper* streamInfoReaderStreamWrapper;

	public unsafe CContentInfoReaderWrapper* contentInfoReaderWrapper;

	public string firstRealFileName;

	public int fps;

	public int fpsScale;

	/// <summary>
	/// Length of one frame in ticks, derived from fps and fpsScale. The editor subtracts it from
	/// the total time to find where the last frame starts.
	/// </summary>
	public TimeSpan timeOfOneFrame;

	public int videoAspectX;

	public int videoAspectY;

	public int videoWidth;

	public int videoHeight;

	public uint avgBitrate;

	/// <summary>
	/// Video size capped to the editor's maximum image size, each side on its own.
	/// </summary>
	public int imageWidth;

	public int imageHeight;

	public int videoNo;

	/// <summary>
	/// Offset of this scene in the whole video. Scenes are laid end to end, so a scene that follows
	/// a 10 s first scene starts at 10 s.
	/// </summary>
	public TimeSpan startTime_Video;

	public int sceneNo;

	public TimeSpan startTime_Scene;

	public TimeSpan duration;

	public long fileSize;

	public unsafe Scene()
	{
		contentInfoReaderWrapper = null;
		streamInfoReaderWrapper = null;
		streamInfoReaderStreamWrapper = null;
	}

	/// <summary>
	/// Each pointer is set to null after release, so calling this again does nothing.
	/// </summary>
	private unsafe void ReleaseReaders()
	{
		{
			if (contentInfoReaderWrapper != null)
			{
				// The content-info reader is deleted first, then the two stream-info readers that
				// were opened on it.
				Module1.ContentInfoReaderWrapperDelete(contentInfoReaderWrapper, 1u);
				contentInfoReaderWrapper = null;
			}

			if (streamInfoReaderStreamWrapper != null)
			{
				Module1.StreamInfoReaderWrapperDelete(streamInfoReaderStreamWrapper, 1u);
				streamInfoReaderStreamWrapper = null;
			}

			if (streamInfoReaderWrapper != null)
			{
				Module1.StreamInfoReaderWrapperDelete(streamInfoReaderWrapper, 1u);
				streamInfoReaderWrapper = null;
			}
		}
	}

	protected virtual void Dispose(bool disposing)
	{
		if (disposing)
		{
			this.ReleaseReaders();
		}
	}

	public void Dispose()
	{
		this.Dispose(true);
        GC.SuppressFinalize(this);
	}
}
#pragma warning restore 169, 282, 414
}
