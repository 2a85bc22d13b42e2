/*
 * Declares PLL settings: a source from PLLSource, an external input from the listed values, a
 * multiplier and a divisor, each with Max and Min properties, and a Locked flag for reading the
 * lock state.
 */
namespace DalraVex.Interfaces
{
    public interface IPLLControl
    {
        bool Available { get; }
        PLLSource Source { get; set; }
        PLLSource[] GetAvailableSources();
        uint[] GetAvailableExternalInputs();
        uint ExternalInput { get; set; }
        uint Multiplier { get; set; }
        uint MaxMultiplier { get; }
        uint MinMultiplier { get; }
        uint Divisor { get; set; }
        uint MaxDivisor { get; }
        uint MinDivisor { get; }
        bool Locked { get; }
    }
}
