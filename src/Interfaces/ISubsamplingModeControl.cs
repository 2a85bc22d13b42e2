using System.Runtime.InteropServices;

namespace DalraVex.Interfaces
{
    /// <summary>
    /// Specifies the behavioral parameters of a ISubsamplingModeControl.
    /// </summary>
    public interface ISubsamplingModeControl
    {
        /// <summary>
        /// Gets a value indicating whether the ISubsamplingModeControl is available.
        /// </summary>
        bool Available { [return: MarshalAs(UnmanagedType.U1)] get; }

        /// <summary>
        /// Gets the supported ISubsamplingModeControl.Mode.
        /// </summary>
        /// <returns>The supported subsampling modes.</returns>
        SubsamplingMode[] GetAvailableModes();

        /// <summary>
        /// Gets or sets the subsampling mode.
        /// </summary>
        SubsamplingMode Mode { get; set; }
    }
}
