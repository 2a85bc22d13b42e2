/*
 * Sets up the camera and the display before the form appears, but starts acquisition only in
 * Shown, once the panel has a window handle that live painting needs. One timer tick then saves,
 * stops and closes. The exit code is 0 only when SaveImage returned true.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DalraVex;

// Shows camera 0 live with a cross-hair overlay, saves one frame to args[0] and closes after 3 s.
static class Program
{
    [STAThread]
    static int Main(string[] args)
    {
        bool saved = false;
        using (LiraCamera camera = new LiraCamera())
        using (Form form = new Form { Text = "DalraVex live", ClientSize = new Size(640, 512) })
        using (Timer timer = new Timer { Interval = 3000 })
        {
            Panel panel = new Panel { Dock = DockStyle.Fill };
            form.Controls.Add(panel);
            camera.Camera = 0;
            camera.LiveControl = panel;
            camera.MaintainAspectRatio = true;
            camera.Overlay = true;
            camera.OverlayPaint += (s, e) =>
            {
                // PaintLiveControl passes the full frame rectangle here, so the lines cross at the
                // centre of the image in frame pixels, before the image is scaled into the panel.
                Rectangle r = e.ClipRectangle;
                e.Graphics.DrawLine(Pens.Red, r.Width / 2, 0, r.Width / 2, r.Height);
                e.Graphics.DrawLine(Pens.Red, 0, r.Height / 2, r.Width, r.Height / 2);
            };
            camera.Display = true;
            form.Shown += (s, e) => { camera.Acquire = true; timer.Start(); };
            timer.Tick += (s, e) =>
            {
                // Stopping the timer first makes this tick run only once.
                timer.Stop();
                saved = camera.SaveImage(args[0]);
                camera.Acquire = false;
                form.Close();
            };
            Application.Run(form);
        }
        return saved ? 0 : 1;
    }
}
