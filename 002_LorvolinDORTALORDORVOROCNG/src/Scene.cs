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

	public unsafe CStreamInfoReaderWrapper* streamInfoReaderWrapper;

	public unsafe CStreamInfoReaderWrapper* streamInfoReaderStreamWrapper;

	public unsafe CContentInfoReaderWrapper* contentInfoReaderWrapper;

	public string firstRealFileName;

	public int fps;

	public int fpsScale;

	public TimeSpan timeOfOneFrame;

	public int videoAspectX;

	public int videoAspectY;

	public int videoWidth;

	public int videoHeight;

	public uint avgBitrate;

	public int imageWidth;

	public int imageHeight;

	public int videoNo;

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
			CContentInfoReaderWrapper* lcontentInfoReaderWrapper_2;
			void* ptr_1;
			if (contentInfoReaderWrapper != null)
			{
				lcontentInfoReaderWrapper_2 = contentInfoReaderWrapper;
				if (lcontentInfoReaderWrapper_2 != null)
				{
					ptr_1 = Module1.ContentInfoReaderWrapperDelete(lcontentInfoReaderWrapper_2, 1u);
				}
				else
				{
					ptr_1 = null;
				}
				contentInfoReaderWrapper = null;
			}

			CStreamInfoReaderWrapper* lstreamInfoReaderStreamWrapper_1;
			void* ptr;
			if (streamInfoReaderStreamWrapper != null)
			{
				lstreamInfoReaderStreamWrapper_1 = streamInfoReaderStreamWrapper;
				if (lstreamInfoReaderStreamWrapper_1 != null)
				{
					ptr = Module1.StreamInfoReaderWrapperDelete(lstreamInfoReaderStreamWrapper_1, 1u);
				}
				else
				{
					ptr = null;
				}
				streamInfoReaderStreamWrapper = null;
			}

			CStreamInfoReaderWrapper* lstreamInfoReaderWrapper_2;
			void* ptr2;
			if (streamInfoReaderWrapper != null)
			{
				lstreamInfoReaderWrapper_2 = streamInfoReaderWrapper;
				if (lstreamInfoReaderWrapper_2 != null)
				{
					ptr2 = Module1.StreamInfoReaderWrapperDelete(lstreamInfoReaderWrapper_2, 1u);
				}
				else
				{
					ptr2 = null;
				}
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
