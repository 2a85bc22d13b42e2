/*
 * Declares pin-level PIO access addressed by a byte pin number: reading and writing a pin's
 * status, querying rising and falling events, and clearing events for one pin or for all. It also
 * has a strobe switch that sits beside StrobeAvailable.
 */
namespace DalraVex.Interfaces
{
    public interface IBasicPIOController
    {
        void PIOEventsReset(byte pinNumber);
        void PIOEventsReset();
        bool PIOFallingEventOccurred(byte pinNumber);
        bool PIORaisingEventOccurred(byte pinNumber);
        bool PIOStatusRead(byte pinNumber);
        void PIOStatusWrite(byte pinNumber, bool status);
        bool StrobeAvailable { get; }
        bool StrobeEnabled { get; set; }
    }
}
