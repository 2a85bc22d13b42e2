/*
 * Declares flash storage. Save, Load and Erase each come with an overload that takes a ushort
 * index, with MaxFlashIndex as the top index, and one that takes none. EraseAvailable sits beside
 * Erase.
 */
namespace DalraVex.Interfaces
{
    public interface IFlashCapable
    {
        void Save(ushort index);
        void Save();
        void Load(ushort index);
        void Load();
        bool EraseAvailable { get; }
        void Erase(ushort index);
        void Erase();
        ushort MaxFlashIndex { get; }
    }
}
