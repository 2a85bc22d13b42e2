/*
 * Keeps the display settings in managed fields and paints frames onto a WinForms control outside
 * its normal Paint cycle. _DisplayFrame throttles painting by Stopwatch ticks. PaintLiveControl
 * then takes the device's newest image and places it in the control according to Stretch and
 * MaintainAspectRatio. With Overlay on, it first draws the image into a cached bitmap where
 * OverlayPaint handlers can draw. m_OverlayBmpLock serialises all use of that cached bitmap.
 */
namespace DalraVex
{
    using System;
    using System.Diagnostics;
    using System.Drawing;
    using System.Windows.Forms;

    public partial class LiraCamera
    {
        private Control m_LiveControl = null;
        private bool m_Display, m_Stretch, m_MaintainAspectRatio, m_Overlay;
        private decimal m_MaxDisplayedFPS = 30;
        /// <summary>
        /// Stopwatch timestamp of the last frame painted. It starts at zero, so the first frame
        /// normally paints.
        /// </summary>
        private long m_LastDisplayed;

        /// <summary>
        /// Runs on the acquisition thread for each frame, queued or lost, and paints the newest image
        /// when Display is on and 1/MaxDisplayedFPS has passed since the last one painted.
        /// </summary>
        private void _DisplayFrame()
        {
            long now = Stopwatch.GetTimestamp();
            // Example: with MaxDisplayedFPS 30 and a Frequency of 10,000,000 ticks per second,
            // about 333,333 ticks must pass between paints. A value of 0 makes the threshold
            // infinite, so nothing paints.
            if (!m_Display || now - m_LastDisplayed < Stopwatch.Frequency / (double)m_MaxDisplayedFPS)
                return;
            m_LastDisplayed = now;
            PaintLiveControl();
        }

        #region Interface IVideoSource Members

        public virtual bool Display
        {
            get { return m_Display; }
            set { m_Display = value; }
        }

        public virtual decimal MaxDisplayedFPS
        {
            get { return m_MaxDisplayedFPS; }
            set { m_MaxDisplayedFPS = value; }
        }

        public virtual Control LiveControl
        {
            get { return m_LiveControl; }
            set { m_LiveControl = value; }
        }

        public virtual bool Stretch
        {
            get { return m_Stretch; }
            set { m_Stretch = value; }
        }

        public virtual bool MaintainAspectRatio
        {
            get { return m_MaintainAspectRatio; }
            set { m_MaintainAspectRatio = value; }
        }

        public virtual bool Overlay
        {
            get { return m_Overlay; }
            set { m_Overlay = value; }
        }

        /// <summary>
        /// Draws the newest image through Control.CreateGraphics, which may be called from any
        /// thread once the control's handle exists.
        /// </summary>
        unsafe public virtual void PaintLiveControl()
        {
            // The field is read once into a local so that the same control is checked and painted,
            // even if LiveControl changes meanwhile.
            Control control = m_LiveControl;
            if (control == null || !control.IsHandleCreated)
                return;
            CDalraVex.BufferPtr* p = m_pDevice->NewestImage();
            if (p == null)
                return;
            using (BufferPtr buffer = new BufferPtr(p))
            using (Bitmap frame = buffer.ToBitmap())
            using (Graphics g = control.CreateGraphics())
            {
                Size area = control.ClientSize, size = frame.Size;
                // Example: a 1280×1024 frame in a 640×512 area gives k = 0.5 and fit 640×512. In a
                // 640×600 area, k is still 0.5, so the image is centred with 44 px above and
                // below.
                float k = Math.Min((float)area.Width / size.Width, (float)area.Height / size.Height);
                Size fit = new Size((int)(size.Width * k), (int)(size.Height * k));
                // Stretch takes precedence over MaintainAspectRatio. With neither set, the frame
                // is drawn at its own size from the top-left, and the control clips anything
                // larger.
                Rectangle r = m_Stretch ? new Rectangle(Point.Empty, area)
                    : m_MaintainAspectRatio ? new Rectangle((area.Width - fit.Width) / 2, (area.Height - fit.Height) / 2, fit.Width, fit.Height)
                    : new Rectangle(Point.Empty, size);
                if (!m_Overlay)
                {
                    g.DrawImage(frame, r);
                    return;
                }
                lock (m_OverlayBmpLock)
                {
                    // An indexed frame cannot take a Graphics, so it is copied into a 32 bpp bitmap.
                    if (m_OverlayBmp == null || m_OverlayBmp.Size != size)
                    {
                        if (m_OverlayBmp != null)
                            m_OverlayBmp.Dispose();
                        m_OverlayBmp = new Bitmap(size.Width, size.Height);
                    }
                    using (Graphics o = Graphics.FromImage(m_OverlayBmp))
                    {
                        o.DrawImage(frame, new Rectangle(Point.Empty, size));
                        // Handlers draw in frame pixels; the result is scaled into r afterwards.
                        raise_OverlayPaint(this, new PaintEventArgs(o, new Rectangle(Point.Empty, size)));
                    }
                    g.DrawImage(m_OverlayBmp, r);
                }
            }
        }

        /// <summary>
        /// Repaints the newest frame immediately, bypassing both the FPS throttle and the Display
        /// flag.
        /// </summary>
        public virtual void OverlayRefresh()
        {
            PaintLiveControl();
        }

        #endregion
    }
}
