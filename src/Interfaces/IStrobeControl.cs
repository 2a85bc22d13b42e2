using System.Runtime.InteropServices;

namespace DalraVex.Interfaces
{
    /// <summary>
    /// Specifies the behavioral parameters of a IStrobeControl.
    /// </summary>
    public interface IStrobeControl
    {
        /// <summary>
        /// Gets a value indicating whether the IStrobeControl is available.
        /// </summary>
        bool Available { [return: MarshalAs(UnmanagedType.U1)] get; }

        /// <summary>
        /// Gets the maximum allowed value for the start delay property.
        /// </summary>
        uint MaxStartDelay { get; }

        /// <summary>
        /// Gets or sets the delay between the exposure start and the strobe output start.
        /// </summary>
        uint StartDelay { get; set; }

        /// <summary>
        /// Gets the maximum allowed value for the end delay property.
        /// </summary>
        uint MaxEndDelay { get; }

        /// <summary>
        /// Gets or sets the delay between the exposure end and the strobe output end.
        /// </summary>
        uint EndDelay { get; set; }

        /// <summary>
        /// Gets information about the time unit used for the start and end delay.
        /// </summary>
        UnitInfo DelayUnitInfo { get; }
    }
}
