/*
 * Declares a pattern generator with an Available flag and an Enabled switch.
 */
namespace DalraVex.Interfaces
{
    public interface IPatternGenControl
    {
        bool Available { get; }
        bool Enabled { get; set; }
    }
}
