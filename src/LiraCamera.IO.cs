/*
 * Exposes the camera's programmable I/O pins, strobe and trigger settings by forwarding each call
 * to the native device that m_pDevice points to. Per-pin operations go through _Pin, which asks
 * the device for that pin's native port and checks the returned status with EltadorException.Check
 * before the port pointer is used. The trigger, strobe, PLL, encoder and port-list properties
 * return objects held in fields of the partial class instead of querying the device on each read.
 * Boolean and burst-length setters write the device property directly, so they return no status.
 */
namespace DalraVex
{
    using System.Collections.ObjectModel;
    using System.Windows.Forms;
    using DalraVex.Interfaces;

    public partial class LiraCamera :
        ITriggerManager,
        IPIOController
    {
        #region Interface IBasicPIOController Members

        unsafe public virtual bool StrobeAvailable
        {
            get { return m_pDevice->Strobe.Available; }
        }

        unsafe public virtual bool StrobeEnabled
        {
            get { return m_pDevice->Strobe.Enabled; }
            set { m_pDevice->Strobe.Enabled = value; }
        }

        unsafe public virtual void PIOEventsReset(byte pinNumber)
        {
            _Pin(pinNumber)->ResetEvents();
        }

        /// <summary>
        /// Unlike the overload that takes a pin number, this resets event state through the device
        /// as a whole, so it makes no pin lookup and no status check.
        /// </summary>
        unsafe public virtual void PIOEventsReset()
        {
            m_pDevice->PIOEventsReset();
        }

        /// <summary>
        /// The flag read here is the one that PIOEventsReset(pinNumber) clears through the same
        /// pin's ResetEvents.
        /// </summary>
        unsafe public virtual bool PIOFallingEventOccurred(byte pinNumber)
        {
            return _Pin(pinNumber)->FallingEvent;
        }

        unsafe public virtual bool PIORaisingEventOccurred(byte pinNumber)
        {
            return _Pin(pinNumber)->RisingEvent;
        }

        unsafe public virtual bool PIOStatusRead(byte pinNumber)
        {
            return _Pin(pinNumber)->Value;
        }

        unsafe public virtual void PIOStatusWrite(byte pinNumber, bool status)
        {
            _Pin(pinNumber)->Write(status);
        }

        /// <summary>
        /// The port is looked up anew on every call and is never cached, so each PIO read or write
        /// costs one device lookup. Callers only get the pointer after Check has seen the status of
        /// the lookup.
        /// </summary>
        unsafe private CDalraVex.IPIOPort* _Pin(byte pinNumber)
        {
            CDalraVex.IPIOPort* pin;
            EltadorException.Check(m_pDevice->Pin(pinNumber, out pin));
            return pin;
        }

        #endregion

        #region Interface IPIOController Members

        /// <summary>
        /// Returns the stored collection m_PIOPorts rather than building a list from the device, so
        /// it reflects whatever that field was set to.
        /// </summary>
        unsafe public virtual ReadOnlyCollection<IPIOPort> PIOPorts
        {
            get { return m_PIOPorts; }
        }

        unsafe public virtual bool PIOHighThresholdAvailable
        {
            get { return m_pDevice->PIOHighThresholdAvailable; }
        }

        unsafe public virtual bool PIOHighThreshold
        {
            get { return m_pDevice->PIOHighThreshold; }
            set { m_pDevice->PIOHighThreshold = value; }
        }

        unsafe public virtual bool PIOHighVoltageOutAvailable
        {
            get { return m_pDevice->PIOHighVoltageOutAvailable; }
        }

        unsafe public virtual bool PIOHighVoltageOut
        {
            get { return m_pDevice->PIOHighVoltageOut; }
            set { m_pDevice->PIOHighVoltageOut = value; }
        }

        unsafe public virtual bool PIOShutdownAvailable
        {
            get { return m_pDevice->PIOShutdownAvailable; }
        }

        unsafe public virtual bool PIOShutdown
        {
            get { return m_pDevice->PIOShutdown; }
            set { m_pDevice->PIOShutdown = value; }
        }

        #endregion

        #region Interface ITriggerManager Members

        /// <summary>
        /// The trigger, strobe, PLL and encoder properties all hand back stored control objects.
        /// Strobe is separate from StrobeAvailable and StrobeEnabled above, which read the device's
        /// Strobe member directly.
        /// </summary>
        unsafe public virtual ITriggerControl AcquisitionStartTrigger
        {
            get { return m_AcquisitionStartTrigger; }
        }

        unsafe public virtual ITriggerControl FrameStartTrigger
        {
            get { return m_FrameStartTrigger; }
        }

        unsafe public virtual ITriggerControl LineStartTrigger
        {
            get { return m_LineStartTrigger; }
        }

        unsafe public virtual ITriggerControl ExposureEndTrigger
        {
            get { return m_ExposureEndTrigger; }
        }

        unsafe public virtual IStrobeControl Strobe
        {
            get { return m_Strobe; }
        }

        unsafe public virtual bool AcquisitionBurstAvailable
        {
            get { return m_pDevice->AcquisitionBurstAvailable; }
        }

        unsafe public virtual uint MinAcquisitionBurstLength
        {
            get { return m_pDevice->MinAcquisitionBurstLength; }
        }

        unsafe public virtual uint MaxAcquisitionBurstLength
        {
            get { return m_pDevice->MaxAcquisitionBurstLength; }
        }

        /// <summary>
        /// The setter writes the value straight to the device. It does not compare it with
        /// MinAcquisitionBurstLength or MaxAcquisitionBurstLength and does not check a status.
        /// </summary>
        unsafe public virtual uint AcquisitionBurstLength
        {
            get { return m_pDevice->AcquisitionBurstLength; }
            set { m_pDevice->AcquisitionBurstLength = value; }
        }

        unsafe public virtual IPLLControl PLL
        {
            get { return m_PLL; }
        }

        unsafe public virtual IEncoderControl Encoder
        {
            get { return m_Encoder; }
        }

        /// <summary>
        /// Fires the trigger through the device immediately; there is no check on whether a
        /// software trigger source is selected.
        /// </summary>
        unsafe public virtual void SoftwareTrigger()
        {
            m_pDevice->SoftwareTrigger();
        }

        #endregion
    }
}
