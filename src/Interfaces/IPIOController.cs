/*
 * Exposes the PIO ports as a read-only collection of IPIOPort objects, plus three controller-wide
 * switches for high threshold, high voltage output and shutdown, each paired with an Available
 * flag.
 */
using System.Collections.ObjectModel;

namespace DalraVex.Interfaces
{
    public interface IPIOController
    {
        ReadOnlyCollection<IPIOPort> PIOPorts { get; }
        bool PIOHighThresholdAvailable { get; }
        bool PIOHighThreshold { get; set; }
        bool PIOHighVoltageOutAvailable { get; }
        bool PIOHighVoltageOut { get; set; }
        bool PIOShutdownAvailable { get; }
        bool PIOShutdown { get; set; }
    }
}
