/*
 * Declares lookup-table control. Indexed tables are described by NumberOfLuts, NumberOfChannels,
 * LutLength and LutWidth. They are written from integer or float arrays, per colour channel or
 * combined, or from a file. A volatile write path takes no index.
 */
namespace DalraVex.Interfaces
{
    using System.Runtime.InteropServices;

    public interface IUserLutControl
    {
        bool Available { [return: MarshalAs(UnmanagedType.U1)] get; }

        uint NumberOfLuts { get; }

        uint NumberOfChannels { get; }

        uint LutLength { get; }

        uint LutLenght { get; }

        uint LutWidth { get; }

        bool VolatileAvailable { [return: MarshalAs(UnmanagedType.U1)] get; }

        /// <summary>
        /// Takes a table index and returns a single-byte marshaled bool, so a slot can be checked
        /// before Write is called with that index.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        bool LutWritable(uint index);

        void Write(uint index, uint[] red, uint[] green, uint[] blue);

        void Write(uint index, uint[] data);

        void Write(uint index, float[] red, float[] green, float[] blue);

        void Write(uint index, float[] data);

        void Write(uint index, string filename);

        /// <summary>
        /// These overloads match the array forms of Write but take no index, and VolatileAvailable
        /// reports whether this path exists.
        /// </summary>
        void VolatileWrite(uint[] red, uint[] green, uint[] blue);

        void VolatileWrite(uint[] data);

        void VolatileWrite(float[] red, float[] green, float[] blue);

        void VolatileWrite(float[] data);
    }
}
