/*
 * Declares a line delay with an Available flag, an Enabled switch and a Forward or Reverse
 * direction.
 */
namespace DalraVex.Interfaces
{
    public interface ILineDelayControl
    {
        bool Available { get; }
        bool Enabled { get; set; }
        LineDelayDirection Direction { get; set; }
    }
}
