/*
 * Declares the settings of one PIO port, identified by Index. These include its direction and
 * output source, each chosen from a GetAvailable list, its value and last output value, and its
 * rising and falling events. Optional electrical settings (termination, debounce, invert, power
 * off, slow mode and open-collector) each come with an Available flag. Debounce time has a
 * MaxDebounceTime limit and its unit is given by DebounceTimeUnitInfo.
 */
namespace DalraVex.Interfaces
{
    public interface IPIOPort
    {
        /// <summary>
        /// The custom output source is a raw byte beside the OutputSource enum below, with its own
        /// Available flag and Enabled switch.
        /// </summary>
        bool CustomOutputSourceAvailable { get; }
        bool CustomOutputSourceEnabled { get; set; }
        byte CustomOutputSource { get; set; }
        IODirection Direction { get; set; }
        IODirection[] GetAvailableDirections();
        OutputSource Source { get; set; }
        OutputSource[] GetAvailableSources();
        bool Value { get; set; }
        bool LastOutputValue { get; }
        bool RisingEvent { get; }
        bool FallingEvent { get; }
        bool TerminationAvailable { get; }
        bool Termination { get; set; }
        bool DebounceAvailable { get; }
        ushort MaxDebounceTime { get; }
        ushort DebounceTime { get; set; }
        bool InvertAvailable { get; }
        bool Invert { get; set; }
        byte Index { get; }
        UnitInfo DebounceTimeUnitInfo { get; }
        bool PowerOffAvailable { get; }
        bool PowerOff { get; set; }
        bool SlowModeAvailable { get; }
        bool SlowMode { get; set; }
        bool OpenCollectorModeAvailable { get; }
        bool OpenCollectorMode { get; set; }
    }
}
