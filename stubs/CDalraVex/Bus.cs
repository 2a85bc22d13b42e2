// Stand-in for the USB bus: the cameras plugged on it, and what a person does to them.
using System;
using System.Collections.Generic;
using System.Linq;

namespace CDalraVex
{
    /// <summary>A camera model: its family, colour and sensor.</summary>
    internal class Model
    {
        public string Name;
        public bool Color;
        public bool LineScan;
        public ushort SensorX, SensorY;

        internal static Model For(string name)
        {
            Model m = new Model { Name = name, Color = name.IndexOf("color", StringComparison.OrdinalIgnoreCase) >= 0 };
            m.LineScan = Family(name) == 1;
            m.SensorX = m.LineScan ? (ushort)4096 : (ushort)1280;
            m.SensorY = m.LineScan ? (ushort)1 : (ushort)1024;
            return m;
        }

        /// <summary>0 for the Lira area cameras, 1 for the Necta line-scan cameras.</summary>
        internal static int Family(string name)
        {
            return name.StartsWith("Necta", StringComparison.OrdinalIgnoreCase) ? 1 : 0;
        }
    }

    /// <summary>A camera on the bus; it keeps its registers and flash while it stays plugged.</summary>
    internal partial class Device
    {
        public Model Model;
        public uint Serial;
        public bool SuperSpeed;
        public int OverTemperature;
        /// <summary>Id of the camera object that has it open, or 0.</summary>
        public int Owner;
        public byte[] Registers = new byte[0x10000];
    }

    /// <summary>The host's side of the bus: plugging, unplugging and heating cameras.</summary>
    public static unsafe class Bus
    {
        internal static readonly object Sync = new object();
        internal static readonly List<Device> Devices = new List<Device>();
        /// <summary>Every camera object alive, as LiraCamera pointers.</summary>
        internal static readonly List<IntPtr> Cameras = new List<IntPtr>();

        static Bus()
        {
            Devices.Add(new Device { Model = Model.For("Lira mono"), Serial = 10000001, SuperSpeed = true });
            Devices.Add(new Device { Model = Model.For("Lira color"), Serial = 10000002, SuperSpeed = true });
            Devices.Add(new Device { Model = Model.For("Necta"), Serial = 20000001, SuperSpeed = true });
        }

        public static void Plug(string model, uint serialNumber, bool superSpeed)
        {
            Device d = new Device { Model = Model.For(model), Serial = serialNumber, SuperSpeed = superSpeed };
            lock (Sync) Devices.Add(d);
            Notify(d, true);
        }

        public static void Unplug(uint serialNumber)
        {
            Device d;
            lock (Sync)
            {
                d = Devices.FirstOrDefault(x => x.Serial == serialNumber);
                if (d == null) return;
                Devices.Remove(d);
            }
            LiraCamera* owner = Owner(d);
            if (owner != null) owner->Close();
            Notify(d, false);
        }

        public static void SetOverTemperature(uint serialNumber, int status)
        {
            Device d;
            lock (Sync) d = Devices.FirstOrDefault(x => x.Serial == serialNumber);
            if (d == null) return;
            d.OverTemperature = status;
            LiraCamera* owner = Owner(d);
            if (owner != null && owner->OverTemperatureMonitorEnable)
                Native.Raise(owner->OverTemperatureStatusChanged);
        }

        /// <summary>The plugged cameras of one family, in plugging order.</summary>
        internal static List<Device> List(int family)
        {
            lock (Sync) return Devices.Where(d => Model.Family(d.Model.Name) == family).ToList();
        }

        internal static void Remember(LiraCamera* p)
        {
            lock (Sync) Cameras.Add((IntPtr)p);
        }

        internal static void Forget(IntPtr p)
        {
            bool camera;
            lock (Sync) camera = Cameras.Remove(p);
            if (camera) ((LiraCamera*)p)->Release();
        }

        private static LiraCamera* Owner(Device d)
        {
            lock (Sync)
                foreach (IntPtr p in Cameras)
                    if (((LiraCamera*)p)->Id == d.Owner && d.Owner != 0) return (LiraCamera*)p;
            return null;
        }

        private static void Notify(Device d, bool plugged)
        {
            IntPtr[] cameras;
            lock (Sync) cameras = Cameras.ToArray();
            foreach (IntPtr p in cameras)
            {
                LiraCamera* c = (LiraCamera*)p;
                if (c->Family != Model.Family(d.Model.Name)) continue;
                Native.Raise(plugged ? c->CameraPlugged : c->CameraUnplugged);
                Native.Raise(c->CameraListChanged);
            }
        }
    }
}
