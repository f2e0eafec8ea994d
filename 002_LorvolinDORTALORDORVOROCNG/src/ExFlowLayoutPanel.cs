/*
 * Shows a row of controls side by side in a viewport that scrolls horizontally without scroll
 * bars. The children sit in an inner panel at y 0, each placed at the right edge of the one
 * before, and nextControlX tracks that running edge. The inner panel is kept at least as wide as
 * the row and the viewport, and scrolling moves it to a negative X. Every change ends in an
 * EndScroll raised on this panel, and mouse events on the inner panel are raised again here in
 * viewport coordinates.
 */
using System;
using System.Windows;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Collections;
using System.Drawing;
using System.Xml.Serialization;

namespace Lorvolin.DORTALOR.DORVORO.CNG
{
   public class ExFlowLayoutPanel : DoubleBufferingPanel
    {
        // declare 
        protected DoubleBufferingPanel layoutPanel;

        /// <summary>
        /// Running right edge of the row, where the next appended control goes; after a repack it
        /// equals the sum of the children's widths.
        /// </summary>
        protected int nextControlX;


        // constructor
        public ExFlowLayoutPanel()
            : base()
        {
            try
            {
                layoutPanel = new DoubleBufferingPanel();
                this.Location = new Point(0, 0);
                this.Margin = new Padding(0);
                // Scrolling moves the inner panel and appending widens it, so these events, like
                // the explicit scroll calls, reach listeners as an EndScroll on this panel.
                layoutPanel.LocationChanged += new EventHandler(this.layoutPanel_LocationChanged);
                layoutPanel.SizeChanged += new EventHandler(this.layoutPanel_SizeChanged);
                layoutPanel.Scroll += new ScrollEventHandler(this.layoutPanel_Scroll);

                layoutPanel.MouseDown += new MouseEventHandler(this.layoutPanel_MouseDown);
                layoutPanel.MouseMove += new MouseEventHandler(this.layoutPanel_MouseMove);
                layoutPanel.MouseUp += new MouseEventHandler(this.layoutPanel_MouseUp);

                Controls.Add(layoutPanel);
                nextControlX = 0;
            }
            catch
            {
                Dispose(true);
                throw;
            }
        }


        /// <summary>
        /// Counting down keeps each remaining index valid even if disposing a child takes it out of
        /// the collection; the inner panel itself is disposed last.
        /// </summary>
        private void ReleaseLayoutPanel()
        {
            if (layoutPanel != null)
            {
                // The children are disposed with the strip, not only detached from it.
                for (int i = layoutPanel.Controls.Count - 1; i >= 0; --i)
                {
                    layoutPanel.Controls[i].Dispose();
                }
                layoutPanel.Controls.Clear();

                layoutPanel.Dispose();
            }
        }


        /// <summary>
        /// Bounds of the inner panel in this panel's client coordinates: its X is minus the
        /// scrolled distance and its width is the full scrollable width.
        /// </summary>
        public Rectangle VirtualDisplayRectangle
        {
            get
            {
                return (layoutPanel.Bounds);
            }
        }

        public Rectangle RealDisplayRectangle
        {
            get
            {
                return (Bounds);
            }
        }


        /// <summary>
        /// Uses the larger of the viewport width and nextControlX and keeps the height. A 300-pixel
        /// viewport with 500 pixels of children gives 500, and one with 200 pixels of children
        /// gives 300, so the inner panel always covers the viewport.
        /// </summary>
        protected void ResizeLayoutPanel()
        {
            int width;
            if (Width > nextControlX)
            {
                width = Width;
            }
            else
            {
                width = nextControlX;
            }

            layoutPanel.Size = new Size(width, layoutPanel.Size.Height);

            return;
        }


        /// <summary>
        /// Places the control at the current right edge and widens the row by its width. With
        /// widths 80 and 120 added in turn, the controls land at X 0 and 80, and nextControlX
        /// becomes 200. Layout is suspended on both panels so this runs as one layout pass.
        /// </summary>
        public void Add(Control control)
        {
            SuspendLayout();
            layoutPanel.SuspendLayout();
            {
                control.Location = new Point(nextControlX, 0);
                nextControlX	+= control.Width;

                ResizeLayoutPanel();

                layoutPanel.Controls.Add(control);
            }
            layoutPanel.ResumeLayout();
            ResumeLayout();

            // Raised after every change so listeners can re-read the visible range.
            layoutPanel_Scroll(this, null);
        }

        public void AddRange(Control[] controls)
        {            
            Control control = null;

            SuspendLayout();
            layoutPanel.SuspendLayout();
            foreach (Control c in controls)
            {
                {
                    control = c;
                    control.Location = new Point(nextControlX, 0);
                    nextControlX += control.Width;
                }


            }
            {
                ResizeLayoutPanel();

                layoutPanel.Controls.AddRange(controls);
            }
            layoutPanel.ResumeLayout();
            ResumeLayout();

            layoutPanel_Scroll(this, null);
            
        }


        /// <summary>
        /// Repacks the row from index to the end, starting at the right edge of the child just
        /// before it, and leaves nextControlX at the new total. With widths 50, 60 and 70 at X 0,
        /// 50 and 110, removing index 1 and repacking from 1 moves the 70-wide child to 50 and sets
        /// nextControlX to 120.
        /// </summary>
        protected void ResetControlLocation(int index)
        {
            Control control		= null;
            Control.ControlCollection controls = null;

            controls = layoutPanel.Controls;
            // An empty strip has no width left.
            if (controls.Count <= 0)
            {
                nextControlX = 0;
                return;
            }

            if (index > 0)
            {
                control = controls[index - 1];
                nextControlX = control.Location.X + control.Width;
            }
            else
            {
                nextControlX = 0;
            }

            for (; index < controls.Count; ++index)
            {
                control = controls[index];
                control.Location = new Point(nextControlX, 0);
                nextControlX	+= control.Width;
            }
        }


        public void Remove(Control control)
        {
            int index;

            index = layoutPanel.Controls.IndexOf(control);

            RemoveAt(index);
            layoutPanel_Scroll(this, null);
        }

        public void RemoveAt(int index)
        {
            SuspendLayout();
            layoutPanel.SuspendLayout();
            {
                layoutPanel.Controls.RemoveAt(index);
                ResetControlLocation(index);
            }
            layoutPanel.ResumeLayout();
            ResumeLayout();
            layoutPanel_Scroll(this, null);

        }


        public void Insert(int index, Control control)
        {
            SuspendLayout();
            layoutPanel.SuspendLayout();
            {
                // The collection has no Insert: the control is added, then moved to the index.
                layoutPanel.Controls.Add(control);
                // ResetControlLocation then repositions from this index, so the new control and
                // everything after it shift right by its width.
                layoutPanel.Controls.SetChildIndex(control, index);
                ResetControlLocation(index);
                ResizeLayoutPanel();
            }
            layoutPanel.ResumeLayout();
            ResumeLayout();
            layoutPanel_Scroll(this, null);
        }

        public void InsertRange(int index, Control[] controls)
        {
            int i;

            Control.ControlCollection controlCollection = null;

            SuspendLayout();
            layoutPanel.SuspendLayout();
            {
                controlCollection = layoutPanel.Controls;
                // Walking backwards and putting each control at the same index keeps array order.
                // For A and B inserted at 2, B is added first, and adding A at 2 then pushes B to
                // 3, giving A, B.
                for (i = controls.Length - 1; i >= 0; --i)
                {
                    controlCollection.Add(controls[i]);
                    controlCollection.SetChildIndex(controls[i], index);
                }
                ResetControlLocation(index);
                ResizeLayoutPanel();
            }
            layoutPanel.ResumeLayout();
            ResumeLayout();
            layoutPanel_Scroll(this, null);
        }



        // 引数に指定された数のコントロールだけ、スクロールする
        //   引数が負の場合は、右にスクロールする
        public void ScrollByControl(int n)
        {
            // Finds the child under the viewport's left edge, at pixel minus the inner panel's X.
            // If that child is cut off and n is negative, the index is bumped past it so that a
            // move of -1 lands on the cut-off child itself. With 100-pixel children and the left
            // edge at 150, child 1 is found: n = 1 aligns child 2 at 200, and n = -1 aligns child
            // 1 at 100.
            int index;

            Control layoutPanelControl = null;
            int displayedLeftPixel;
                        
            Rectangle r	= layoutPanel.Bounds;
            displayedLeftPixel = -r.X;
            for (index = 0; index < layoutPanel.Controls.Count; ++index)
            {
                layoutPanelControl = layoutPanel.Controls[index];                
                if (layoutPanelControl.Location.X <= displayedLeftPixel && displayedLeftPixel < layoutPanelControl.Location.X + layoutPanelControl.Width)
                {
                                                
                    if (layoutPanelControl.Location.X != displayedLeftPixel && n < 0)
                    {
                        ++index;
                    }

                    break;
                }
            }

            if (index >= layoutPanel.Controls.Count)
            {
                index = layoutPanel.Controls.Count - 1;
            }

            ScrollByControlAt(index + n);
        }

        // 指定されたインデックスのコントロールが一番左に表示される様に、スクロールする
        public void ScrollByControlAt(int index)
        {
            if (index < 0)
            {
                index = 0;
            }
            else if (index >= layoutPanel.Controls.Count)
            {
                index = layoutPanel.Controls.Count - 1;
            }

            Point controlsLeftTop = layoutPanel.Controls[index].Location;
            ScrollByPixelAt(controlsLeftTop.X);
        }

        // 左から、引数に指定された画素分だけ、移動する。
        public void ScrollByPixel(int pixel)
        {
            Rectangle r = layoutPanel.Bounds;
            ScrollByPixelAt(-r.X + pixel);
        }

        // 指定された画素が一番左に表示される様に、スクロールする。
        public void ScrollByPixelAt(int pixel)
        {
            // Clamps the target to the range from 0 to the inner width minus the viewport width,
            // then moves the inner panel there. With a 500-pixel row in a 300-pixel viewport the
            // range is 200, so a request of 250 stops at 200.
            int scrollRange;

            if (pixel < 0)
            {
                pixel = 0;
            }

            scrollRange = layoutPanel.Width - Width;
            if (pixel > scrollRange)
            {
                pixel = scrollRange;
            }

            layoutPanel.Location = new Point(-pixel, layoutPanel.Location.Y);

            layoutPanel_Scroll(this, null);
        }


        public void Clear()
        {
            // Children are detached without being disposed, unlike in ReleaseLayoutPanel.
            layoutPanel.Controls.Clear();
            nextControlX = 0;

            layoutPanel_Scroll(this, null);

        }


        /// <summary>
        /// Returns the children under the left and right viewport edges, each moved inward by
        /// margin, or -1 for both on an empty row. The right search resumes at startIndex, and if
        /// no child covers that pixel, endIndex becomes the last child. With 100-pixel children, a
        /// scroll of 150 and a 230-pixel viewport, the pixels are 150 and 380, giving 1 and 3.
        /// </summary>
        public void GetDisplayedControlIndex(
            ref int startIndex,
            ref int endIndex,
            int margin)
        {
            int pixel, i;

            Control control = null;
            Control layoutPanelControl = null;

            startIndex = -1;
            endIndex = -1;

            if (layoutPanel.Controls.Count <= 0)
            {
                return;
            }

            pixel = -layoutPanel.Location.X + margin;
            for (i = 0; i < layoutPanel.Controls.Count; ++i)
            {
                layoutPanelControl = layoutPanel.Controls[i];

                if (layoutPanelControl.Location.X <= pixel && pixel < layoutPanelControl.Location.X + layoutPanelControl.Width)
                {
                    startIndex = i;
                    break;
                }
            }

            pixel = -layoutPanel.Location.X + Width - margin;
            for (; i < layoutPanel.Controls.Count; ++i)
            {
                control = layoutPanel.Controls[i];

                if (control.Location.X <= pixel && pixel < control.Location.X + control.Width)
                {
                    endIndex = i;
                    break;
                }
            }

            if (i >= layoutPanel.Controls.Count)
            {
                endIndex = layoutPanel.Controls.Count - 1;
            }
        }

        public void GetDisplayedControlIndex(
            ref int startIndex,
            ref int endIndex)
        {
            GetDisplayedControlIndex(
                ref startIndex, ref endIndex, 0);
        }


        public void SetLastControlToRightPos()
        {
            ScrollByControlAt(layoutPanel.Controls.Count - 1);
        }


        /// <summary>
        /// Width becomes the larger of the viewport width and nextControlX, as in
        /// ResizeLayoutPanel. Height becomes the larger of the viewport's and the inner panel's
        /// own, so the inner panel never gets shorter here.
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            Size sz = Size;
            if (nextControlX > sz.Width)
            {
                sz.Width	= nextControlX;
            }
            if (layoutPanel.Size.Height > sz.Height)
            {
                sz.Height	= layoutPanel.Size.Height;
            }
            layoutPanel.Size	= sz;

            base.OnResize(e);
        }


        /// <summary>
        /// All three handlers raise EndScroll with a value of 0, so listeners must read the
        /// position themselves, for example from VirtualDisplayRectangle.
        /// </summary>
        private void layoutPanel_LocationChanged(object sender, EventArgs e)
        {
            OnScroll(new ScrollEventArgs(ScrollEventType.EndScroll, 0));
        }

        private void layoutPanel_SizeChanged(object sender, EventArgs e)
        {

            OnScroll(new ScrollEventArgs(ScrollEventType.EndScroll, 0));
        }
        private void layoutPanel_Scroll(object sender, ScrollEventArgs e)
        {
            OnScroll(new ScrollEventArgs(ScrollEventType.EndScroll, 0));
        }


        private void layoutPanel_MouseDown(object sender, MouseEventArgs e)
        {
            // Adding the inner panel's location converts to viewport coordinates: at X -200, a
            // press at inner X 250 becomes 50.
            Control ctrl = null;
            ctrl = sender as Control;
            e = new MouseEventArgs(e.Button, e.Clicks, ctrl.Location.X + e.X, ctrl.Location.Y + e.Y, e.Delta);
            OnMouseDown(e);
        }

        private void layoutPanel_MouseMove(object sender, MouseEventArgs e)
        {
            Control ctrl = null;
            ctrl = sender as Control;
            e = new MouseEventArgs(e.Button, e.Clicks, ctrl.Location.X + e.X, ctrl.Location.Y + e.Y, e.Delta);
            OnMouseMove(e);
        }

        private void layoutPanel_MouseUp(object sender, MouseEventArgs e)
        {
            Control ctrl = null;
            ctrl = sender as Control;
            e = new MouseEventArgs(e.Button, e.Clicks, ctrl.Location.X + e.X, ctrl.Location.Y + e.Y, e.Delta);
            OnMouseUp(e);
        }

        protected override void Dispose(bool disposing)
        {
            // The finally block makes sure the base disposal still runs if releasing the inner
            // panel throws.
            if (disposing)
            {
                try {
                    ReleaseLayoutPanel();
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



}
