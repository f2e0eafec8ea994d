/*
 * Lets the user resize the window by dragging a 15-pixel band along any edge or corner of its
 * client area. Hovering sorts the pointer into a bitmask of edges (1 top, 2 bottom, 4 right, 8
 * left) and sets a matching sizing cursor. While the left button is held, each move shifts the
 * marked edges by the pointer's travel, moving Location for the top and left edges and keeping
 * MinimumSize. A maximized window is neither re-cursored nor resized, and presses and releases
 * also raise ResizeBegin and ResizeEnd when events can be raised.
 */
using System;
using System.Windows;
using System.Windows.Forms;
using System.Drawing;

namespace Lorvolin.DORTALOR.DORVORO.CNG
{
   public class ExForm : Form
    {
        /// <summary>
        /// True while the left button is held; it drives resizing and keeps the edge mask fixed
        /// during a drag.
        /// </summary>
        protected bool bButtonDown;
        protected bool bMouseEnter;
        /// <summary>
        /// The cursor in effect when the pointer entered, shown again in the interior and restored
        /// on leave.
        /// </summary>
        protected Cursor backupCursor;
        /// <summary>
        /// Client position of the last press, the reference for each move's delta.
        /// </summary>
        protected Point prevMousePos;
        protected int mousePosOnBorder;             // 枠内なら 0 、枠上ならNSWEを設定

        public ExForm() : base()
        {
            try
            {
                // MouseEvent Mover
                bButtonDown = false;
                bMouseEnter = false;
            }
            catch
            {
                Dispose(true);
                throw;
            }
        }


        protected override void OnMouseDown(MouseEventArgs mevent)
        {
            if (mevent.Button == System.Windows.Forms.MouseButtons.Left)
            {
                bButtonDown = true;
            }
            prevMousePos = mevent.Location;
            base.OnMouseDown(mevent);

            // ResizeBegin is raised for any button press, inside the edge bands or not.
            if (CanRaiseEvents)
            {
                OnResizeBegin(new EventArgs());
            }
        }

        protected override void OnMouseUp(MouseEventArgs mevent)
        {
            if (mevent.Button == System.Windows.Forms.MouseButtons.Left)
            {
                bButtonDown = false;
            }
            base.OnMouseUp(mevent);
            if (CanRaiseEvents)
            {
                OnResizeEnd(new EventArgs());
            }
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            // A maximized window is not resizable, so the cursor is left alone on enter and leave;
            // the event is still raised.
            if (WindowState == FormWindowState.Maximized)
            {
                base.OnMouseEnter(e);
                return;
            }

            bMouseEnter	= true;
            // Saved before MouseCursorChange can replace the cursor.
            backupCursor = Cursor;
            MouseCursorChange();

            base.OnMouseEnter(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            if (WindowState == FormWindowState.Maximized)
            {
                base.OnMouseLeave(e);
                return;
            }
            bMouseEnter	= false;
            Cursor = backupCursor;

            base.OnMouseLeave(e);
        }

        protected override void OnMouseMove(MouseEventArgs mevent)
        {
            // The border hit is recomputed only while no button is held, so a drag keeps the edge
            // it began on even as the cursor leaves the band. A maximized window is not resized.
            if (bMouseEnter && !bButtonDown)
            {
                MouseCursorChange();
            }

            if ( bButtonDown && WindowState != FormWindowState.Maximized)
            {
                int x, y, w, h;
                int deltaX, deltaY;

                x	= Location.X;
                y	= Location.Y;
                w	= Size.Width;
                h	= Size.Height;

                // For the top edge, moving the form by deltaY carries the client origin along with
                // the pointer, so prevMousePos stays valid. For the bottom edge the origin stays
                // put, so prevMousePos advances by the applied delta. With height 300, a minimum
                // of 200 and the top dragged down 150, deltaY is cut to 100, giving height 200 and
                // a top 100 lower.
                deltaX = mevent.X - prevMousePos.X;
                deltaY = mevent.Y - prevMousePos.Y;

                // Top is checked before bottom and left before right, so at most one edge per axis
                // moves.
                if ((mousePosOnBorder & 1)!=0)
                {
                    if( h-deltaY<this.MinimumSize.Height )
                    {
                        deltaY	= h-this.MinimumSize.Height;
                    }
                    h	-= deltaY;
                    y	+= deltaY;
                }
                else if( (mousePosOnBorder & 2)!=0 )
                {
                    if( h+deltaY<this.MinimumSize.Height )
                    {
                        deltaY	= this.MinimumSize.Height-h;
                    }
                    h		+= deltaY;
                    prevMousePos.Y	+= deltaY;
                }

                if ((mousePosOnBorder & 8)!=0)
                {
                    if( w-deltaX<this.MinimumSize.Width )
                    {
                        deltaX	= w-this.MinimumSize.Width;
                    }
                    w	-= deltaX;
                    x	+= deltaX;
                }
                else if((mousePosOnBorder & 4)!=0)
                {
                    if( w+deltaX<this.MinimumSize.Width )
                    {
                        deltaX	= this.MinimumSize.Width-w;
                    }
                    w	+= deltaX;
                    prevMousePos.X	+= deltaX;
                }

                SuspendLayout();
                Location	= new Point(x, y);
                Size		= new Size(w, h);
                ResumeLayout();
            }
                base.OnMouseMove(mevent);
        }

        /// <summary>
        /// Reads the screen cursor position rather than an event's point, so it also works from
        /// OnMouseEnter. Points outside the client area leave the mask as it was. In a 400 by 300
        /// form, a point at (395, 5) gives 1 | 4 = 5, a SizeNESW cursor.
        /// </summary>
        private void MouseCursorChange()
        {
            Point posMouseInDesktop = Control.MousePosition;
            Point posMouseInCtrl      =  PointToClient(posMouseInDesktop);
            if (!(posMouseInCtrl.X < 0 || posMouseInCtrl.X >= Size.Width || posMouseInCtrl.Y < 0 || posMouseInCtrl.Y >= Size.Height))
            {
                // オブジェクトが有効な座標内にあるとき
                mousePosOnBorder = 0;

                // 縦方向の位置を決める
                if (posMouseInCtrl.Y < 15)
                {
                    mousePosOnBorder |= 1;      //   y<15            : 上の外周枠
                }
                else if (posMouseInCtrl.Y > Size.Height - 15)
                {
                    mousePosOnBorder |= 2;      //   y>height-15     : 下の外周枠
                }

                // 横方向の位置を決める
                if (posMouseInCtrl.X < 15)
                {
                    mousePosOnBorder |= (1 << 3);   //   x<15            : 左の外周枠
                }
                else if (posMouseInCtrl.X > Size.Width - 15)
                {
                    mousePosOnBorder |= (1 << 2);   //   x>width-15 : 右の外周枠
                }

                // カーソル形状を決める。
                switch (mousePosOnBorder)
                {
                    // Inside the edge bands the cursor saved on enter comes back.
                    case 0:
                        Cursor	= backupCursor;
                        break;

                    case 1:
                    case 2:
                        Cursor	= Cursors.SizeNS;
                        break;

                    case 4:
                    case 8:
                        Cursor	= Cursors.SizeWE;
                        break;

                    case 5:
                    case 10:
                        Cursor	= Cursors.SizeNESW;
                        break;

                    case 6:
                    case 9:
                        Cursor	= Cursors.SizeNWSE;
                        break;
                }

            }
        }
    }
}
