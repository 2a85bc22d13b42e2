/*
 * Declares the contract for a page sequencer, with a current page and a first and last page in the
 * range bounded by MaxPage. The page is moved by a reset source and an increment source. Each
 * source can be driven by an external input with edge detection and inversion, or stepped through
 * software calls.
 */
namespace DalraVex.Interfaces
{
    using System.Runtime.InteropServices;

    public interface ISequencerControl
    {
        /// <summary>
        /// Boolean accessors here are marshaled as single-byte values (UnmanagedType.U1) for
        /// interop.
        /// </summary>
        bool Available { [return: MarshalAs(UnmanagedType.U1)] get; }

        bool Enabled { [return: MarshalAs(UnmanagedType.U1)] get; [param: MarshalAs(UnmanagedType.U1)] set; }

        bool LoopAvailable { [return: MarshalAs(UnmanagedType.U1)] get; }

        /// <summary>
        /// MaxPage is read-only, while Page, FirstPage and LastPage are settable.
        /// </summary>
        int MaxPage { get; }

        bool Loop { [return: MarshalAs(UnmanagedType.U1)] get; [param: MarshalAs(UnmanagedType.U1)] set; }

        int Page { get; set; }

        int FirstPage { get; set; }

        int LastPage { get; set; }

        SequencerSource ResetSource { get; set; }

        uint ResetExternalInput { get; set; }

        bool DetectResetExternalInputEdge { [return: MarshalAs(UnmanagedType.U1)] get; [param: MarshalAs(UnmanagedType.U1)] set; }

        bool InvertResetExternalInput { [return: MarshalAs(UnmanagedType.U1)] get; [param: MarshalAs(UnmanagedType.U1)] set; }

        SequencerSource IncrementSource { get; set; }

        uint IncrementExternalInput { get; set; }

        bool DetectIncrementExternalInputEdge { [return: MarshalAs(UnmanagedType.U1)] get; [param: MarshalAs(UnmanagedType.U1)] set; }

        bool InvertIncrementExternalInput { [return: MarshalAs(UnmanagedType.U1)] get; [param: MarshalAs(UnmanagedType.U1)] set; }

        /// <summary>
        /// These array methods list the values that the matching source and external-input
        /// properties can take.
        /// </summary>
        SequencerSource[] GetAvailableResetSources();

        SequencerSource[] GetAvailableIncrementSources();

        uint[] GetAvailableResetExternalInputs();

        uint[] GetAvailableIncrementExternalInputs();

        /// <summary>
        /// The reset and increment sides are configured independently, and each has a software call
        /// alongside its source.
        /// </summary>
        void SoftwareReset();

        void SoftwareIncrement();
    }
}
