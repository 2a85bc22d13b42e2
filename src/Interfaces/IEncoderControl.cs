/*
 * Declares encoder settings: inputs for the A and B channels, each picked from its own
 * GetAvailableInputs list, options to invert or ignore direction, and a readable CurrentPosition.
 * A reset can be issued directly, and ResetAvailable, a reset source and external-input options
 * configure it.
 */
namespace DalraVex.Interfaces
{
    public interface IEncoderControl
    {
        bool Available { get; }
        bool InvertDirection { get; set; }
        bool IgnoreDirection { get; set; }
        void Reset();
        uint InputA { get; set; }
        uint[] GetAvailableInputsA();
        uint InputB { get; set; }
        uint[] GetAvailableInputsB();
        uint CurrentPosition { get; }
        bool ResetAvailable { get; }
        EncoderResetSource[] GetAvailableResetSources();
        /// <summary>
        /// When the reset source is External, the members below choose the input from
        /// GetAvailableResetExternalInputs and set edge detection and inversion for it.
        /// </summary>
        EncoderResetSource ResetSource { get; set; }
        uint[] GetAvailableResetExternalInputs();
        uint ResetExternalInput { get; set; }
        bool DetectResetExternalInputEdge { get; set; }
        bool InvertResetExternalInput { get; set; }
    }
}
