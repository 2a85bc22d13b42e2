namespace DalraVex
{
    using System;
    using System.Collections.ObjectModel;
    using System.Drawing;
    using System.Windows.Forms;
    using DalraVex.Interfaces;

    public partial class LiraCamera :
        ITriggerManager,
        IPIOController
    {
        #region Interface IBasicPIOController Members

        public virtual bool StrobeAvailable
        {
            get { throw new NotImplementedException(); }
        }

        public virtual bool StrobeEnabled
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        public virtual void PIOEventsReset(byte pinNumber)
        {
            throw new NotImplementedException();
        }

        public virtual void PIOEventsReset()
        {
            throw new NotImplementedException();
        }

        public virtual bool PIOFallingEventOccurred(byte pinNumber)
        {
            throw new NotImplementedException();
        }

        public virtual bool PIORaisingEventOccurred(byte pinNumber)
        {
            throw new NotImplementedException();
        }

        public virtual bool PIOStatusRead(byte pinNumber)
        {
            throw new NotImplementedException();
        }

        public virtual void PIOStatusWrite(byte pinNumber, bool status)
        {
            throw new NotImplementedException();
        }

        #endregion

        #region Interface IPIOController Members

        public virtual ReadOnlyCollection<IPIOPort> PIOPorts
        {
            get { throw new NotImplementedException(); }
        }

        public virtual bool PIOHighThresholdAvailable
        {
            get { throw new NotImplementedException(); }
        }

        public virtual bool PIOHighThreshold
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        public virtual bool PIOHighVoltageOutAvailable
        {
            get { throw new NotImplementedException(); }
        }

        public virtual bool PIOHighVoltageOut
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        public virtual bool PIOShutdownAvailable
        {
            get { throw new NotImplementedException(); }
        }

        public virtual bool PIOShutdown
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        #endregion

        #region Interface ITriggerManager Members

        public virtual ITriggerControl AcquisitionStartTrigger
        {
            get { throw new NotImplementedException(); }
        }

        public virtual ITriggerControl FrameStartTrigger
        {
            get { throw new NotImplementedException(); }
        }

        public virtual ITriggerControl LineStartTrigger
        {
            get { throw new NotImplementedException(); }
        }

        public virtual ITriggerControl ExposureEndTrigger
        {
            get { throw new NotImplementedException(); }
        }

        public virtual IStrobeControl Strobe
        {
            get { throw new NotImplementedException(); }
        }

        public virtual bool AcquisitionBurstAvailable
        {
            get { throw new NotImplementedException(); }
        }

        public virtual uint MinAcquisitionBurstLength
        {
            get { throw new NotImplementedException(); }
        }

        public virtual uint MaxAcquisitionBurstLength
        {
            get { throw new NotImplementedException(); }
        }

        public virtual uint AcquisitionBurstLength
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        public virtual IPLLControl PLL
        {
            get { throw new NotImplementedException(); }
        }

        public virtual IEncoderControl Encoder
        {
            get { throw new NotImplementedException(); }
        }

        public virtual void SoftwareTrigger()
        {
            throw new NotImplementedException();
        }

        #endregion
    }
}
