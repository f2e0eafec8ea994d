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
            }
        });
    }
}
