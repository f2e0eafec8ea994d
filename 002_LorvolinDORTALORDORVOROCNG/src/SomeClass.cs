using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Text;
using System.Runtime.InteropServices;
using System.Windows.Forms;

#region
	

/// <summary>
/// Owns an unmanaged copy of the string. The pointer from ToTCHAR is valid only until Dispose frees
/// the buffer.
/// </summary>
internal class String2TCHAR
	:IDisposable
{
	protected IntPtr ptr;

	public String2TCHAR(string @string)
	{
		// The Auto variant picks the character width from the platform, which is Unicode on
		// Windows NT systems. That matches the char* returned.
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
	

#endregion

#region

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
	

public class ExButtonControl : Panel
{
	public enum ExButtonState
	{
		Focused = 1,
		Selected = 4,
		Disabled = 3,
		Pressed = 2,
		Normal = 0
	}

	public ImageList _exButtonImageList;

	public ExButtonState _buttunState;

	private int _movableOffsetLeft;

	private int _movableOffsetRight;

	private int _movableOffsetTop;

	private int _movableOffsetBottom;

	private bool _useSelected;

	private bool _isSelected;

	private bool _isMovableX;

	private bool _isMovableY;

	public FlatStyle FlatStyle;

	public ContentAlignment ImageAlign;

	public int ImageIndex;

	public ImageList ImageList;

	public bool UseVisualStyleBackColor;

	public DialogResult DialogResult;

	private Container components;

	private bool _isButtonDown;

	protected int buttonDownPosX;

	protected int buttonDownPosY;

	public ImageList ExButtonImageList
	{
		get
		{
			ImageList lexButtonImageList = _exButtonImageList;
			return lexButtonImageList;
		}
		// Reassigns the current state so the background image is picked again from the new list.
		set
		{
			_exButtonImageList = value;
			this.ButtonState = this.ButtonState;
		}
	}

	/// <summary>
	/// The numeric enum value is the index into the image list. If there is no list, or the index
	/// is past its end, the state is still stored but the previous background image stays.
	/// </summary>
	public ExButtonState ButtonState
	{
		get
		{
			ExButtonState lbuttunState = _buttunState;
			return lbuttunState;
		}
		set
		{
			_buttunState = value;
			if (_exButtonImageList != null && (int)_buttunState < _exButtonImageList.Images.Count)
			{
				this.BackgroundImage = _exButtonImageList.Images[(int)_buttunState];
			}
		}
	}

	/// <summary>
	/// Sets the visual state before changing base.Enabled. Re-enabling shows Focused when the
	/// cursor is already over the button.
	/// </summary>
	public new bool Enabled
	{
		[return: MarshalAs(UnmanagedType.U1)]
		get
		{
			bool lenabled = base.Enabled;
			return lenabled;
		}
		[param: MarshalAs(UnmanagedType.U1)]
		set
		{
			if (value)
			{
				if (this.IsMouseIn())
				{
					this.ButtonState = ExButtonState.Focused;
				}
				else
				{
					this.ButtonState = ExButtonState.Normal;
				}
			}
			else
			{
				this.ButtonState = ExButtonState.Disabled;
			}
			base.Enabled = value;
		}
	}

	public new Point Location
	{
		get
		{
			Point location = base.Location;
			return location;
		}
		// Clamps the new position to the parent only on the axes marked movable. The low bound is
		// checked first and wins. With parent width 200, button width 40 and a right offset of 0,
		// X is limited to 0..160. A positive offset lets the button stick out past the parent by
		// that many pixels.
		set
		{
			if (this.IsMovableX)
			{
				if (value.X < this.MovableOffsetLeft)
				{
					value.X = this.MovableOffsetLeft;
				}
				else
				{
					Size size = this.Size;
					// Reads Parent, so a movable axis needs the control to be parented before
					// Location is set.
					if (value.X + size.Width > this.Parent.Size.Width + this.MovableOffsetRight)
					{
						Size size2 = this.Parent.Size;
						Size size3 = this.Size;
						value.X = size2.Width - size3.Width + this.MovableOffsetRight;
					}
				}
			}
			if (this.IsMovableY)
			{
				if (value.Y < this.MovableOffsetTop)
				{
					value.Y = this.MovableOffsetTop;
				}
				else
				{
					Size size4 = this.Size;
					if (value.Y + size4.Height > this.Parent.Size.Height + this.MovableOffsetBottom)
					{
						Size size5 = this.Parent.Size;
						Size size6 = this.Size;
						value.Y = size5.Height - size6.Height + this.MovableOffsetBottom;
					}
				}
			}
			base.Location = value;
		}
	}

	public int MovableOffsetLeft
	{
		get
		{
			int lmovableOffsetLeft = _movableOffsetLeft;
			return lmovableOffsetLeft;
		}
		set
		{
			_movableOffsetLeft = value;
		}
	}

	public int MovableOffsetRight
	{
		get
		{
			int lmovableOffsetRight = _movableOffsetRight;
			return lmovableOffsetRight;
		}
		set
		{
			_movableOffsetRight = value;
		}
	}

	public int MovableOffsetTop
	{
		get
		{
			int lmovableOffsetTop = _movableOffsetTop;
			return lmovableOffsetTop;
		}
		set
		{
			_movableOffsetTop = value;
		}
	}

	public int MovableOffsetBottom
	{
		get
		{
			int lmovableOffsetBottom = _movableOffsetBottom;
			return lmovableOffsetBottom;
		}
		set
		{
			_movableOffsetBottom = value;
		}
	}

	public bool UseSelected
	{
		[return: MarshalAs(UnmanagedType.U1)]
		get
		{
			bool luseSelected = _useSelected;
			return luseSelected;
		}
		[param: MarshalAs(UnmanagedType.U1)]
		set
		{
			_useSelected = value;
		}
	}

	public bool IsSelected
	{
		[return: MarshalAs(UnmanagedType.U1)]
		get
		{
			bool lisSelected = _isSelected;
			return lisSelected;
		}
		[param: MarshalAs(UnmanagedType.U1)]
		set
		{
			_isSelected = value;
		}
	}

	public bool IsMovableX
	{
		[return: MarshalAs(UnmanagedType.U1)]
		get
		{
			bool lisMovableX = _isMovableX;
			return lisMovableX;
		}
		[param: MarshalAs(UnmanagedType.U1)]
		set
		{
			_isMovableX = value;
		}
	}

	public bool IsMovableY
	{
		[return: MarshalAs(UnmanagedType.U1)]
		get
		{
			bool lisMovableY = _isMovableY;
			return lisMovableY;
		}
		[param: MarshalAs(UnmanagedType.U1)]
		set
		{
			_isMovableY = value;
		}
	}

	protected bool isButtonDown
	{
		[return: MarshalAs(UnmanagedType.U1)]
		get
		{
			bool lisButtonDown = _isButtonDown;
			return lisButtonDown;
		}
		[param: MarshalAs(UnmanagedType.U1)]
		set
		{
			_isButtonDown = value;
		}
	}

	/// <summary>
	/// If initialisation throws, the panel is disposed before the exception leaves the constructor.
	/// </summary>
	public ExButtonControl()
	{
		bool lflag = false;
		try
		{
			this.InitializeComponent();
			this._exButtonImageList = null;
			this.BackgroundImage = null;
			this.ButtonState = ExButtonState.Normal;
			this.IsMovableX = false;
			this.IsMovableY = false;
			this.IsSelected = false;
			this.UseSelected = false;
			// Owner-drawn, double-buffered painting, so background-image swaps on state changes do
			// not flicker.
			this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
			this.UpdateStyles();
			lflag = true;
		}
		finally
		{
			if (!lflag)
			{
				base.Dispose(true);
			}
		}
	}

	private void DisposeComponents()
	{
		if (components != null)
		{
			IDisposable lcomponents = components;
			if (lcomponents != null)
			{
				lcomponents.Dispose();
			}
		}
	}

	private void InitializeComponent()
	{
		base.SuspendLayout();
		this.FlatStyle = FlatStyle.Flat;
		this.ImageAlign = ContentAlignment.MiddleCenter;
		this.ImageIndex = -1;
		base.ResumeLayout(false);
	}

	/// <summary>
	/// The hit test is half-open: the right and bottom edges are outside.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	protected bool IsMouseIn()
	{
		bool lflag;
		Point lmousePosition = Control.MousePosition;
		lmousePosition = base.PointToClient(lmousePosition);
		if (0 <= lmousePosition.X && lmousePosition.X < base.Width && 0 <= lmousePosition.Y && lmousePosition.Y < base.Height)
		{
			lflag = true;
		}
		else
		{
			lflag = false;
		}
		return lflag;
	}

	protected override void OnMouseDown(MouseEventArgs mevent)
	{
		this.isButtonDown = true;
		this.ButtonState = ExButtonState.Pressed;
		this.buttonDownPosX = mevent.X;
		this.buttonDownPosY = mevent.Y;
		base.OnMouseDown(mevent);
	}

	/// <summary>
	/// With UseSelected on, each release toggles IsSelected, even when the cursor has left the
	/// button. Any exception while updating the state is swallowed, so base.OnMouseUp always runs.
	/// </summary>
	protected override void OnMouseUp(MouseEventArgs mevent)
	{
		this.isButtonDown = false;
		try
		{
			if (this.UseSelected)
			{
				this.IsSelected = !this.IsSelected;
				if (this.IsSelected)
				{
					this.ButtonState = ExButtonState.Selected;
				}
				else
				{
					this.ButtonState = ExButtonState.Focused;
				}
			}
			else if (this.IsMouseIn())
			{
				this.ButtonState = ExButtonState.Focused;
			}
			else
			{
				this.ButtonState = ExButtonState.Normal;
			}
		}
		catch (Exception)
		{
		}
		base.OnMouseUp(mevent);
	}

	protected override void OnMouseEnter(EventArgs e)
	{
		this.ButtonState = ExButtonState.Focused;
		base.OnMouseEnter(e);
	}

	/// <summary>
	/// A selected toggle button keeps its Selected image after the cursor leaves.
	/// </summary>
	protected override void OnMouseLeave(EventArgs e)
	{
		if (this.UseSelected)
		{
			if (this.IsSelected)
			{
				this.ButtonState = ExButtonState.Selected;
			}
			else
			{
				this.ButtonState = ExButtonState.Normal;
			}
		}
		else
		{
			this.ButtonState = ExButtonState.Normal;
		}
		base.OnMouseLeave(e);
	}

	/// <summary>
	/// Moves the control by how far the cursor has travelled from the grab point. If it was pressed
	/// at X=10 and the mouse is now at X=25, the control shifts 15 pixels right, which keeps the
	/// grab point under the cursor.
	/// </summary>
	protected override void OnMouseMove(MouseEventArgs mevent)
	{
		if (!this.isButtonDown)
		{
			return;
		}
		int ly;
		int lx;
		if (this.IsMovableX)
		{
			Point point = this.Location;
			lx = point.X + mevent.X - this.buttonDownPosX;
		}
		else
		{
			Point point3 = this.Location;
			lx = point3.X;
		}
		if (this.IsMovableY)
		{
			Point point2 = this.Location;
			ly = point2.Y + mevent.Y - this.buttonDownPosY;
		}
		else
		{
			Point point4 = this.Location;
			ly = point4.Y;
		}
		Point location = new Point(lx, ly);
		// Goes through the clamping Location setter, not base.Location.
		this.Location = location;
		base.OnMouseMove(mevent);
	}

	/// <summary>
	/// Moves an ImageList set through the button-style field into ExButtonImageList and clears the
	/// field. From then on, images come only from the state-indexed list.
	/// </summary>
	protected override void OnPaint(PaintEventArgs pevent)
	{
		if (this.ImageList != null)
		{
			this.ExButtonImageList = this.ImageList;
			this.ImageList = null;
			this.ImageIndex = -1;
		}
		// With no image yet, re-applies Normal so a list assigned later is still reflected.
		if (this.BackgroundImage == null)
		{
			this.ButtonState = ExButtonState.Normal;
		}
		base.OnPaint(pevent);
	}

	public virtual void PerformClick()
	{
		this.OnClick(new EventArgs());
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing)
		{
			try
			{
				this.DisposeComponents();
			}
			finally
			{
				base.Dispose(true);
			}
		}
		else
		{
			base.Dispose(false);
		}
	}
}
	

public class ExButtonControl2: ExButtonControl
{
	private int _locationOffsetX;

	private int _locationOffsetY;

	public int LocationOffsetX
	{
		get
		{
			int llocationOffsetX = _locationOffsetX;
			return llocationOffsetX;
		}
		set
		{
			_locationOffsetX = value;
		}
	}

	public int LocationOffsetY
	{
		get
		{
			int llocationOffsetY = _locationOffsetY;
			return llocationOffsetY;
		}
		set
		{
			_locationOffsetY = value;
		}
	}

	/// <summary>
	/// Position measured relative to LocationOffsetX/Y. With offset (5,3), Location2 (10,10) stores
	/// Location (15,13). The setter swallows exceptions, for example from the parent check in
	/// Location.
	/// </summary>
	public Point Location2
	{
		get
		{
			Point point;
			Point point3 = Location;
			point3.X = point3.X - LocationOffsetX;
			point3.Y = point3.Y - LocationOffsetY;
			point = point3;
			return point;
		}
		set
		{
			value.X = value.X + LocationOffsetX;
			value.Y = value.Y + LocationOffsetY;
			try
			{
				Location = value;
			}
			catch (System.Exception)
			{
			}
		}
	}

	public ExButtonControl2()
	{
	}
}
	

public class InOutButton: ExButtonControl
{
	public enum InOutButtonType
	{
		Out = 1,
		In = 0
	}

	public InOutButtonType inOutButtonType;

	public InOutButton()
	{
	}
}
	

public class DoubleBufferingPanel: Panel
{
	private bool isInitialized;

	private bool initialDoubleBuffer;

	private bool initialUserPaint;

	private bool initialAllPaintingInWmPaint;

	private bool _doubleBufferEnabled;

	public DoubleBufferingPanel()
	{
		bool lflag = false;
		try
		{
			this.isInitialized = false;
			lflag = true;
		}
		finally
		{
			if (!lflag)
			{
				base.Dispose(true);
			}
		}
	}

	/// <summary>
	/// Each time the flag is turned on, the current three styles are captured, then all are forced
	/// on. Turning it off restores the last capture. Turning it off before it was ever on leaves
	/// the styles as they are.
	/// </summary>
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
				this.initialDoubleBuffer = this.GetStyle(ControlStyles.DoubleBuffer);
				this.initialUserPaint = this.GetStyle(ControlStyles.UserPaint);
				this.initialAllPaintingInWmPaint = this.GetStyle(ControlStyles.AllPaintingInWmPaint);
				this.isInitialized = true;
				this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
			}
			else if (this.isInitialized)
			{
				this.SetStyle(ControlStyles.DoubleBuffer, this.initialDoubleBuffer);
				this.SetStyle(ControlStyles.UserPaint, this.initialUserPaint);
				this.SetStyle(ControlStyles.AllPaintingInWmPaint, this.initialAllPaintingInWmPaint);
			}
			this.UpdateStyles();
		}
	}
}
#pragma warning restore 169, 282, 414
}
	

#endregion
	

#region

namespace Lorvolin.DORTALOR.DORVORO.CNG
{
#pragma warning disable 169, 282, 414

	

internal partial class StringResource
	:IDisposable
{
	private unsafe HINSTANCE__* hModule;

	private unsafe sbyte* strHeader;

	public unsafe StringResource()
	{
		hModule = null;
		strHeader = null;
	}

	private void ReleaseModule()
	{
		this.Close();
	}

	public unsafe int Close()
	{
		if (hModule != null)
		{
			Module1.FreeLibrary(hModule);
			hModule = null;
		}
		return 0;
	}

	/// <summary>
	/// Looks up a symbolic name in the header text loaded into strHeader. Only lines that start
	/// with "#define" count, and tokens are split on spaces and tabs. "#define IDS_X 1001" gives
	/// 1001 for "IDS_X". Any exception, including a value that is not a uint, gives false.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe bool GetResourceID(string resourceIDStr, ref uint resourceID)
	{
		bool result;
		StringReader lstringReader = null;
		string lstringText = null;
		char[] cArray = null;
		string[] stringArray = null;
		try
		{
			lstringReader = new StringReader(new string(strHeader));
			if (lstringReader != null)
			{
				while (true)
				{
					lstringText = lstringReader.ReadLine();
					if (lstringText == null)
					{
						result = false;
						break;
					}
					if (lstringText.IndexOf("#define") != 0)
					{
						continue;
					}
					cArray = new char[2] { ' ', '\t' };
					stringArray = lstringText.Split(cArray, StringSplitOptions.RemoveEmptyEntries);
					// Skips lines with fewer than three tokens, which have no value to parse.
					if (stringArray.Length < 3)
					{
						continue;
					}
					// The name match is an exact ordinal-sensitive comparison, and the first
					// matching line wins.
					if (stringArray[1].CompareTo(resourceIDStr) != 0)
					{
						continue;
					}
					resourceID = uint.Parse(stringArray[2]);
					result = true;
					break;
				}
			}
			else
			{
				result = false;
			}
		}
		catch (Exception)
		{
			result = false;
		}
		return result;
	}

	public unsafe string GetString(string resourceIDStr)
	{
		string result;
		uint resourceID = 0u;
		// Without a loaded header no name can be resolved, so the result is null rather than a
		// lookup failure.
		if (strHeader == null)
		{
			result = null;
		}
		else if (this.GetResourceID(resourceIDStr, ref resourceID))
		{
			result = this.GetString(resourceID);
		}
		else
		{
			result = null;
		}
		return result;
	}

	protected virtual void Dispose(bool disposing)
	{
		if (disposing)
		{
			this.ReleaseModule();
		}
	}

	public void Dispose()
	{
		this.Dispose(true);
        GC.SuppressFinalize(this);
	}
}
	

/// <summary>
/// Holds the string resource, the app name and the code-line strings in static fields shared by
/// every instance. Disposing any instance releases the shared resource for all of them.
/// </summary>
internal class ResTools
	:IDisposable
{
	private static StringResource strRes = null;

	private static string strAppName = null;

	private static string strErrCode = null;

	private static string strColon = null;

	public ResTools()
	{
	}

	private void ReleaseStringResource()
	{
		if (strRes != null)
		{
			IDisposable lstrRes = strRes;
			int num;
			if (lstrRes != null)
			{
				lstrRes.Dispose();
				num = 0;
			}
			else
			{
				num = 0;
			}
			strRes = null;
		}
	}

	/// <summary>
	/// Loads the resource library once per process, from a fixed path under the executable's
	/// folder. If opening fails, the instance is disposed and the field reset, so a later call
	/// tries again.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	private static bool InitializeStringResource()
	{
		string lappPath;
		bool result;
		string lresDir = null;
		if (strRes == null)
		{
			strRes = new StringResource();
			lappPath = Application.ExecutablePath;
			lappPath = Path.GetDirectoryName(lappPath);
			lresDir = Path.Combine(lappPath, "MSResource\\MSTextResource.dll");
			if (strRes == null || strRes.Open(lresDir) != 0)
			{
				if (strRes != null)
				{
					IDisposable lstrRes = strRes;
					int num;
					if (lstrRes != null)
					{
						lstrRes.Dispose();
						num = 0;
					}
					else
					{
						num = 0;
					}
					strRes = null;
				}
				result = false;
				return result;
			}
			// These two strings make up the code line in error dialogs and are read only once, at
			// load time.
			strErrCode = strRes.GetString("IDS_ERROR_CODE");
			strColon = strRes.GetString("IDS_SPLIT_COLON");
		}
		result = true;
		return result;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	public static bool SetApplicationName(string appName)
	{
		strAppName = appName;
		return true;
	}

	public static string GetApplicationName()
	{
		string lstrAppName = strAppName;
		return lstrAppName;
	}

	/// <summary>
	/// Turns printf-style markers into composite-format slots, numbered left to right. Each '%' and
	/// the one character after it become "{n}", so "%s of %d" becomes "{0} of {1}". Null or empty
	/// input is returned unchanged.
	/// </summary>
	private static string ConvertFormatParam(string str)
	{
		string strCopy = null;
		int index;
		int identifier;
		string strResult;
		if (string.IsNullOrEmpty(str))
		{
			strResult = str;
		}
		else
		{
			strCopy = string.Copy(str);
			index = -1;
			identifier = 0;
			while (true)
			{
				index = strCopy.IndexOf('%');
				if (index < 0)
				{
					break;
				}
				// Removes the '%' and the character after it (none for a '%' at the end) before
				// inserting the slot, so the next IndexOf cannot find the same marker again.
				strCopy = strCopy.Remove(index, Math.Min(2, strCopy.Length - index));
				int ident_2 = identifier;
				identifier = identifier + 1;
				strCopy = strCopy.Insert(index, "{" + string.Format("{0}", ident_2) + "}");
			}
			strResult = strCopy;
		}
		return strResult;
	}

	/// <summary>
	/// Maps two five-value HRESULT ranges to message names. Any other value gives null.
	/// </summary>
	public static string GetStreamReaderWriterMessageName(int hResult)
	{
		int lhResult;
		string strMessageName = null;
		strMessageName = null;
		lhResult = hResult;
		if (lhResult >= -2063589375 && lhResult <= -2063589371)
		{
			strMessageName = "IDS_ERR_MACS_ENCODE";
		}
		else if (lhResult >= -2063593471 && lhResult <= -2063593467)
		{
			strMessageName = "IDS_ERR_MACS_DECODE";
		}
		return strMessageName;
	}

	public static string GetTextResource(uint resourceID)
	{
		string result;
		if (!ResTools.InitializeStringResource())
		{
			result = null;
		}
		else
		{
			result = ResTools.ConvertFormatParam(ResTools.strRes.GetString(resourceID));
		}
		return result;
	}

	public static string GetTextResource(string resourceIDStr)
	{
		string result;
		if (!ResTools.InitializeStringResource())
		{
			result = null;
		}
		else
		{
			result = ResTools.ConvertFormatParam(ResTools.strRes.GetString(resourceIDStr));
		}
		return result;
	}

	/// <summary>
	/// Dialogs must run on the owner's UI thread. From another thread the call is marshalled with
	/// Invoke, which blocks until the box is closed.
	/// </summary>
	public static void ShowErrorMessage(Form owner, [MarshalAs(UnmanagedType.U1)] bool isError, string errMessage, uint errCode, string customCode)
	{
		Delegate_ShowErrorMessage ldelegate_ShowErrorMessage = null;
		object[] parameters;
		if (owner.InvokeRequired)
		{
			ldelegate_ShowErrorMessage = new Delegate_ShowErrorMessage(ResTools.ShowErrorMessage_sub);
			parameters = new object[5];
			parameters[0] = owner;
			parameters[1] = isError;
			parameters[2] = errMessage;
			parameters[3] = errCode;
			parameters[4] = customCode;
			owner.Invoke(ldelegate_ShowErrorMessage, parameters);
		}
		else
		{
			ResTools.ShowErrorMessage_sub(owner, isError, errMessage, errCode, customCode);
		}
	}

	private static void ShowErrorMessage_sub(Form owner, [MarshalAs(UnmanagedType.U1)] bool isError, string errMessage, uint errCode, string customCode)
	{
		char lerrType;
		object[] objArray;
		MessageBoxIcon lisError;
		string lappName;
		if (isError)
		{
			lerrType = 'E';
		}
		else
		{
			lerrType = 'W';
		}
		char lerrType2 = lerrType;
		objArray = new object[6];
		objArray[0] = errMessage;
		objArray[1] = ResTools.strErrCode;
		objArray[2] = ResTools.strColon;
		objArray[3] = errCode;
		objArray[4] = lerrType2;
		objArray[5] = customCode;
		// With errCode 1001, isError true and customCode "X1", the second line reads
		// "(<code><colon> 1001-E-X1)". The parts in angle brackets are the resource strings.
		// Warnings use W in place of E.
		errMessage = string.Format("{0}\n({1}{2} {3}-{4}-{5})", objArray);
		if (isError)
		{
			lisError = MessageBoxIcon.Hand;
		}
		else
		{
			lisError = MessageBoxIcon.Exclamation;
		}
		// A null application name becomes an empty caption.
		if (ResTools.strAppName != null)
		{
			lappName = ResTools.strAppName;
		}
		else
		{
			lappName = "";
		}
		MessageBox.Show(owner, errMessage, lappName, MessageBoxButtons.OK, lisError);
	}

	/// <summary>
	/// If the library cannot load or the name is not defined, no dialog is shown at all.
	/// </summary>
	public static void ShowErrorMessage0(Form owner, [MarshalAs(UnmanagedType.U1)] bool isError, string errCodeStr, string customCode)
	{
		uint merrCode = 0u;
		if (ResTools.InitializeStringResource() && ResTools.strRes.GetResourceID(errCodeStr, ref merrCode))
		{
			ResTools.ShowErrorMessage0(owner, isError, merrCode, customCode);
		}
	}

	public static void ShowErrorMessage0(Form owner, [MarshalAs(UnmanagedType.U1)] bool isError, uint errCode, string customCode)
	{
		string mmessageResource = null;
		mmessageResource = ResTools.GetTextResource(errCode);
		ResTools.ShowErrorMessage(owner, isError, mmessageResource, errCode, customCode);
	}

	public static void ShowErrorMessage1(Form owner, [MarshalAs(UnmanagedType.U1)] bool isError, string errCodeStr, string customCode, object arg0)
	{
		uint merrCode = 0u;
		if (ResTools.InitializeStringResource() && ResTools.strRes.GetResourceID(errCodeStr, ref merrCode))
		{
			ResTools.ShowErrorMessage1(owner, isError, merrCode, customCode, arg0);
		}
	}

	public static void ShowErrorMessage1(Form owner, [MarshalAs(UnmanagedType.U1)] bool isError, uint errCode, string customCode, object arg0)
	{
		string mmessageResource = null;
		// The resource text must contain as many slots as arguments are passed. Otherwise
		// string.Format throws. A missing text leaves only the code line.
		mmessageResource = string.Format(ResTools.GetTextResource(errCode) ?? "", arg0);
		ResTools.ShowErrorMessage(owner, isError, mmessageResource, errCode, customCode);
	}

	public static void ShowErrorMessage2(Form owner, [MarshalAs(UnmanagedType.U1)] bool isError, string errCodeStr, string customCode, object arg0, object arg1)
	{
		uint merrCode = 0u;
		if (ResTools.InitializeStringResource() && ResTools.strRes.GetResourceID(errCodeStr, ref merrCode))
		{
			ResTools.ShowErrorMessage2(owner, isError, merrCode, customCode, arg0, arg1);
		}
	}

	public static void ShowErrorMessage2(Form owner, [MarshalAs(UnmanagedType.U1)] bool isError, uint errCode, string customCode, object arg0, object arg1)
	{
		string mmessageResource = null;
		mmessageResource = string.Format(ResTools.GetTextResource(errCode) ?? "", arg0, arg1);
		ResTools.ShowErrorMessage(owner, isError, mmessageResource, errCode, customCode);
	}

	public static void ShowErrorMessage3(Form owner, [MarshalAs(UnmanagedType.U1)] bool isError, string errCodeStr, string customCode, object arg0, object arg1, object arg2)
	{
		uint merrCode = 0u;
		if (ResTools.InitializeStringResource() && ResTools.strRes.GetResourceID(errCodeStr, ref merrCode))
		{
			ResTools.ShowErrorMessage3(owner, isError, merrCode, customCode, arg0, arg1, arg2);
		}
	}

	public static void ShowErrorMessage3(Form owner, [MarshalAs(UnmanagedType.U1)] bool isError, uint errCode, string customCode, object arg0, object arg1, object arg2)
	{
		string mmessageResource = null;
		mmessageResource = string.Format(ResTools.GetTextResource(errCode) ?? "", arg0, arg1, arg2);
		ResTools.ShowErrorMessage(owner, isError, mmessageResource, errCode, customCode);
	}

	public static void ShowInformationMessage(Form owner, string infoMessage)
	{
		Delegate_ShowInformationMessage ldelegate_ShowInformationMessage = null;
		object[] parameters;
		if (owner.InvokeRequired)
		{
			ldelegate_ShowInformationMessage = new Delegate_ShowInformationMessage(ResTools.ShowInformationMessage_sub);
			parameters = new object[2];
			parameters[0] = owner;
			parameters[1] = infoMessage;
			owner.Invoke(ldelegate_ShowInformationMessage, parameters);
		}
		else
		{
			ResTools.ShowInformationMessage_sub(owner, infoMessage);
		}
	}

	private static void ShowInformationMessage_sub(Form owner, string infoMessage)
	{
		string lappName;
		if (ResTools.strAppName != null)
		{
			lappName = ResTools.strAppName;
		}
		else
		{
			lappName = "";
		}
		MessageBox.Show(owner, infoMessage, lappName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
	}

	public static DialogResult ShowYesNoMessage(Form owner, string queryMessage)
	{
		Delegate_ShowYesNoMessage ldelegate_ShowYesNoMessage = null;
		object[] parameters;
		DialogResult result;
		if (owner.InvokeRequired)
		{
			ldelegate_ShowYesNoMessage = new Delegate_ShowYesNoMessage(ResTools.ShowYesNoMessage_sub);
			parameters = new object[2];
			parameters[0] = owner;
			parameters[1] = queryMessage;
			// Invoke returns the delegate's result as object, so it is cast back.
			result = (DialogResult)owner.Invoke(ldelegate_ShowYesNoMessage, parameters);
		}
		else
		{
			result = ResTools.ShowYesNoMessage_sub(owner, queryMessage);
		}
		return result;
	}

	private static DialogResult ShowYesNoMessage_sub(Form owner, string queryMessage)
	{
		string lappName;
		if (ResTools.strAppName != null)
		{
			lappName = ResTools.strAppName;
		}
		else
		{
			lappName = "";
		}
		DialogResult lresult = MessageBox.Show(owner, queryMessage, lappName, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
		return lresult;
	}

	/// <summary>
	/// If the name is not found, nothing is shown.
	/// </summary>
	public static void ShowInformationMessage0(Form owner, string infoCodeStr)
	{
		uint minfoCode = 0u;
		if (ResTools.InitializeStringResource() && ResTools.strRes.GetResourceID(infoCodeStr, ref minfoCode))
		{
			ResTools.ShowInformationMessage0(owner, minfoCode);
		}
	}

	public static void ShowInformationMessage0(Form owner, uint infoCode)
	{
		string mmessageResource = null;
		mmessageResource = ResTools.GetTextResource(infoCode);
		ResTools.ShowInformationMessage(owner, mmessageResource);
	}

	public static void ShowInformationMessage1(Form owner, string infoCodeStr, object arg0)
	{
		uint minfoCode = 0u;
		if (ResTools.InitializeStringResource() && ResTools.strRes.GetResourceID(infoCodeStr, ref minfoCode))
		{
			ResTools.ShowInformationMessage1(owner, minfoCode, arg0);
		}
	}

	public static void ShowInformationMessage1(Form owner, uint infoCode, object arg0)
	{
		string mmessageResource = null;
		mmessageResource = string.Format(ResTools.GetTextResource(infoCode) ?? "", arg0);
		ResTools.ShowInformationMessage(owner, mmessageResource);
	}

	protected virtual void Dispose(bool disposing)
	{
		if (disposing)
		{
			this.ReleaseStringResource();
		}
	}

	public void Dispose()
	{
		this.Dispose(true);
        GC.SuppressFinalize(this);
	}

	private delegate void Delegate_ShowErrorMessage(Form owner, [MarshalAs(UnmanagedType.U1)] bool isError, string errMessage, uint errCode, string customCode);

	private delegate void Delegate_ShowInformationMessage(Form owner, string infoMessage);

	private delegate DialogResult Delegate_ShowYesNoMessage(Form owner, string queryMessage);
}
#pragma warning restore 169, 282, 414
}
	

#endregion
