/*
 * Declares trigger settings: an availability flag and an enable switch, a delay with
 * DelayAvailable and MaxDelay, and the mode, source and external input. Each of those three
 * selections has a GetAvailable method that returns the choices as an array, and SoftwareTrigger
 * issues a trigger from code.
 */
namespace DalraVex.Interfaces
{
    public interface IBasicTriggerManager
    {
        bool Available { get; }
        bool Enabled { get; set; }
        bool DelayAvailable { get; }
        uint Delay { get; set; }
        uint MaxDelay { get; }
        bool InvertExternalInput { get; set; }
        uint Mode { get; set; }
        TriggerSource Source { get; set; }
        uint ExternalInput { get; set; }
        uint[] GetAvailableModes();
        TriggerSource[] GetAvailableSources();
        uint[] GetAvailableExternalInputs();
        void SoftwareTrigger();
    }
}
