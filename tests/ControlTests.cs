using System.Drawing;
using System.Windows.Forms;
using Lorvolin.DORTALOR.DORVORO.CNG;
using Xunit;

// The window's own controls: the thumbnail strip's scrolling and the borderless form's edge resize.
public class ControlTests
{
    [Fact]
    public void StripScrollsByWholeThumbnailsAndKnowsWhichAreShown()
    {
        EditorHarness.OnUiThread(() =>
        {
            using (var strip = new ExFlowLayoutPanel { Width = 300 })
            {
                var panels = new Control[10];
                for (int i = 0; i < panels.Length; i++)
                {
                    panels[i] = new Panel { Width = 100 };
                }
                strip.AddRange(panels);
                int first = 0, last = 0;
                strip.ScrollByControl(1);
                strip.GetDisplayedControlIndex(ref first, ref last);
                // The view's right edge pixel counts: 400 is the first pixel of thumbnail 4.
                Assert.Equal(-100, strip.VirtualDisplayRectangle.X);
                Assert.Equal((1, 4), (first, last));
                // Past the end it stops with the last thumbnail at the right edge.
                strip.ScrollByControl(100);
                strip.GetDisplayedControlIndex(ref first, ref last);
                Assert.Equal(-700, strip.VirtualDisplayRectangle.X);
                Assert.Equal((7, 9), (first, last));
                // From a partly shown thumbnail, one step left shows that thumbnail whole.
                strip.ScrollByPixelAt(250);
                strip.ScrollByControl(-1);
                Assert.Equal(-200, strip.VirtualDisplayRectangle.X);
                // A margin leaves out thumbnails shown by fewer pixels than it.
                strip.ScrollByPixelAt(250);
                strip.GetDisplayedControlIndex(ref first, ref last, 60);
                Assert.Equal((3, 4), (first, last));
                strip.ScrollByPixelAt(-50);
                Assert.Equal(0, strip.VirtualDisplayRectangle.X);
                strip.Clear();
                strip.GetDisplayedControlIndex(ref first, ref last);
                Assert.Equal((-1, -1), (first, last));
                // Inserted thumbnails widen the strip, so the last one can be scrolled to.
                strip.Add(panels[0]);
                strip.InsertRange(0, new[] { panels[1], panels[2] });
                strip.Insert(1, panels[3]);
                strip.SetLastControlToRightPos();
                Assert.Equal(-100, strip.VirtualDisplayRectangle.X);
                // With the only thumbnail removed, the next one starts the strip again.
                strip.Clear();
                strip.Add(panels[4]);
                strip.Remove(panels[4]);
                strip.Add(panels[5]);
                Assert.Equal(0, panels[5].Left);
            }
        });
    }

    private class Window : ExForm
    {
        // Drags from an edge (bits: 1 top, 2 bottom, 4 right, 8 left) by dx, dy.
        public void Drag(int border, int dx, int dy)
        {
            mousePosOnBorder = border;
            OnMouseDown(new MouseEventArgs(MouseButtons.Left, 1, 50, 50, 0));
            OnMouseMove(new MouseEventArgs(MouseButtons.Left, 0, 50 + dx, 50 + dy, 0));
            OnMouseUp(new MouseEventArgs(MouseButtons.Left, 1, 50 + dx, 50 + dy, 0));
        }

        // Puts the pointer at x, y of the window, entering it there or moving inside it.
        public void Point(int x, int y, bool enter)
        {
            System.Windows.Forms.Cursor.Position = PointToScreen(new Point(x, y));
            if (enter)
            {
                OnMouseEnter(System.EventArgs.Empty);
            }
            else
            {
                OnMouseMove(new MouseEventArgs(MouseButtons.None, 0, x, y, 0));
            }
        }
    }

    [Fact]
    public void EdgesResizeTheWindowDownToItsMinimumSize()
    {
        EditorHarness.OnUiThread(() =>
        {
            using (var window = new Window { StartPosition = FormStartPosition.Manual, Bounds = new Rectangle(100, 100, 400, 300), MinimumSize = new Size(200, 150) })
            {
                window.Drag(2 | 4, 30, 20);
                Assert.Equal(new Rectangle(100, 100, 430, 320), window.Bounds);
                // The top-left corner moves the window's origin with it.
                window.Drag(1 | 8, 10, 20);
                Assert.Equal(new Rectangle(110, 120, 420, 300), window.Bounds);
                window.Drag(8, 1000, 0);
                Assert.Equal(new Rectangle(330, 120, 200, 300), window.Bounds);
                window.Drag(2, 0, -1000);
                Assert.Equal(150, window.Height);
                // A maximized window keeps its bounds, whatever edge the pointer was last on.
                window.WindowState = FormWindowState.Maximized;
                Rectangle maximized = window.Bounds;
                window.Drag(2 | 4, 30, 20);
                Assert.Equal(maximized, window.Bounds);
                // Over an edge the pointer shows the resize cursor; inside, the one it had before.
                window.WindowState = FormWindowState.Normal;
                window.FormBorderStyle = FormBorderStyle.None;
                window.Show();
                window.Point(5, 100, true);
                Assert.Equal(Cursors.SizeWE, window.Cursor);
                window.Point(100, 100, false);
                Assert.Equal(Cursors.Default, window.Cursor);
            }
        });
    }
}
