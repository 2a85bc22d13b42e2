/*
 * Combines XML and flash persistence with an availability flag for user configuration.
 */
namespace DalraVex.Interfaces
{
    using System.Runtime.InteropServices;

    public interface IUserConfig : IXmlCapable, IFlashCapable
    {
        bool Available { [return: MarshalAs(UnmanagedType.U1)] get; }
    }
}
