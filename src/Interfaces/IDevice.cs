/*
 * Declares the connection to a camera. Callers list cameras with GetCameraList and select one by
 * index through Camera or TryOpen. Once connected, it exposes identity strings, USB transfer
 * settings, bandwidth limits and register access by offset. It is IDisposable alongside an
 * explicit Close, and it raises events when the camera list changes, a camera is plugged or
 * unplugged, or the over-temperature status changes.
 */
using System;

namespace DalraVex.Interfaces
{
    public interface IDevice : IDisposable
    {
        ulong BootStatus { get; }
        int Camera { get; set; }
        bool SuperSpeed { get; }
        void Close();
        string[] GetCameraList();
        void Init();
        void Refresh();
        bool IsOpen();
        bool TryOpen(int index);
        string Name { get; }
        string SerialNumber { get; }
        string Version { get; }
        byte ActiveInterfaces { get; }
        bool UseBulkEndPoint { get; set; }
        bool DisableIdleStates { get; set; }
        uint XferRequests { get; set; }
        uint XferPeriods { get; set; }
        bool XferActive { get; }
        bool BandwidthLimitsAvailable { get; }
        UnitInfo BandwidthLimitUnitInfo { get; }
        /// <summary>
        /// Bandwidth limits are set and read as uint arrays; GetAllowedBandwidthLimits returns the
        /// permitted values and BandwidthLimitUnitInfo gives their unit.
        /// </summary>
        void SetBandwidthLimits(uint[] values);
        uint[] GetBandwidthLimits();
        uint[] GetAllowedBandwidthLimits();
        /// <summary>
        /// MaxReadBlockBytes is a byte count, while the read counts below are in elements, so 4
        /// quadlets span 16 bytes and 4 words span 8.
        /// </summary>
        uint MaxReadBlockBytes { get; }
        byte[] ReadBlockBytes(uint offset, uint nBytes);
        ushort[] ReadBlockWords(uint offset, uint nWords);
        uint[] ReadBlockQuadlets(uint offset, uint nQuadlets);
        uint ReadRegister(uint offset);
        /// <summary>
        /// MaxWriteBlockBytes is the byte cap for WriteBlock; its three overloads take the data as
        /// uint, ushort or byte arrays.
        /// </summary>
        uint MaxWriteBlockBytes { get; }
        void WriteBlock(uint offset, uint[] data);
        void WriteBlock(uint offset, ushort[] data);
        void WriteBlock(uint offset, byte[] data);
        void WriteRegister(uint offset, uint value);
        event EventHandler CameraListChanged;
        event EventHandler CameraPlugged;
        event EventHandler CameraUnplugged;
        /// <summary>
        /// The over-temperature status uses the OverTemperatureStatus enum, and
        /// OverTemperatureStatusChanged signals changes to it.
        /// </summary>
        bool OverTemperatureMonitorAvailable { get; }
        OverTemperatureStatus OverTemperatureStatus { get; }
        event EventHandler OverTemperatureStatusChanged;
        bool OverTemperatureMonitorEnable { get; set; }
    }
}
