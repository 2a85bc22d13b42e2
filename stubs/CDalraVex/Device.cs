// Stand-in for the device side of the camera: identity, transfer settings, bandwidth limits,
// registers and the over-temperature monitor of the opened camera.
using System;

namespace CDalraVex
{
    internal partial class Device
    {
        public string Version = "1.4.2";
        public ulong BootStatus;
    }

    internal partial class Session
    {
        public uint[] BandwidthLimits;
    }

    public unsafe partial struct LiraCamera
    {
        public const uint MaxReadBlockBytes = 1024, MaxWriteBlockBytes = 512;
        public bool UseBulkEndPoint, DisableIdleStates;
        public uint XferRequests, XferPeriods;

        partial void PowerOnDevice()
        {
            UseBulkEndPoint = DisableIdleStates = OverTemperatureMonitorEnable = false;
            XferRequests = 8;
            XferPeriods = 4;
            S.BandwidthLimits = new uint[] { 400 };
        }

        private T DevGet<T>(Func<Device, T> f)
        {
            Device d = S.Device;
            return d == null ? default(T) : f(d);
        }

        private static int DevClosed() { return Status.Fail(Status.Error, "No camera is open."); }

        public string Name() { return DevGet(d => d.Model.Name); }
        public string SerialNumber() { return DevGet(d => d.Serial.ToString()); }
        public string Version() { return DevGet(d => d.Version); }
        public ulong BootStatus() { return DevGet(d => d.BootStatus); }
        public bool SuperSpeed() { return DevGet(d => d.SuperSpeed); }
        /// <summary>The control interface and the video-streaming interface of an open camera.</summary>
        public byte ActiveInterfaces() { return DevGet(d => (byte)2); }

        public bool BandwidthLimitsAvailable() { return true; }
        public string BandwidthLimitUnit() { return "MB/s"; }
        public uint[] AllowedBandwidthLimits() { return new uint[] { 50, 100, 200, 400 }; }
        public uint[] GetBandwidthLimits() { return IsOpen() ? (uint[])S.BandwidthLimits.Clone() : null; }

        public int SetBandwidthLimits(uint[] values)
        {
            if (!IsOpen()) return DevClosed();
            foreach (uint v in values)
                if (Array.IndexOf(AllowedBandwidthLimits(), v) < 0)
                    return Status.Fail(Status.Error, "Bandwidth limit " + v + " is not allowed.");
            S.BandwidthLimits = (uint[])values.Clone();
            return Status.Ok;
        }

        public int ReadBlock(uint offset, byte[] data) { return DevBlock(offset, data, MaxReadBlockBytes, false); }
        public int WriteBlock(uint offset, byte[] data) { return DevBlock(offset, data, MaxWriteBlockBytes, true); }

        private int DevBlock(uint offset, byte[] data, uint max, bool write)
        {
            Device d = S.Device;
            if (d == null) return DevClosed();
            if (data.Length > max)
                return Status.Fail(Status.Error, "A block of " + data.Length + " bytes is longer than " + max + ".");
            if (offset + (ulong)data.Length > (ulong)d.Registers.Length)
                return Status.Fail(Status.Error, "Register 0x" + offset.ToString("X") + " + " + data.Length + " is past the register space.");
            lock (d)
                if (write) Array.Copy(data, 0, d.Registers, offset, data.Length);
                else Array.Copy(d.Registers, offset, data, 0, data.Length);
            return Status.Ok;
        }

        public bool OverTemperatureMonitorAvailable() { return true; }
        public int OverTemperatureStatus() { return DevGet(d => d.OverTemperature); }
    }
}
