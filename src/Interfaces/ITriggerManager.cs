using System.Runtime.InteropServices;
using System.Text;

namespace DalraVex.Interfaces
{
    /// <summary>
    /// Specifies the behavioral parameters of a ITriggerManager.
    /// </summary>
    public interface ITriggerManager
    {
        /// <summary>
        /// Gets the acquisition start trigger control.
        /// </summary>
        ITriggerControl AcquisitionStartTrigger { get; }

        /// <summary>
        /// Gets the frame start trigger control.
        /// </summary>
        ITriggerControl FrameStartTrigger { get; }
        
        /// <summary>
        /// Gets the line start trigger control.
        /// </summary>
        ITriggerControl LineStartTrigger { get; }
        
        /// <summary>
        /// Gets the exposure end trigger control.
        /// </summary>
        ITriggerControl ExposureEndTrigger { get; }

        /// <summary>
        /// Signals a software trigger.
        /// </summary>
        void SoftwareTrigger();
 
        /// <summary>
        /// Gets the strobe control.
        /// </summary>
        IStrobeControl Strobe { get; }

        /// <summary>
        /// Gets a value indicating whether the acquisition burst control is available.
        /// </summary>
        bool AcquisitionBurstAvailable { [return: MarshalAs(UnmanagedType.U1)] get; }

        /// <summary>
        /// Gets the minimum allowed value for the acquisition burst length.
        /// </summary>
        uint MinAcquisitionBurstLength { get; }

        /// <summary>
        /// Gets the maximum allowed value for the acquisition burst length.
        /// </summary>
        uint MaxAcquisitionBurstLength { get; }

        /// <summary>
        /// Gets or sets the acquisition burst length.
        /// </summary>
        uint AcquisitionBurstLength { get; set; }

        /// <summary>
        /// Gets the PLL control.
        /// </summary>
        IPLLControl PLL { get; }
        
        /// <summary>
        /// Gets the encoder control.
        /// </summary>
        IEncoderControl Encoder { get; }
    }
}
