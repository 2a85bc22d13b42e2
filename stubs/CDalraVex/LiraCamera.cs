// Stand-in for the native camera object: one for each wrapper camera. It opens a camera of its
// family on the bus, holds that camera's settings and calls the wrapper's callbacks.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;

namespace CDalraVex
{
    /// <summary>State of a camera object that a struct cannot hold: threads, queues, the last image.</summary>
    internal partial class Session
    {
        internal static readonly Dictionary<int, Session> All = new Dictionary<int, Session>();
        internal static int Next;

        /// <summary>The opened camera on the bus, or null.</summary>
        public Device Device;
        /// <summary>Released once for each software trigger.</summary>
        public readonly SemaphoreSlim TriggerSignal = new SemaphoreSlim(0);
        /// <summary>The newest processed image (kept apart from the FIFO), its coding and size.</summary>
        public byte[] LastImage;
        public int LastCoding, LastLineOrder;
        public ushort LastWidth, LastHeight;
    }

    public unsafe partial struct LiraCamera
    {
        public LiraCamera* Self;
        public int Id;
        /// <summary>0 lists the Lira cameras, 1 the Necta ones.</summary>
        public int Family;
        public void* CameraPlugged, CameraUnplugged, CameraListChanged, OverTemperatureStatusChanged;
        public void* FrameAcquired, FrameLost, RawFrameAcquired, AcquisitionStarted, AcquisitionStopped, FormatChanged;
        public bool OverTemperatureMonitorEnable;

        // Video format, read by the acquisition thread.
        public byte VideoMode;
        public int ColorCoding;
        public ushort ImageSizeX, ImageSizeY, ImageStartX, ImageStartY;
        public byte HorizontalBinning, VerticalBinning;
        public double FrameRate;
        public uint LinePeriod;
        /// <summary>Each feature's value, indexed by the wrapper's Feature enum.</summary>
        public fixed uint FeatureValue[27];

        // Sub-controls: the wrapper wraps their addresses.
        public ITriggerControl Trigger, AcquisitionStartTrigger, FrameStartTrigger, LineStartTrigger, ExposureEndTrigger;
        public IStrobeControl Strobe;
        public IPLLControl PLL;
        public IEncoderControl Encoder;
        public ICalibrationControl Calibration;
        public ISequencerControl Sequencer;
        public IUARTControl UART;
        public IProfilometerControl Profilometer;
        public IUserLutControl UserLut;
        public IUserConfig UserConfig;
        public IPatternGenControl PatternGen;
        public ILineDelayControl LineDelay;
        public ISubsamplingModeControl SubsamplingControl;
        public IPIOPort* PIOPorts;
        public int PIOPortCount;

        internal Session S { get { lock (Bus.Sync) return Session.All[Id]; } }
        /// <summary>The open camera's model (null when closed).</summary>
        internal Model Model { get { Device d = S.Device; return d == null ? null : d.Model; } }

        public static LiraCamera* New()
        {
            LiraCamera* p = Native.New<LiraCamera>();
            Setup(p, 0);
            return p;
        }

        internal static void Setup(LiraCamera* p, int family)
        {
            lock (Bus.Sync)
            {
                p->Id = ++Session.Next;
                Session.All[p->Id] = new Session();
            }
            p->Self = p;
            p->Family = family;
            p->Trigger.Camera = p->AcquisitionStartTrigger.Camera = p->FrameStartTrigger.Camera = p;
            p->LineStartTrigger.Camera = p->ExposureEndTrigger.Camera = p;
            p->Strobe.Camera = p; p->PLL.Camera = p; p->Encoder.Camera = p; p->Calibration.Camera = p;
            p->Sequencer.Camera = p; p->UART.Camera = p; p->Profilometer.Camera = p; p->UserLut.Camera = p;
            p->UserConfig.Camera = p; p->PatternGen.Camera = p; p->LineDelay.Camera = p; p->SubsamplingControl.Camera = p;
            p->PIOPortCount = 4;
            p->PIOPorts = (IPIOPort*)Marshal.AllocHGlobal(4 * sizeof(IPIOPort));
            for (int i = 0; i < 4; i++)
            {
                p->PIOPorts[i] = default(IPIOPort);
                p->PIOPorts[i].Camera = p;
                p->PIOPorts[i].Index = (byte)i;
            }
            Bus.Remember(p);
        }

        // Each part of the stand-in applies its power-on settings here, and stops its work on close.
        partial void PowerOnDevice();
        partial void PowerOnVideo();
        partial void PowerOnAcquisition();
        partial void PowerOnFeatures();
        partial void PowerOnControls();
        partial void PowerOnIO();
        partial void OnClose();

        public string[] GetCameraList()
        {
            return Bus.List(Family).Select(d => d.Model.Name + " " + d.Serial).ToArray();
        }

        /// <summary>Index of the open camera in the current list, or -1.</summary>
        public int CameraIndex()
        {
            Device d = S.Device;
            return d == null ? -1 : Bus.List(Family).IndexOf(d);
        }

        public bool IsOpen()
        {
            return S.Device != null;
        }

        public int Open(int index)
        {
            List<Device> list = Bus.List(Family);
            if (index < 0 || index >= list.Count)
                return Status.Fail(Status.Error, "There is no camera " + index + " on the bus.");
            Device d = list[index];
            if (d == S.Device) return Status.Ok;
            lock (Bus.Sync)
            {
                if (d.Owner != 0) return Status.Fail(Status.Error, "Camera " + d.Serial + " is open elsewhere.");
                d.Owner = Id;
            }
            Close();
            S.Device = d;
            return Init();
        }

        /// <summary>Applies the open camera's power-on settings.</summary>
        public int Init()
        {
            if (!IsOpen()) return Status.Fail(Status.Error, "No camera is open.");
            PowerOnDevice();
            PowerOnVideo();
            PowerOnAcquisition();
            PowerOnFeatures();
            PowerOnControls();
            PowerOnIO();
            return Status.Ok;
        }

        public void Close()
        {
            Session s = S;
            if (s.Device == null) return;
            OnClose();
            lock (Bus.Sync) s.Device.Owner = 0;
            s.Device = null;
        }

        /// <summary>Called by NativeModule.delete before the memory goes.</summary>
        internal void Release()
        {
            Close();
            Marshal.FreeHGlobal((IntPtr)PIOPorts);
            PIOPorts = null;
            lock (Bus.Sync) Session.All.Remove(Id);
        }

        /// <summary>Releases the acquisition thread once while acquiring with a software trigger source enabled.</summary>
        public void SoftwareTrigger()
        {
            if (S.AcqRunning && SoftwareSource()) S.TriggerSignal.Release();
        }

        private bool SoftwareSource()
        {
            return Trigger.Enabled && Trigger.Source == 1 || FrameStartTrigger.Enabled && FrameStartTrigger.Source == 1;
        }

        /// <summary>
        /// Flat level of channel c (0 red, 1 green, 2 blue) that Brightness, Shutter and Gain give;
        /// a colour camera sees red at 0.8 and blue at 0.6 of green, times its white-balance gains (1000 = 1).
        /// </summary>
        internal byte Level(int c)
        {
            double level = FeatureValue[0] + FeatureValue[7] * (100.0 + FeatureValue[8]) / 1000.0;
            Model m = Model;
            if (m != null && m.Color)
                level *= (c == 0 ? 0.8 : c == 2 ? 0.6 : 1.0) * FeatureValue[22 + c] / 1000.0;
            return (byte)Math.Max(0, Math.Min(255, Math.Round(level)));
        }

        /// <summary>A copy of the newest processed image, apart from the FIFO, or null.</summary>
        public BufferPtr* NewestImage()
        {
            Session s = S;
            lock (s)
                return s.LastImage == null ? null
                    : BufferPtr.Make(s.LastImage, s.LastWidth, s.LastHeight, s.LastCoding, s.LastLineOrder, null, 0);
        }
    }

    /// <summary>A frame in one block of unmanaged memory: header, pixels, then chunk data.</summary>
    public unsafe partial struct BufferPtr
    {
        public byte* Data;
        public uint Size;
        public ushort Width, Height;
        public int ColorCoding;
        public int LineOrder;
        public byte* Chunk;
        public uint ChunkSize;
        public uint FrameNumber;

        internal static BufferPtr* Make(byte[] data, ushort width, ushort height, int coding, int lineOrder, byte[] chunk, uint frameNumber)
        {
            int chunkSize = chunk == null ? 0 : chunk.Length;
            BufferPtr* b = (BufferPtr*)Marshal.AllocHGlobal(sizeof(BufferPtr) + data.Length + chunkSize);
            b->Data = (byte*)(b + 1);
            b->Size = (uint)data.Length;
            b->Width = width;
            b->Height = height;
            b->ColorCoding = coding;
            b->LineOrder = lineOrder;
            b->Chunk = chunkSize == 0 ? null : b->Data + data.Length;
            b->ChunkSize = (uint)chunkSize;
            b->FrameNumber = frameNumber;
            Marshal.Copy(data, 0, (IntPtr)b->Data, data.Length);
            if (chunkSize > 0) Marshal.Copy(chunk, 0, (IntPtr)b->Chunk, chunkSize);
            return b;
        }
    }

    // The sub-controls: each knows its camera; the fields that other parts read are declared here.
    public unsafe partial struct ITriggerControl { public LiraCamera* Camera; public bool Enabled; public int Source; }
    public unsafe partial struct ISequencerControl { public LiraCamera* Camera; public int Page; }
    public unsafe partial struct IEncoderControl { public LiraCamera* Camera; public uint CurrentPosition; }
    public unsafe partial struct IPatternGenControl { public LiraCamera* Camera; public bool Available, Enabled; }
    public unsafe partial struct IPIOPort { public LiraCamera* Camera; public byte Index; public bool Value; }
    public unsafe partial struct IStrobeControl { public LiraCamera* Camera; }
    public unsafe partial struct IPLLControl { public LiraCamera* Camera; }
    public unsafe partial struct ICalibrationControl { public LiraCamera* Camera; }
    public unsafe partial struct IUARTControl { public LiraCamera* Camera; }
    public unsafe partial struct IProfilometerControl { public LiraCamera* Camera; }
    public unsafe partial struct IUserLutControl { public LiraCamera* Camera; }
    public unsafe partial struct IUserConfig { public LiraCamera* Camera; }
    public unsafe partial struct ILineDelayControl { public LiraCamera* Camera; }
    public unsafe partial struct ISubsamplingModeControl { public LiraCamera* Camera; }
    public unsafe partial struct BufferFifo { }
    public unsafe partial struct ChunkData { public partial struct Line { } }

    /// <summary>A line-scan camera object: it starts with its base struct.</summary>
    public unsafe struct LinearCamera
    {
        public LiraCamera Base;

        public static LinearCamera* New()
        {
            LinearCamera* p = Native.New<LinearCamera>();
            LiraCamera.Setup(&p->Base, 1);
            return p;
        }
    }

    public unsafe struct NectaCamera
    {
        public LinearCamera Base;

        public static NectaCamera* New()
        {
            NectaCamera* p = Native.New<NectaCamera>();
            LiraCamera.Setup(&p->Base.Base, 1);
            return p;
        }
    }
}
