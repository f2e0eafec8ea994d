/*
 * Image-driven buttons built on Panel. The current ExButtonState, by its number, picks the
 * background image from ExButtonImageList, and mouse events and Enabled change that state. A
 * button can be dragged along X and/or Y, and Location clamps each move to the parent's size
 * widened by the movable offsets. With UseSelected, each release toggles a selected state that
 * survives the pointer leaving. ExButtonControl2 adds a fixed offset between Location2 and
 * Location, and InOutButton carries an In or Out tag.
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

public class ExButtonControl : Panel
{
	/// <summary>
	/// The numbers are indexes into ExButtonImageList (Normal 0, Focused 1, Pressed 2, Disabled 3,
	/// Selected 4), so a full list holds five images in that order.
	/// </summary>
	public enum ExButtonState
	{
		Focused = 1,
		Selected = 4,
		Disabled = 3,
		Pressed = 2,
		Normal = 0
	}

	public ImageList _exButtonImageList;

	public ExButtonState _buttonState;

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

	/// <summary>
	/// ImageList is a hand-off: OnPaint moves a non-null value into ExButtonImageList and clears
	/// it.
	/// </summary>
	public ImageList ImageList;

	public bool UseVisualStyleBackColor;

	public DialogResult DialogResult;

	private Container components;

	private bool _isButtonDown;

	/// <summary>
	/// The press point, in button client coordinates, that OnMouseMove uses as the grab point.
	/// </summary>
	protected int buttonDownPosX;

	protected int buttonDownPosY;

	public ImageList ExButtonImageList
	{
		get
		{
			ImageList lexButtonImageList = _exButtonImageList;
			return lexButtonImageList;
		}
		set
		{
			_exButtonImageList = value;
			// Reassigning the current state makes the new list's image show at once.
			this.ButtonState = this.ButtonState;
		}
	}

	public ExButtonState ButtonState
	{
		get
		{
			return _buttonState;
		}
		set
		{
			_buttonState = value;
			// A missing list, or a state past the list's end, leaves the previous background in
			// place; Selected (4) with a four-image list changes nothing.
			if (_exButtonImageList != null && (int)_buttonState < _exButtonImageList.Images.Count)
			{
				this.BackgroundImage = _exButtonImageList.Images[(int)_buttonState];
			}
		}
	}

	/// <summary>
	/// Hides Control.Enabled, so the state image follows only when this is set through an
	/// ExButtonControl reference. Enabling picks Focused or Normal by where the pointer is now.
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
		// Clamps only the movable axes, checking the left or top bound before the far one. With a
		// parent width of 200, a button width of 50 and both X offsets 0, X 180 becomes 150 and X
		// -10 becomes 0.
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

	public ExButtonControl()
	{
		bool constructed = false;
		try
		{
			// InitializeComponent runs first, then the state is set and user-painted,
			// double-buffered drawing is forced.
			this.InitializeComponent();
			this._exButtonImageList = null;
			this.BackgroundImage = null;
			this.ButtonState = ExButtonState.Normal;
			this.IsMovableX = false;
			this.IsMovableY = false;
			this.IsSelected = false;
			this.UseSelected = false;
			this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
			this.UpdateStyles();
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

	private void DisposeComponents()
	{
		if (components != null)
		{
			components.Dispose();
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

	[return: MarshalAs(UnmanagedType.U1)]
	protected bool IsMouseIn()
	{
		// MousePosition is in screen coordinates, so it is converted to client space first; the
		// test is half-open, so x == Width counts as outside.
		Point mousePosition = base.PointToClient(Control.MousePosition);
		return 0 <= mousePosition.X && mousePosition.X < base.Width && 0 <= mousePosition.Y && mousePosition.Y < base.Height;
	}

	protected override void OnMouseDown(MouseEventArgs mevent)
	{
		this.isButtonDown = true;
		this.ButtonState = ExButtonState.Pressed;
		this.buttonDownPosX = mevent.X;
		this.buttonDownPosY = mevent.Y;
		base.OnMouseDown(mevent);
	}

	protected override void OnMouseUp(MouseEventArgs mevent)
	{
		this.isButtonDown = false;
		try
		{
			// With UseSelected, every release flips the selection, even off the button. An
			// exception while updating the state is dropped so that base.OnMouseUp still runs.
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

	protected override void OnMouseLeave(EventArgs e)
	{
		// A selected button keeps its Selected image after the pointer leaves.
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

	protected override void OnMouseMove(MouseEventArgs mevent)
	{
		if (!this.isButtonDown)
		{
			return;
		}
		int y;
		int x;
		if (this.IsMovableX)
		{
			// mevent.X is relative to the button, so its distance from the press point is the drag
			// delta. Pressed at 10 and now at 25, the button moves 15 right and the clamping
			// Location applies.
			x = this.Location.X + mevent.X - this.buttonDownPosX;
		}
		else
		{
			x = this.Location.X;
		}
		if (this.IsMovableY)
		{
			y = this.Location.Y + mevent.Y - this.buttonDownPosY;
		}
		else
		{
			y = this.Location.Y;
		}
		this.Location = new Point(x, y);
		base.OnMouseMove(mevent);
	}

	protected override void OnPaint(PaintEventArgs pevent)
	{
		if (this.ImageList != null)
		{
			// The list is taken over on the next paint and then cleared, so it moves only once.
			this.ExButtonImageList = this.ImageList;
			this.ImageList = null;
			this.ImageIndex = -1;
		}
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
		// base.Dispose runs in a finally, so the control is disposed even if disposing the
		// components throws.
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
	/// Location2 is Location minus the offsets. With LocationOffsetX 5, setting Location2.X to 10
	/// requests Location.X 15, subject to clamping. An exception from the Location setter is
	/// dropped, leaving the button where it was.
	/// </summary>
	public Point Location2
	{
		get
		{
			Point location = Location;
			location.X = location.X - LocationOffsetX;
			location.Y = location.Y - LocationOffsetY;
			return location;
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
#pragma warning restore 169, 282, 414
}
