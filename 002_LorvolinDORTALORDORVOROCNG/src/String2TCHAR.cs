/*
 * Keeps an unmanaged, NUL-terminated copy of a string for native calls and frees it on Dispose.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Text;
using System.Runtime.InteropServices;
using System.Windows.Forms;

internal class String2TCHAR
	:IDisposable
{
	protected IntPtr ptr;

	public String2TCHAR(string @string)
	{
		IntPtr lptr = Marshal.StringToHGlobalAuto(@string);
		ptr = lptr;
	}

	private void FreeBuffer()
	{
		Marshal.FreeHGlobal(ptr);
		ptr = IntPtr.Zero;
	}

	public unsafe char* ToTCHAR()
	{
        // The pointer stays valid only until Dispose frees the buffer.
        char* val = (char*)ptr.ToPointer();
        return val;
	}

	protected virtual void Dispose(bool disposing)
	{
		if (disposing)
		{
			this.FreeBuffer();
		}
	}

	public void Dispose()
	{
		this.Dispose(true);
        GC.SuppressFinalize(this);
	}
}
