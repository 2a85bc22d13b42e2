// Stand-in for the camera's other controls: user LUTs, user settings, calibration, sequencer, UART
// and profilometer. It stores what it is given; LUTs and flash slots stay on the Device.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;

namespace CDalraVex
{
    internal partial class Device
    {
        /// <summary>User LUTs by index (-1 the volatile one).</summary>
        public readonly Dictionary<long, uint[][]> Luts = new Dictionary<long, uint[][]>();
        /// <summary>Flash slots, by control name and slot index.</summary>
        public readonly Dictionary<string, XElement> Flash = new Dictionary<string, XElement>();
    }

    internal partial class Session
    {
        public ushort[] Dsnu;
        public double[] Prnu;
        public readonly Queue<byte> Rx = new Queue<byte>();
    }

    public unsafe partial struct LiraCamera
    {
        public const int MaxFlashIndex = 3;

        partial void PowerOnControls()
        {
            S.Rx.Clear();
            Calibration = new ICalibrationControl { Camera = Self };
            Calibration.Reset();
            Sequencer = new ISequencerControl { Camera = Self, LastPage = ISequencerControl.MaxPage, ResetSource = 1, IncrementSource = 1 };
            UART = new IUARTControl { Camera = Self, BaudRate = 9600 };
            Profilometer = new IProfilometerControl { Camera = Self, LeftLowerThreshold = 64, RightLowerThreshold = 64, UpperThreshold = 960, LowerThresholdSplitColumn = (ushort)(Model.SensorX / 2) };
        }

        internal int Persist(bool calibration, int op, int slot, string file)
        {
            Device d = S.Device;
            string name = calibration ? "Calibration" : "UserConfig", key = name + slot;
            if (d == null) return Status.Fail(Status.Error, "No camera is open.");
            if (slot > MaxFlashIndex) return Status.Fail(Status.Error, "Flash slot " + slot + " is out of range.");
            try
            {
                XElement x;
                switch (op)
                {
                    case 0: Settings(calibration).Save(file); return Status.Ok;
                    case 1: x = XElement.Load(file); break;
                    case 2: d.Flash[key] = Settings(calibration); return Status.Ok;
                    case 4: d.Flash.Remove(key); return Status.Ok;
                    default:
                        if (!d.Flash.TryGetValue(key, out x)) return Status.Fail(Status.Error, "Flash slot " + slot + " holds no " + name + ".");
                        break;
                }
                if (x.Name != name) return Status.Fail(Status.Error, file + " holds no " + name + ".");
                Apply(calibration, x);
                return Status.Ok;
            }
            catch (Exception e)
            {
                return Status.Fail(Status.Error, e.Message);
            }
        }

        private XElement Settings(bool calibration)
        {
            if (calibration)
                return new XElement("Calibration", new XElement("DSNU", string.Join(" ", S.Dsnu)),
                    new XElement("PRNU", string.Join(" ", S.Prnu.Select(v => XmlConvert.ToString(v)))),
                    new XElement("BlackLevelOffset", Calibration.BlackLevelOffset), new XElement("AutoBlackLevelOffset", Calibration.AutoBlackLevelOffset),
                    new XElement("DefectPixelCorrection", Calibration.DefectPixelCorrectionEnabled));
            uint[] f = new uint[27];
            for (int i = 0; i < 27; i++) f[i] = FeatureValue[i];
            double[] v = { VideoMode, ColorCoding, ImageSizeX, ImageSizeY, ImageStartX, ImageStartY, HorizontalBinning, VerticalBinning, FrameRate, LinePeriod };
            return new XElement("UserConfig", Names.Select((n, i) => new XElement(n, v[i])), new XElement("FeatureValue", string.Join(" ", f)));
        }

        private static readonly string[] Names = { "VideoMode", "ColorCoding", "ImageSizeX", "ImageSizeY", "ImageStartX", "ImageStartY",
            "HorizontalBinning", "VerticalBinning", "FrameRate", "LinePeriod" };

        private void Apply(bool calibration, XElement x)
        {
            if (calibration)
            {
                Calibration.AutoBlackLevelOffset = (bool)x.Element("AutoBlackLevelOffset");
                Calibration.DefectPixelCorrectionEnabled = (bool)x.Element("DefectPixelCorrection");
                if (Calibration.SetDSNU(x.Element("DSNU").Value.Split(' ').Select(ushort.Parse).ToArray())
                    + Calibration.SetPRNU(x.Element("PRNU").Value.Split(' ').Select(XmlConvert.ToDouble).ToArray())
                    + Calibration.SetBlackLevelOffset((uint)x.Element("BlackLevelOffset")) != 0)
                    throw new InvalidDataException(Status.Message);
                return;
            }
            uint[] f = x.Element("FeatureValue").Value.Split(' ').Select(uint.Parse).ToArray();
            double[] v = Names.Select(n => (double)x.Element(n)).ToArray();
            for (int i = 0; i < 27; i++) FeatureValue[i] = f[i];
            VideoMode = (byte)v[0]; ColorCoding = (int)v[1];
            ImageSizeX = (ushort)v[2]; ImageSizeY = (ushort)v[3]; ImageStartX = (ushort)v[4]; ImageStartY = (ushort)v[5];
            HorizontalBinning = (byte)v[6]; VerticalBinning = (byte)v[7]; FrameRate = v[8]; LinePeriod = (uint)v[9];
            Native.Raise(FormatChanged);
        }
    }

    public unsafe partial struct IUserLutControl
    {
        public const uint NumberOfLuts = 8, LutLength = 4096, LutWidth = 12;

        public uint NumberOfChannels => Camera->Model?.Color == true ? 3u : 1u;

        public bool LutWritable(long index) => Camera->IsOpen() && index >= 0 && index < NumberOfLuts;

        /// <summary>Stores LUT index (-1: the volatile LUT).</summary>
        public int Write(long index, uint[] r, uint[] g, uint[] b)
        {
            Device d = Camera->S.Device;
            if (d == null || index < -1 || index >= NumberOfLuts) return Status.Fail(Status.Error, "LUT " + index + " cannot be written.");
            uint[][] lut = { r, g, b };
            if (lut.Any(a => a == null || a.Length != LutLength || a.Any(v => v >= 1u << (int)LutWidth)))
                return Status.Fail(Status.Error, "A LUT takes " + LutLength + " values of " + LutWidth + " bits.");
            d.Luts[index] = lut.Select(a => (uint[])a.Clone()).ToArray();
            return Status.Ok;
        }

        /// <summary>Reads a text file of numbers, one value or three (RGB) a line.</summary>
        public int Write(long index, string file)
        {
            string[][] rows;
            try { rows = File.ReadAllLines(file).Where(l => l.Trim() != "").Select(l => l.Split(new[] { ' ', '\t', ',', ';' }, StringSplitOptions.RemoveEmptyEntries)).ToArray(); }
            catch (Exception e) { return Status.Fail(Status.Error, e.Message); }
            uint[][] c = { new uint[rows.Length], new uint[rows.Length], new uint[rows.Length] };
            for (int i = 0; i < rows.Length; i++)
                for (int k = 0; k < 3; k++)
                    if ((rows[i].Length != 1 && rows[i].Length != 3) || !uint.TryParse(rows[i][rows[i].Length == 1 ? 0 : k], out c[k][i]))
                        return Status.Fail(Status.Error, file + " line " + (i + 1) + ": not one number or three.");
            return Write(index, c[0], c[1], c[2]);
        }
    }

    public unsafe partial struct IUserConfig
    {
        /// <summary>op 0 SaveXml, 1 LoadXml, 2 Save, 3 Load, 4 Erase.</summary>
        public int Persist(int op, int slot, string file) => Camera->Persist(false, op, slot, file);
    }

    public unsafe partial struct ICalibrationControl
    {
        public const double MinPRNU = 0.5, MaxPRNU = 2;
        public const uint MinBlackLevelOffset = 0, MaxBlackLevelOffset = 255;
        public uint BlackLevelOffset;
        public bool AutoBlackLevelOffset, DefectPixelCorrectionEnabled;

        public int SetBlackLevelOffset(uint v)
        {
            if (v > MaxBlackLevelOffset) return Status.Fail(Status.Error, "Offset " + v + " is out of range.");
            BlackLevelOffset = v;
            return Status.Ok;
        }

        /// <summary>One coefficient for each sensor column.</summary>
        public int SetDSNU(ushort[] c)
        {
            if (c == null || c.Length != Camera->S.Dsnu.Length) return Status.Fail(Status.Error, "DSNU takes one coefficient a column.");
            Camera->S.Dsnu = (ushort[])c.Clone();
            return Status.Ok;
        }

        public int SetPRNU(double[] c)
        {
            if (c == null || c.Length != Camera->S.Prnu.Length || c.Any(v => v < MinPRNU || v > MaxPRNU))
                return Status.Fail(Status.Error, "PRNU takes one coefficient a column, in range.");
            Camera->S.Prnu = (double[])c.Clone();
            return Status.Ok;
        }

        public ushort[] GetDSNU() => (ushort[])Camera->S.Dsnu.Clone();
        public double[] GetPRNU() => (double[])Camera->S.Prnu.Clone();

        /// <summary>Calibrates: each column's dark signal is the level seen now, its response flat.</summary>
        public void Init()
        {
            Reset();
            Camera->S.Dsnu = Enumerable.Repeat((ushort)Camera->Level(1), Camera->S.Dsnu.Length).ToArray();
        }

        /// <summary>No correction: DSNU 0, PRNU 1.</summary>
        public void Reset()
        {
            Session s = Camera->S;
            s.Dsnu = new ushort[Camera->Model.SensorX];
            s.Prnu = Enumerable.Repeat(1.0, s.Dsnu.Length).ToArray();
        }

        public int Persist(int op, int slot, string file) => Camera->Persist(true, op, slot, file);
    }

    public unsafe partial struct ISequencerControl
    {
        public const int MaxPage = 15;
        /// <summary>External, Software, FrameStart; inputs are the PIO pins.</summary>
        public static readonly int[] Sources = { 0, 1, 2 };
        public bool Enabled, Loop, DetectResetExternalInputEdge, InvertResetExternalInput, DetectIncrementExternalInputEdge, InvertIncrementExternalInput;
        public int FirstPage, LastPage, ResetSource, IncrementSource;
        public uint ResetExternalInput, IncrementExternalInput;

        /// <summary>Sets Page (which 0), FirstPage (1) or LastPage (2).</summary>
        public int SetPage(int which, int v)
        {
            if (v < 0 || v > MaxPage) return Status.Fail(Status.Error, "Page " + v + " is out of range.");
            if (which == 0) Page = v; else if (which == 1) FirstPage = v; else LastPage = v;
            return Status.Ok;
        }

        public void SoftwareIncrement() => Page = Page < LastPage ? Page + 1 : Loop ? FirstPage : Page;
        public void SoftwareReset() => Page = FirstPage;
    }

    public unsafe partial struct IUARTControl
    {
        public const uint RxFIFOSize = 1024, TxFIFOSize = 1024, MinBaudRate = 300, MaxBaudRate = 115200;
        public static readonly uint[] InputPorts = { 0, 1 };
        public uint BaudRate, InputPort;
        public bool Overrun;
        /// <summary>When the last byte sent has gone out, in Stopwatch ticks: each byte takes 10 bits at BaudRate.</summary>
        public long TxEnd;

        public uint RxFIFOLevel => (uint)Camera->S.Rx.Count;
        public bool TxFIFOEmpty => Stopwatch.GetTimestamp() >= TxEnd;

        public int SetBaudRate(uint v)
        {
            if (v < MinBaudRate || v > MaxBaudRate) return Status.Fail(Status.Error, "Baud rate " + v + " is out of range.");
            BaudRate = v;
            return Status.Ok;
        }

        /// <summary>Loops back into the receive FIFO; past its size, Overrun.</summary>
        public void Send(byte[] data)
        {
            Queue<byte> rx = Camera->S.Rx;
            if (BaudRate > 0) TxEnd = Math.Max(TxEnd, Stopwatch.GetTimestamp()) + data.Length * 10L * Stopwatch.Frequency / BaudRate;
            foreach (byte b in data)
                if (rx.Count < RxFIFOSize) rx.Enqueue(b); else Overrun = true;
        }

        public byte[] Read(uint length)
        {
            Queue<byte> rx = Camera->S.Rx;
            return Enumerable.Range(0, (int)Math.Min(length, rx.Count)).Select(i => rx.Dequeue()).ToArray();
        }

        public void Reset()
        {
            Camera->S.Rx.Clear();
            Overrun = false;
            TxEnd = 0;
        }
    }

    public unsafe partial struct IProfilometerControl
    {
        public const ushort MinThreshold = 0, MaxThreshold = 1023;
        /// <summary>Sub-pixel bits of the profile.</summary>
        public static readonly byte[] Precisions = { 0, 1, 2, 3, 4 };
        public ushort UpperThreshold, LeftLowerThreshold, RightLowerThreshold, LowerThresholdSplitColumn;
        public byte Precision;

        public int SetThresholds(ushort leftLower, ushort rightLower, ushort upper)
        {
            if (Math.Max(leftLower, Math.Max(rightLower, upper)) > MaxThreshold)
                return Status.Fail(Status.Error, "A threshold is out of range.");
            LeftLowerThreshold = leftLower;
            RightLowerThreshold = rightLower;
            UpperThreshold = upper;
            return Status.Ok;
        }

        public int SetPrecision(byte v)
        {
            if (Array.IndexOf(Precisions, v) < 0) return Status.Fail(Status.Error, "Precision " + v + " is out of range.");
            Precision = v;
            return Status.Ok;
        }
    }
}
