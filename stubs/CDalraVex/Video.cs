// Stand-in for the camera's video format: its video modes, the setters that check a value against
// the camera model, timing values, the frame combiner, the time stamp and the sensor output modes.
using System;
using System.Diagnostics;
using System.Linq;

namespace CDalraVex
{
    internal partial class Session
    {
        /// <summary>Runs from power-on; the time stamp counts it.</summary>
        public readonly Stopwatch Clock = new Stopwatch();
    }

    public unsafe partial struct LiraCamera
    {
        public const double MinFrameRate = 1, MaxFrameRate = 2000;
        public const uint MinLinePeriod = 5, MaxLinePeriod = 100000, MinPacketSize = 1024, MaxPacketSize = 65536;
        public const uint MinShutterFloor = 0, MaxShutterFloor = 1000, MaxFrameCombinerTimeout = 100000;
        public const ushort MaxFrameCombinerSize = 255;

        public byte ADCResolution, FrameCombinerExternalFlushInput;
        public int BinningMode, ExposureMode, PolarizedOutput;
        public bool BinningCentered, PreserveRates, DisableOverlap, ProfilometerMode, DequarteredMode;
        public bool FrameCombinerExternalFlushEnabled, FrameCombinerInvertExternalFlushInput;
        public uint PacketSize, ShutterFloor, FrameCombinerTimeout, FrameCombinerFlushes;
        public ushort FrameCombinerSize;
        public short TimeStampExponent;

        public bool LineScan { get { Model m = Model; return m != null && m.LineScan; } }
        public bool AreaScan { get { Model m = Model; return m != null && !m.LineScan; } }
        public bool Color { get { return Model.Color; } }

        public byte[] VideoModes() { return new byte[] { 0, 1 }; }
        public int[] ColorCodings() { return Color ? new[] { 9, 10, 4 } : new[] { 0, 5 }; }
        public byte[] HorizontalBinnings() { return new byte[] { 1, 2, 4 }; }
        public byte[] VerticalBinnings() { return LineScan ? new byte[] { 1 } : HorizontalBinnings(); }
        public byte[] ADCResolutions() { return new byte[] { 8, 10, 12 }; }
        public int[] ExposureModes() { return AreaScan ? new[] { 0, 1, 2 } : new int[0]; }
        public int[] PolarizedOutputs() { return AreaScan ? new[] { 0, 1, 2, 3 } : new int[0]; }
        public short[] TimeStampExponents() { return new short[] { -6, -5, -4, -3 }; }
        public byte[] FrameCombinerExternalFlushInputs() { return new byte[] { 0, 1, 2, 3 }; }

        /// <summary>Mode 0 is the full sensor, mode 1 bins it 2x2; a line-scan frame holds up to 4096 lines.</summary>
        public void ModeSize(byte mode, out ushort x, out ushort y)
        {
            Model m = Model;
            x = (ushort)(m.SensorX >> mode);
            y = m.LineScan ? (ushort)4096 : (ushort)(m.SensorY >> mode);
        }

        public ushort MaxImageSizeX { get { ModeSize(VideoMode, out ushort x, out _); return (ushort)(x / HorizontalBinning); } }
        public ushort MaxImageSizeY { get { ModeSize(VideoMode, out _, out ushort y); return (ushort)(y / VerticalBinning); } }
        public ushort UnitX { get { return 8; } }
        public ushort UnitY { get { return LineScan ? (ushort)1 : (ushort)2; } }

        partial void PowerOnVideo()
        {
            VideoMode = 0;
            ColorCoding = Color ? 9 : 0;
            HorizontalBinning = VerticalBinning = 1;
            Fit();
            if (LineScan) ImageSizeY = 1024;
            FrameRate = 30;
            LinePeriod = 100;
            ADCResolution = 8;
            BinningMode = ExposureMode = PolarizedOutput = 0;
            BinningCentered = PreserveRates = DisableOverlap = false;
            PacketSize = 16384;
            ShutterFloor = 0;
            FrameCombinerSize = 1;
            FrameCombinerTimeout = 10000;
            FrameCombinerExternalFlushEnabled = FrameCombinerInvertExternalFlushInput = false;
            FrameCombinerExternalFlushInput = 0;
            TimeStampExponent = -3;
            S.Clock.Restart();
            PatternGen.Available = true;
            PatternGen.Enabled = false;
            LineDelay.Available = LineScan;
            LineDelay.Enabled = false;
            LineDelay.Direction = 0;
            SubsamplingControl.Available = AreaScan;
            SubsamplingControl.Mode = 0;
        }

        /// <summary>After a mode or binning change the image is the whole new maximum.</summary>
        private void Fit()
        {
            ImageStartX = ImageStartY = 0;
            ImageSizeX = MaxImageSizeX;
            if (AreaScan) ImageSizeY = MaxImageSizeY;
        }

        private int Refuse(string what)
        {
            return Status.Fail(Status.VideoMode, "The camera refuses " + what + ".");
        }

        private int Set<T>(ref T field, T value, bool ok, string what)
        {
            if (!ok) return Refuse(what + " " + value);
            field = value;
            return Status.Ok;
        }

        private int Changed(int status)
        {
            if (status == Status.Ok) Native.Raise(FormatChanged);
            return status;
        }

        public int SetVideoMode(byte mode)
        {
            if (!VideoModes().Contains(mode)) return Refuse("video mode " + mode);
            VideoMode = mode;
            Fit();
            return Changed(Status.Ok);
        }

        public int SetColorCoding(int coding)
        {
            return Changed(Set(ref ColorCoding, coding, ColorCodings().Contains(coding), "colour coding"));
        }

        public int SetBinning(byte h, byte v)
        {
            if (!HorizontalBinnings().Contains(h) || !VerticalBinnings().Contains(v)) return Refuse("binning " + h + "x" + v);
            HorizontalBinning = h;
            VerticalBinning = v;
            Fit();
            return Changed(Status.Ok);
        }

        /// <summary>A size or start must be a whole number of unit steps and keep the image on the sensor.</summary>
        private bool Fits(int x, int y, int w, int h)
        {
            return w >= UnitX && h >= UnitY && x % UnitX == 0 && y % UnitY == 0 && w % UnitX == 0 && h % UnitY == 0
                && x + w <= MaxImageSizeX && y + h <= MaxImageSizeY;
        }

        public int SetImageSize(ushort w, ushort h)
        {
            if (!Fits(ImageStartX, ImageStartY, w, h)) return Refuse("image size " + w + "x" + h);
            ImageSizeX = w;
            ImageSizeY = h;
            return Changed(Status.Ok);
        }

        public int SetImageStart(ushort x, ushort y)
        {
            if (!Fits(x, y, ImageSizeX, ImageSizeY)) return Refuse("image start " + x + "," + y);
            ImageStartX = x;
            ImageStartY = y;
            return Changed(Status.Ok);
        }

        public int SetFrameRate(double v) { return Set(ref FrameRate, v, v >= MinFrameRate && v <= MaxFrameRate, "frame rate"); }
        public int SetLinePeriod(uint v) { return Set(ref LinePeriod, v, v >= MinLinePeriod && v <= MaxLinePeriod, "line period"); }
        public int SetPacketSize(uint v) { return Set(ref PacketSize, v, v >= MinPacketSize && v <= MaxPacketSize, "packet size"); }
        public int SetShutterFloor(uint v) { return Set(ref ShutterFloor, v, v <= MaxShutterFloor, "shutter floor"); }
        public int SetADCResolution(byte v) { return Set(ref ADCResolution, v, ADCResolutions().Contains(v), "ADC resolution"); }
        public int SetExposureMode(int v) { return Set(ref ExposureMode, v, ExposureModes().Contains(v), "exposure mode"); }
        public int SetPolarizedOutput(int v) { return Set(ref PolarizedOutput, v, PolarizedOutputs().Contains(v), "polarized output"); }
        public int SetTimeStampExponent(short v) { return Set(ref TimeStampExponent, v, TimeStampExponents().Contains(v), "time stamp exponent"); }
        public int SetFrameCombinerSize(ushort v) { return Set(ref FrameCombinerSize, v, v >= 1 && v <= MaxFrameCombinerSize, "frame combiner size"); }
        public int SetFrameCombinerTimeout(uint v) { return Set(ref FrameCombinerTimeout, v, v <= MaxFrameCombinerTimeout, "frame combiner timeout"); }
        public int SetFrameCombinerExternalFlushInput(byte v)
        {
            return Set(ref FrameCombinerExternalFlushInput, v, FrameCombinerExternalFlushInputs().Contains(v), "flush input");
        }

        /// <summary>Counts the flushes asked for.</summary>
        public void FrameCombinerFlush() { FrameCombinerFlushes++; }

        /// <summary>Time since power-on in units of 10^TimeStampExponent s, wrapping at 16 bits.</summary>
        public ushort TimeStamp()
        {
            return (ushort)(long)(S.Clock.Elapsed.TotalSeconds * Math.Pow(10, -TimeStampExponent));
        }
    }

    public unsafe partial struct ILineDelayControl { public bool Available, Enabled; public int Direction; }
    public unsafe partial struct ISubsamplingModeControl
    {
        public bool Available;
        public int Mode;
        public int[] Modes() { return Available ? new[] { 0, 1 } : new int[0]; }
    }
}
