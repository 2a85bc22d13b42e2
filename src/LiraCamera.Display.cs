namespace DalraVex
{
    using System;
    using System.Collections.ObjectModel;
    using System.Drawing;
    using System.Windows.Forms;
    using DalraVex.Interfaces;

    public partial class LiraCamera
    {
        #region Interface IVideoSource Members

        public virtual bool Display
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        public virtual decimal MaxDisplayedFPS
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        public virtual Control LiveControl
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        public virtual bool Stretch
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        public virtual bool MaintainAspectRatio
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        public virtual bool Overlay
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        public virtual void PaintLiveControl()
        {
            throw new NotImplementedException();
        }

        public virtual void OverlayRefresh()
        {
            throw new NotImplementedException();
        }

        #endregion
    }
}
