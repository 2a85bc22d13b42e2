using System.Runtime.InteropServices;

namespace DalraVex.Interfaces
{
    /// <summary>
    /// Specifies the behavioral parameters of a ITriggerControl.
    /// </summary>
    public interface ITriggerControl
    {
        /// <summary>
        /// Gets a value indicating whether the ITriggerControl is available.
        /// </summary>
        bool Available { [return: MarshalAs(UnmanagedType.U1)] get; }

        /// <summary>
        /// Gets a value indicating whether the trigger control is enabled.
        /// </summary>
        bool Enabled { [return: MarshalAs(UnmanagedType.U1)] get; [param: MarshalAs(UnmanagedType.U1)] set; }

        /// <summary>
        /// Gets or sets the trigger source signal.
        /// </summary>
        TriggerSource Source { get; set; }

        /// <summary>
        /// Gets the supported ITriggerControl.Source.
        /// </summary>
        /// <returns>The supported trigger sources.</returns>
        TriggerSource[] GetAvailableSources();
        
        /// <summary>
        /// Gets a value indicating whether the trigger delay is available.
        /// </summary>
        bool DelayAvailable { [return: MarshalAs(UnmanagedType.U1)] get; }

        /// <summary>
        /// Gets or sets the trigger delay.
        /// </summary>
        uint Delay { get; set; }

        /// <summary>
        /// Gets the maximum allowed value for the trigger delay.
        /// </summary>
        uint MaxDelay { get; }

        /// <summary>
        /// Gets a value indicating whether the trigger encoder delay is available.
        /// </summary>
        bool EncoderDelayAvailable { [return: MarshalAs(UnmanagedType.U1)] get; }

        /// <summary>
        /// Gets or sets the trigger encoder delay.
        /// </summary>
        uint EncoderDelay { get; set; }

        /// <summary>
        /// Gets the maximum allowed value for the trigger encoder delay.
        /// </summary>
        uint MaxEncoderDelay { get; }

        /// <summary>
        /// Gets a value indicating whether the trigger encoder interval is available.
        /// </summary>
        bool EncoderIntervalAvailable { [return: MarshalAs(UnmanagedType.U1)] get; }

        /// <summary>
        /// Gets or sets the trigger encoder interval.
        /// </summary>
        uint EncoderInterval { get; set; }

        /// <summary>
        /// Gets the maximum allowed value for the trigger encoder interval.
        /// </summary>
        uint MaxEncoderInterval { get; }

        /// <summary>
        /// Gets the minimum allowed value for the trigger encoder interval.
        /// </summary>
        uint MinEncoderInterval { get; }

        /// <summary>
        /// Gets the supported trigger external input pins.
        /// </summary>
        /// <returns>The supported trigger external inputs.</returns>
        uint[] GetAvailableExternalInputs();
        
        /// <summary>
        /// Gets or sets the trigger external input pin.
        /// </summary>
        uint ExternalInput { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the trigger is active on the rising edge of the trigger external input.
        /// </summary>
        bool DetectExternalInputEdge { [return: MarshalAs(UnmanagedType.U1)] get; [param: MarshalAs(UnmanagedType.U1)] set; }

        /// <summary>
        /// Gets or sets a value indicating whether the trigger external input is inverted.
        /// </summary>
        bool InvertExternalInput { [return: MarshalAs(UnmanagedType.U1)] get; [param: MarshalAs(UnmanagedType.U1)] set; }

        /// <summary>
        /// Gets a value indicating whether the trigger errors counter is available.
        /// </summary>
        bool TriggerErrorsAvailable { [return: MarshalAs(UnmanagedType.U1)] get; }

        /// <summary>
        /// Gets the number of trigger errors.
        /// </summary>
        uint TriggerErrors { get; }

        /// <summary>
        /// Gets information about the time unit used for the trigger delay and the trigger encoder delay.
        /// </summary>
        UnitInfo DelayUnitInfo { get; }
    }
}
