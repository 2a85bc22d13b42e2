/*
 * Checks the live view by reading single pixels back from the screen. The camera draws into a blue
 * panel with a red overlay square. The test then watches the pattern generator change the view.
 * Last, it repaints with the aspect ratio kept, to show that blue bands outside the image stay
 * untouched. At copies from the screen, not from the panel, so it only works once the form is
 * shown and painted and nothing covers it.
 */
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using DalraVex;
using Xunit;

public class DisplayTests
{
    /// <summary>
    /// Copies the one screen pixel under the given client point of the control into a 1 x 1 bitmap
    /// and returns its colour.
    /// </summary>
    static Color At(Control c, int x, int y)
    {
        using (Bitmap screen = new Bitmap(1, 1))
        {
            using (Graphics g = Graphics.FromImage(screen))
                g.CopyFromScreen(c.PointToScreen(new Point(x, y)), Point.Empty, screen.Size);
            return screen.GetPixel(0, 0);
        }
    }

    [Fact]
    public void LiveDisplayAndOverlay()
    {
        using (LiraCamera camera = new LiraCamera())
        using (Form form = new Form { ClientSize = new Size(100, 100), StartPosition = FormStartPosition.Manual })
        using (ManualResetEvent lost = new ManualResetEvent(false))
        {
            Panel panel = new Panel { Dock = DockStyle.Fill, BackColor = Color.Blue };
            form.Controls.Add(panel);
            form.Show();
            // Processes the pending show and paint messages so the panel is on screen before the
            // camera is told to draw into it.
            Application.DoEvents();
            camera.Camera = 0;
            camera.LiveControl = panel;
            camera.Overlay = true;
            camera.OverlayPaint += (s, e) => e.Graphics.FillRectangle(Brushes.Red, 0, 0, 10, 10);
            camera.Display = true;
            camera.AllocFrames(1);
            camera.FrameLost += (s, e) => lost.Set();
            camera.Acquire = true;
            // With one frame allocated and no image ever read, a lost frame shows that acquisition
            // kept running past a full queue; the test takes this as the point at which the panel
            // shows a frame.
            Assert.True(lost.WaitOne(2000));
            // The flat level of power-on Brightness 16, Shutter 1000, Gain 0.
            Color grey = Color.FromArgb(116, 116, 116);
            // The overlay fills x and y 0 to 9, so (5, 5) is red while (50, 50) shows the image
            // itself.
            Assert.Equal(Color.Red.ToArgb(), At(panel, 5, 5).ToArgb());
            Assert.Equal(grey.ToArgb(), At(panel, 50, 50).ToArgb());

            // With the queue full and no image read, the live view still follows the moving pattern.
            camera.PatternGen.Enabled = true;
            int before = At(panel, 50, 50).ToArgb();
            Assert.True(SpinWait.SpinUntil(() => At(panel, 50, 50).ToArgb() != before, 2000));
            camera.Acquire = false;

            // A 1280 x 1024 frame fitted in 100 x 100 fills rows 10 to 89 and leaves the rest.
            using (Graphics g = panel.CreateGraphics())
                g.Clear(Color.Blue);
            camera.Overlay = false;
            camera.MaintainAspectRatio = true;
            // Overlay is off and the panel was cleared to blue first, so any band the fitted image
            // does not cover stays blue.
            camera.PaintLiveControl();
            Assert.Equal(Color.Blue.ToArgb(), At(panel, 50, 5).ToArgb());
            Assert.NotEqual(Color.Blue.ToArgb(), At(panel, 50, 15).ToArgb());
        }
    }
}
