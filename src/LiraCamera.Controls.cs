/*
 * Exposes four of the control wrappers built in the constructor, typed as their interfaces. Each
 * getter returns the instance made at construction and does not touch the device.
 */
namespace DalraVex
{
    using DalraVex.Interfaces;

    public partial class LiraCamera
    {
        #region Controls

        unsafe public virtual ICalibrationControl Calibration
        {
            get { return m_Calibration; }
        }

        unsafe public virtual ISequencerControl Sequencer
        {
            get { return m_Sequencer; }
        }

        unsafe public virtual IUARTControl UART
        {
            get { return m_UART; }
        }

        unsafe public virtual IProfilometerControl Profilometer
        {
            get { return m_Profilometer; }
        }

        #endregion
    }
}
