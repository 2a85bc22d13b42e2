/*
 * Declares saving and loading state as XML, each call naming its file.
 */
namespace DalraVex.Interfaces
{
    using System;

    public interface IXmlCapable
    {
        void SaveXml(String fileName);

        void LoadXml(String fileName);
    }
}
