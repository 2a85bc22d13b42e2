/*
 * Declares a serial port contract: sending and reading byte arrays, resetting, and checking
 * receive and transmit FIFO size and state, overrun, and input port selection. It also covers a
 * baud rate bounded by MinBaudRate and MaxBaudRate.
 */
namespace DalraVex.Interfaces
{
    using System;
    using System.Runtime.InteropServices;

    public interface IUARTControl
    {
        bool Available { [return: MarshalAs(UnmanagedType.U1)] get; }

        void Reset();

        void Send(byte[] data);

        bool Overrun { [return: MarshalAs(UnmanagedType.U1)] get; }

        bool OverrunAvailable { [return: MarshalAs(UnmanagedType.U1)] get; }

        uint RxFIFOSize { get; }

        uint RxFIFOLevel { get; }

        /// <summary>
        /// Read takes an unsigned byte count and returns a byte array.
        /// </summary>
        byte[] Read(UInt32 length);
        
        bool BaudRateAvailable { [return: MarshalAs(UnmanagedType.U1)] get; }

        uint BaudRate { get; set; }

        /// <summary>
        /// HighResBaudRate is a read-only float next to the settable integer BaudRate.
        /// </summary>
        float HighResBaudRate { get; }

        uint MaxBaudRate { get; }

        uint MinBaudRate { get; }

        bool InputPortSelectionAvailable { [return: MarshalAs(UnmanagedType.U1)] get; }

        uint[] GetAvailableInputPorts();

        uint InputPort { get; set; }

        bool TxFIFOEmptyAvailable { [return: MarshalAs(UnmanagedType.U1)] get; }

        bool TxFIFOEmpty { [return: MarshalAs(UnmanagedType.U1)] get; }

        uint TxFIFOSize { get; }
    }
}
