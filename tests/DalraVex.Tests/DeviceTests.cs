/*
 * Tests cover finding, opening and addressing devices on the process-wide CDalraVex.Bus: lists per
 * camera family, opening by index and one owner per device. They also check hot-plug events,
 * little-endian register blocks, transfer settings reset by Init and over-temperature events. Bus
 * helpers plug, unplug or set a device's temperature status, and each test puts the bus back in a
 * finally block.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Bus = CDalraVex.Bus;
using DalraVex;
using Xunit;

public class DeviceTests
{
    [Fact]
    public void FindAndOpenACamera()
    {
        using (LiraCamera camera = new LiraCamera())
        using (LiraCamera other = new LiraCamera())
        {
            string[] list = camera.GetCameraList();
            Assert.Contains("Lira mono 10000001", list);
            Assert.DoesNotContain(list, s => s.StartsWith("Necta"));
            // Camera reads -1 until opened. An out-of-range index throws and leaves camera 0 open.
            Assert.Equal(-1, camera.Camera);
            camera.Camera = 0;
            Assert.True(camera.IsOpen());
            Assert.Equal(0, camera.Camera);
            Assert.Equal("Lira mono", camera.Name);
            Assert.Equal("10000001", camera.SerialNumber);
            Assert.NotEmpty(camera.Version);
            Assert.True(camera.SuperSpeed);
            Assert.Throws<EltadorException>(() => camera.Camera = list.Length);
            Assert.Equal(0, camera.Camera);
            // TryOpen returns false for -1 and for a device already open in another instance.
            // Disposing that instance frees camera 1, and Close resets Camera to -1.
            Assert.False(camera.TryOpen(-1));
            Assert.False(other.TryOpen(0));
            Assert.True(other.TryOpen(1));
            Assert.Equal("Lira color", other.Name);
            other.Dispose();
            camera.Close();
            Assert.False(camera.IsOpen());
            Assert.Equal(-1, camera.Camera);
            camera.Camera = 1;
        }
        // A camera opened on a thread and never disposed is expected to free its device once its
        // finalizer runs. After GC.Collect and WaitForPendingFinalizers, index 0 must open again.
        Thread dropped = new Thread(() => new LiraCamera().Camera = 0);
        dropped.Start();
        dropped.Join();
        GC.Collect();
        GC.WaitForPendingFinalizers();
        using (LiraCamera camera = new LiraCamera())
            Assert.True(camera.TryOpen(0));
    }

    [Fact]
    public void PlugAndUnplugRaiseEventsOnTheFamily()
    {
        using (LiraCamera lira = new LiraCamera())
        using (LinearCamera necta = new LinearCamera())
        {
            List<string> seen = new List<string>();
            lira.CameraPlugged += (s, e) => seen.Add("plugged");
            lira.CameraUnplugged += (s, e) => seen.Add("unplugged");
            lira.CameraListChanged += (s, e) => seen.Add("list");
            necta.CameraListChanged += (s, e) => seen.Add("necta");
            Bus.Plug("Lira test", 10000099, false);
            try
            {
                string[] list = lira.GetCameraList();
                Assert.Equal("Lira test 10000099", list[list.Length - 1]);
                lira.Camera = list.Length - 1;
                Assert.False(lira.SuperSpeed);
            }
            finally
            {
                Bus.Unplug(10000099);
            }
            Assert.False(lira.IsOpen());
            Assert.Equal(new[] { "plugged", "list", "unplugged", "list" }, seen);
        }
    }

    [Fact]
    public void RegistersAreLittleEndianAndBounded()
    {
        using (LiraCamera camera = new LiraCamera())
        {
            Assert.Throws<EltadorException>(() => camera.ReadRegister(0));
            camera.Camera = 0;
            // Registers are stored little-endian: 0x11223344 at 0x100 reads back as bytes 44 33
            // and words 3344 1122. The words 5566 and 7788 written at 0x104 read back as quadlet
            // 0x77885566.
            camera.WriteRegister(0x100, 0x11223344);
            camera.WriteBlock(0x104, new ushort[] { 0x5566, 0x7788 });
            Assert.Equal(new byte[] { 0x44, 0x33 }, camera.ReadBlockBytes(0x100, 2));
            Assert.Equal(new ushort[] { 0x3344, 0x1122 }, camera.ReadBlockWords(0x100, 2));
            Assert.Equal(new uint[] { 0x11223344, 0x77885566 }, camera.ReadBlockQuadlets(0x100, 2));
            camera.WriteBlock(0x100, new byte[8]);
            Assert.Equal(0u, camera.ReadRegister(0x104));
            // Block sizes are bounded in bytes: MaxReadBlockBytes bytes or half that many words,
            // and MaxWriteBlockBytes / 4 quadlets. Reading at 0xFFFC succeeds while 0xFFFE throws.
            uint max = camera.MaxReadBlockBytes;
            Assert.Equal((int)max, camera.ReadBlockBytes(0, max).Length);
            Assert.Throws<EltadorException>(() => camera.ReadBlockBytes(0, max + 1));
            Assert.Throws<EltadorException>(() => camera.ReadBlockWords(0, max / 2 + 1));
            Assert.Throws<EltadorException>(() => camera.WriteBlock(0, new uint[camera.MaxWriteBlockBytes / 4 + 1]));
            camera.ReadRegister(0xFFFC);
            Assert.Throws<EltadorException>(() => camera.ReadRegister(0xFFFE));
        }
    }

    [Fact]
    public void TransferAndBandwidthSettingsUntilInit()
    {
        // UseBulkEndPoint, XferRequests and bandwidth limits keep their values until Init, which
        // changes all three. Only values from GetAllowedBandwidthLimits are accepted, so
        // allowed[0] + 1 throws.
        using (LiraCamera camera = new LiraCamera())
        {
            camera.Camera = 0;
            camera.UseBulkEndPoint = true;
            camera.XferRequests = 16;
            Assert.False(camera.XferActive);
            Assert.True(camera.BandwidthLimitsAvailable);
            uint[] allowed = camera.GetAllowedBandwidthLimits();
            uint[] limits = { allowed[0] };
            camera.SetBandwidthLimits(limits);
            Assert.Throws<EltadorException>(() => camera.SetBandwidthLimits(new[] { allowed[0] + 1 }));
            Assert.Equal(limits, camera.GetBandwidthLimits());
            Assert.True(camera.UseBulkEndPoint);
            Assert.Equal(16u, camera.XferRequests);
            camera.Init();
            Assert.False(camera.UseBulkEndPoint);
            Assert.NotEqual(16u, camera.XferRequests);
            Assert.NotEqual(limits, camera.GetBandwidthLimits());
        }
    }

    [Fact]
    public void OverTemperatureEventOnlyWhileMonitored()
    {
        // OverTemperatureStatusChanged fires only while OverTemperatureMonitorEnable is true.
        // Status 1 set before enabling raises nothing, and status 2 set after raises one event and
        // reads back as Fault. finally sets status 0 again for serial 10000001.
        using (LiraCamera camera = new LiraCamera())
        {
            camera.Camera = 0;
            int events = 0;
            camera.OverTemperatureStatusChanged += (s, e) => events++;
            Assert.True(camera.OverTemperatureMonitorAvailable);
            try
            {
                Bus.SetOverTemperature(10000001, 1);
                Assert.Equal(0, events);
                camera.OverTemperatureMonitorEnable = true;
                Bus.SetOverTemperature(10000001, 2);
                Assert.Equal(1, events);
                Assert.Equal(OverTemperatureStatus.Fault, camera.OverTemperatureStatus);
            }
            finally
            {
                Bus.SetOverTemperature(10000001, 0);
            }
        }
    }
}
