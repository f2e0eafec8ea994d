/*
 * Lets double buffering be switched on and off at run time. Switching it off puts back the three
 * paint styles the panel had before it was switched on.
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

public class DoubleBufferingPanel: Panel
{
	private bool isInitialized;

	private bool initialDoubleBuffer;

	private bool initialUserPaint;

	private bool initialAllPaintingInWmPaint;

	private bool _doubleBufferEnabled;

	public DoubleBufferingPanel()
	{
		// If the try body throws, constructed stays false, so the finally disposes the half-built
		// panel and the exception then propagates.
		bool constructed = false;
		try
		{
			this.isInitialized = false;
			constructed = true;
		}
		finally
		{
			if (!constructed)
			{
				base.Dispose(true);
			}
		}
	}

	public bool DoubleBufferEnabled
	{
		[return: MarshalAs(UnmanagedType.U1)]
		get
		{
			bool ldoubleBufferEnabled = _doubleBufferEnabled;
			return ldoubleBufferEnabled;
		}
		[param: MarshalAs(UnmanagedType.U1)]
		set
		{
			// Enabling twice would save the enabled styles as the originals.
			if (value && _doubleBufferEnabled)
			{
				return;
			}
			_doubleBufferEnabled = value;
			if (_doubleBufferEnabled)
			{
				// The three styles are saved before they are forced on, so disabling can restore
				// exactly what was there; isInitialized records that a saved set exists.
				this.initialDoubleBuffer = this.GetStyle(ControlStyles.DoubleBuffer);
				this.initialUserPaint = this.GetStyle(ControlStyles.UserPaint);
				this.initialAllPaintingInWmPaint = this.GetStyle(ControlStyles.AllPaintingInWmPaint);
				this.isInitialized = true;
				this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
			}
			else if (this.isInitialized)
			{
				// Disabling before any enabling finds isInitialized false and leaves the styles
				// untouched.
				this.SetStyle(ControlStyles.DoubleBuffer, this.initialDoubleBuffer);
				this.SetStyle(ControlStyles.UserPaint, this.initialUserPaint);
				this.SetStyle(ControlStyles.AllPaintingInWmPaint, this.initialAllPaintingInWmPaint);
			}
			// UpdateStyles applies the changed style bits after each change; enabling a second
			// time returns before reaching it.
			this.UpdateStyles();
		}
	}
}
#pragma warning restore 169, 282, 414
}
