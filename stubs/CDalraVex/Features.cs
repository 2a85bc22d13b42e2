// Stand-in for the camera's features: each feature's value, float value, auto and on state, checked
// against the camera model's table of presence, capabilities, range and unit.
using System;
using System.Linq;

namespace CDalraVex
{
    /// <summary>Feature capability bits, as Has() takes them.</summary>
    public static class Cap
    {
        public const int Read = 1, Write = 2, Auto = 4, OnOff = 8, OnePush = 16, Float = 32, Acq = 64;
    }

    internal partial class Session
    {
        public float[,] Ccm = LiraCamera.Identity();
        public float[] CcOffset = new float[3];
    }

    public unsafe partial struct LiraCamera
    {
        public fixed float FeatureFloat[27];
        public fixed bool FeatureAuto[27], FeatureOn[27];
        public ushort LightMeterROIStartX, LightMeterROIStartY, LightMeterROISizeX, LightMeterROISizeY;
        public bool ColorCorrectionEnabled;
        public const float ColorCorrectionMin = -8, ColorCorrectionMax = 8;

        const int R = Cap.Read, W = Cap.Write, Au = Cap.Auto, OO = Cap.OnOff, OP = Cap.OnePush, Fl = Cap.Float, Aq = Cap.Acq;
        // Presence: Co colour cameras only, Ar area cameras only, Li line-scan cameras only.
        const int Co = 128, Ar = 256, Li = 512;

        // The camera model, per feature in the wrapper's Feature order: capabilities, min, max, unit, power-on value.
        static readonly double[,] T =
        {
            { R|W|Aq, 0, 255, 1, 16 },                  // Brightness
            { R|W|OO|Aq, 0, 255, 0, 128 },              // Contrast
            { R|W|OO|Aq, 0, 7, 0, 0 },                  // Sharpness
            { R|W|Au|OP|Aq|Co, 0, 0x0FA00FA0, 7, 0 },   // WhiteBalance: blue (UB) << 16 | red (VR)
            { R|W|Aq|Co, 0, 359, 6, 0 },                // Hue
            { R|W|Aq|Co, 0, 255, 0, 128 },              // Saturation
            { R|W|OO, 40, 250, 8, 100 },                // Gamma
            { R|W|Au|Aq, 1, 100000, 2, 1000 },          // Shutter
            { R|W|Au|Aq, 0, 480, 4, 0 },                // Gain
            { R|W|Aq|Ar, 1, 100000, 2, 10000 },         // AutoExposureLimit
            { R|W|Aq|Ar, 0, 255, 1, 128 },              // AutoExposureRef
            { R, 0, 255, 1, 0 },                        // Luma
            { R|W, 0, 15, 0, 0 },                       // LutIndex
            { R|W|Aq, 0, 4000, 7, 1000 },               // DigitalGain
            { R|W|Ar, 0, 3, 0, 0 },                     // CDSGain
            { R|Fl, 0, 100, 5, 0 },                     // Temperature
            { R|Fl, 10, 1e6, 3, 0 },                    // HighResShutter
            { R|Fl, 10, 10, 3, 0 },                     // ShutterResolution
            { R|Fl|Ar, 0, 1e7, 3, 0 },                  // HighResFramePeriod
            { R|Fl|Li, 0, 1e7, 3, 0 },                  // HighResLinePeriod
            { R|W|Ar, 0, 1, 0, 0 },                     // MaxFullWellCapacity
            { R|W|OO|Aq, 0, 255, 1, 32 },               // EdgeDetectionThreshold
            { R|W|OP|Aq|Co, 0, 4000, 7, 1000 },         // WhiteBalanceRed
            { R|W|OP|Aq|Co, 0, 4000, 7, 1000 },         // WhiteBalanceGreen
            { R|W|OP|Aq|Co, 0, 4000, 7, 1000 },         // WhiteBalanceBlue
            { R|W|Fl, 0, 45, 6, 0 },                    // VirtualAngle
            { R|W|Ar, 0, uint.MaxValue, 1, 0xFFFF0000 } // PolarizedSaturationThresholds: max << 16 | min
        };
        static readonly string[] UnitName = { "", "DN", "s", "s", "dB", "°C", "°", "", "" };
        static readonly string[] UnitText = { "1", "1 DN", "10 us", "1 us", "0.1 dB", "1 °C", "1 °", "0.001", "0.01" };
        static readonly int[] UnitExp = { 0, 0, -6, -6, -1, 0, 0, -3, -2 };
        static readonly float[] UnitMul = { 1, 1, 10, 1, 1, 1, 1, 1, 1 };

        internal static float[,] Identity() { return new float[,] { { 1, 0, 0 }, { 0, 1, 0 }, { 0, 0, 1 } }; }

        partial void PowerOnFeatures()
        {
            for (int f = 0; f < 27; f++)
            {
                FeatureValue[f] = (uint)T[f, 4];
                FeatureFloat[f] = (float)T[f, 4];
                FeatureAuto[f] = FeatureOn[f] = false;
            }
            Model m = Model;
            LightMeterROIStartX = LightMeterROIStartY = 0;
            LightMeterROISizeX = m.SensorX;
            LightMeterROISizeY = m.SensorY;
            ColorCorrectionEnabled = false;
            S.Ccm = Identity();
            S.CcOffset = new float[3];
        }

        public bool Present(int f)
        {
            Model m = Model;
            int c = (int)T[f, 0];
            return m != null && (m.Color || (c & Co) == 0) && (!m.LineScan || (c & Ar) == 0) && (m.LineScan || (c & Li) == 0);
        }

        int Caps(int f) { return Present(f) ? (int)T[f, 0] : 0; }

        public bool Has(int f, int cap) { return (Caps(f) & cap) != 0; }

        int Need(int f, int caps)
        {
            return (Caps(f) & caps) == caps ? Status.Ok : Status.Fail(Status.Error, "Feature " + f + " is not present or cannot do that on this camera.");
        }

        public double FeatureMin(int f) { return T[f, 1]; }
        public double FeatureMax(int f) { return T[f, 2]; }

        public string GetFeatureUnit(int f, out int exponent, out float multiplier, out string text)
        {
            int u = (int)T[f, 3];
            exponent = UnitExp[u];
            multiplier = UnitMul[u];
            text = UnitText[u];
            return UnitName[u];
        }

        public uint GetFeatureValue(int f)
        {
            if (f == 3) return FeatureValue[24] << 16 | FeatureValue[22];
            if (f == 11)
            {
                double[] m = Means();
                return m == null ? 0 : (uint)Math.Round((m[0] + m[1] + m[2]) / 3);
            }
            return FeatureValue[f];
        }

        public float GetFeatureValueFloat(int f)
        {
            Device d = S.Device;
            switch (f)
            {
                case 15: return d == null ? 0 : 40 + 20 * d.OverTemperature;
                case 16: return FeatureValue[7] * 10f;
                case 17: return 10;
                case 18: return FrameRate > 0 ? (float)(1e6 / FrameRate) : 0;
                case 19: return LinePeriod;
            }
            return ((int)T[f, 0] & Fl) != 0 ? FeatureFloat[f] : GetFeatureValue(f);
        }

        int Set(int f, double v, int caps)
        {
            int s = Need(f, caps);
            if (s != Status.Ok) return s;
            if (v < T[f, 1] || v > T[f, 2]) return Status.Fail(Status.Error, "Value " + v + " is out of range for feature " + f + ".");
            FeatureValue[f] = (uint)Math.Round(v);
            FeatureFloat[f] = (float)v;
            return Status.Ok;
        }

        public int SetFeatureValue(int f, uint v)
        {
            if (f != 3) return Set(f, v, W);
            int s = Set(24, v >> 16, W);
            return s != Status.Ok ? s : Set(22, v & 0xFFFF, W);
        }

        public int SetFeatureValueFloat(int f, float v) { return Set(f, v, W | Fl); }

        public bool GetFeatureAuto(int f) { return FeatureAuto[f]; }

        public int SetFeatureAuto(int f, bool on)
        {
            int s = Need(f, Au);
            if (s == Status.Ok) FeatureAuto[f] = on;
            return s;
        }

        public bool GetFeatureOn(int f) { return Present(f) && (!Has(f, OO) || FeatureOn[f]); }

        public int SetFeatureOn(int f, bool on)
        {
            int s = Need(f, OO);
            if (s == Status.Ok) FeatureOn[f] = on;
            return s;
        }

        /// <summary>Mean red, green and blue of the last image (all three the grey mean for Mono8), or null.</summary>
        double[] Means()
        {
            Session s = S;
            lock (s)
            {
                byte[] d = s.LastImage;
                if (d == null) return null;
                int n = Bpp(s.LastCoding);
                double[] m = new double[4];
                for (int i = 0; i < d.Length; i++) m[i % n] += d[i];
                for (int c = 0; c < n; c++) m[c] /= d.Length / n;
                if (n == 1) m[1] = m[2] = m[0];
                else if (s.LastCoding != 4) { double b = m[0]; m[0] = m[2]; m[2] = b; }
                return m;
            }
        }

        /// <summary>One-push white balance: red and blue gains scaled so that their channel means match green.</summary>
        public bool OnePush(int f)
        {
            double[] m = Means();
            if (!Has(f, OP) || m == null) return false;
            FeatureValue[22] = (uint)Math.Min(T[22, 2], Math.Round(FeatureValue[22] * m[1] / m[0]));
            FeatureValue[24] = (uint)Math.Min(T[24, 2], Math.Round(FeatureValue[24] * m[1] / m[2]));
            return true;
        }

        public bool LightMeterROIAvailable() { return AreaScan; }

        public int SetLightMeterROI(ushort x, ushort y, ushort w, ushort h)
        {
            Model m = Model;
            if (!LightMeterROIAvailable() || w == 0 || h == 0 || x + w > m.SensorX || y + h > m.SensorY)
                return Status.Fail(Status.Error, "The light meter ROI is not available or does not fit the sensor.");
            LightMeterROIStartX = x;
            LightMeterROIStartY = y;
            LightMeterROISizeX = w;
            LightMeterROISizeY = h;
            return Status.Ok;
        }

        public bool ColorCorrectionAvailable() { Model m = Model; return m != null && m.Color; }

        int NoColorCorrection() { return Status.Fail(Status.Error, "Colour correction is not available or the values do not fit."); }

        public int SetColorCorrectionEnabled(bool on)
        {
            if (!ColorCorrectionAvailable()) return NoColorCorrection();
            ColorCorrectionEnabled = on;
            return Status.Ok;
        }

        public int SetColorCorrectionMatrix(float[,] matrix)
        {
            if (!ColorCorrectionAvailable() || matrix.GetLength(0) != 3 || matrix.GetLength(1) != 3
                || matrix.Cast<float>().Any(v => v < ColorCorrectionMin || v > ColorCorrectionMax)) return NoColorCorrection();
            S.Ccm = (float[,])matrix.Clone();
            return Status.Ok;
        }

        public float[,] GetColorCorrectionMatrix() { return (float[,])S.Ccm.Clone(); }

        public int SetColorCorrectionOffset(float[] offset)
        {
            if (!ColorCorrectionAvailable() || offset.Length != 3) return NoColorCorrection();
            S.CcOffset = (float[])offset.Clone();
            return Status.Ok;
        }

        public float[] GetColorCorrectionOffset() { return (float[])S.CcOffset.Clone(); }
    }
}
