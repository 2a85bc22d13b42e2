/*
 * Maps the video settings interface onto the native camera device: image geometry, binning, colour
 * coding, frame and line timing, packet size, frame combiner, shutter floor, time stamps, exposure
 * and polarized output. Most setters pass the device's returned status to EltadorException.Check,
 * while several boolean setters assign the device property directly and get no status. Many
 * Available properties only report whether the device is open, but frame-rate, exposure-mode and
 * polarized-output availability follow AreaScan, and line-period availability follows LineScan.
 * Limits come either from the open device or from static values on the native CDalraVex.LiraCamera
 * type. The GetAvailable methods convert the device's lists into the interface's types.
 */
namespace DalraVex
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using DalraVex.Interfaces;

    public partial class LiraCamera
    {
        #region Interface IVideoController Members

        unsafe public virtual byte ADCResolution
        {
            get { return m_pDevice->ADCResolution; }
            set { EltadorException.Check(m_pDevice->SetADCResolution(value)); }
        }

        unsafe public virtual bool ADCResolutionAvailable
        {
            get { return m_pDevice->IsOpen(); }
        }

        /// <summary>
        /// Takes the last element of the device's list, and MinADCResolution takes the first, so
        /// both treat the list as ascending. For a list {8, 10, 12} this gives 12 and 8. With an
        /// empty list, both index out of range and throw IndexOutOfRangeException.
        /// </summary>
        unsafe public virtual byte MaxADCResolution
        {
            get { byte[] r = GetAvailableADCResolutions(); return r[r.Length - 1]; }
        }

        unsafe public virtual byte MinADCResolution
        {
            get { return GetAvailableADCResolutions()[0]; }
        }

        unsafe public virtual bool BinningAvailable
        {
            get { return m_pDevice->IsOpen(); }
        }

        unsafe public virtual bool BinningModeAvailable
        {
            get { return m_pDevice->IsOpen(); }
        }

        /// <summary>
        /// The device keeps the mode as an int. The enum cast in either direction does not check
        /// that the value is a defined BinningMode member.
        /// </summary>
        unsafe public virtual BinningMode BinningMode
        {
            get { return (BinningMode)m_pDevice->BinningMode; }
            set { m_pDevice->BinningMode = (int)value; }
        }

        /// <summary>
        /// True only when both factors match. For example, 2×2 binning gives true and 2×1 gives
        /// false.
        /// </summary>
        unsafe public virtual bool IsometricBinning
        {
            get { return m_pDevice->HorizontalBinning == m_pDevice->VerticalBinning; }
        }

        /// <summary>
        /// The device value is narrowed to a byte before it is wrapped, and the setter sends the
        /// byte form back.
        /// </summary>
        unsafe public virtual ColorCoding ColorCoding
        {
            get { return new ColorCoding((byte)m_pDevice->ColorCoding); }
            set { EltadorException.Check(m_pDevice->SetColorCoding((byte)value)); }
        }

        /// <summary>
        /// The double-to-decimal cast throws OverflowException when the device reports NaN,
        /// infinity or a value outside decimal's range.
        /// </summary>
        unsafe public virtual decimal FrameRate
        {
            get { return (decimal)m_pDevice->FrameRate; }
            set { EltadorException.Check(m_pDevice->SetFrameRate((double)value)); }
        }

        /// <summary>
        /// The unit descriptions returned by the UnitInfo properties are fixed values that do not
        /// depend on the device or its state.
        /// </summary>
        unsafe public virtual UnitInfo FrameRateUnitInfo
        {
            get { return new UnitInfo(10, 0, 1, 1, "Hz", "1 Hz"); }
        }

        unsafe public virtual bool FrameRateAvailable
        {
            get { return m_pDevice->AreaScan; }
        }

        /// <summary>
        /// SetBinning always takes both factors, so the setter re-sends the current vertical factor
        /// unchanged. VerticalBinning mirrors this. The same pattern keeps the other axis when
        /// setting ImageSizeX/Y and ImageStartX/Y.
        /// </summary>
        unsafe public virtual byte HorizontalBinning
        {
            get { return m_pDevice->HorizontalBinning; }
            set { EltadorException.Check(m_pDevice->SetBinning(value, m_pDevice->VerticalBinning)); }
        }

        /// <summary>
        /// Expresses the size in units of UnitX × UnitY rather than pixels. For example, with
        /// ImageSizeX 1280 and UnitX 16, Width is 80. Integer division drops any remainder, so 1290
        /// pixels also reads as 80. The setter multiplies back, so a width of 80 sends 1280. The
        /// int product is cast to ushort, which wraps above 65535 unless arithmetic is checked:
        /// 5000 × 16 = 80000 becomes 14464.
        /// </summary>
        unsafe public virtual ImageSize ImageSize
        {
            get { return new ImageSize((ushort)(ImageSizeX / UnitImageSizeX), (ushort)(ImageSizeY / UnitImageSizeY)); }
            set { EltadorException.Check(m_pDevice->SetImageSize((ushort)(value.Width * UnitImageSizeX), (ushort)(value.Height * UnitImageSizeY))); }
        }

        unsafe public virtual ushort ImageSizeX
        {
            get { return m_pDevice->ImageSizeX; }
            set { EltadorException.Check(m_pDevice->SetImageSize(value, m_pDevice->ImageSizeY)); }
        }

        unsafe public virtual ushort ImageSizeY
        {
            get { return m_pDevice->ImageSizeY; }
            set { EltadorException.Check(m_pDevice->SetImageSize(m_pDevice->ImageSizeX, value)); }
        }

        unsafe public virtual ushort ImageStartX
        {
            get { return m_pDevice->ImageStartX; }
            set { EltadorException.Check(m_pDevice->SetImageStart(value, m_pDevice->ImageStartY)); }
        }

        unsafe public virtual ushort ImageStartY
        {
            get { return m_pDevice->ImageStartY; }
            set { EltadorException.Check(m_pDevice->SetImageStart(m_pDevice->ImageStartX, value)); }
        }

        unsafe public virtual uint LinePeriod
        {
            get { return m_pDevice->LinePeriod; }
            set { EltadorException.Check(m_pDevice->SetLinePeriod(value)); }
        }

        unsafe public virtual bool LinePeriodAvailable
        {
            get { return m_pDevice->LineScan; }
        }

        unsafe public virtual UnitInfo LinePeriodUnitInfo
        {
            get { return new UnitInfo(10, -6, 1, 1, "s", "1 us"); }
        }

        /// <summary>
        /// The frame-rate, line-period, packet-size, frame-combiner and shutter-floor limits are
        /// static values of the native type. They do not change with the open device, image size or
        /// mode, unlike MaxImageSizeX/Y, which come from the device.
        /// </summary>
        unsafe public virtual decimal MaxFrameRate
        {
            get { return (decimal)CDalraVex.LiraCamera.MaxFrameRate; }
        }

        unsafe public virtual ushort MaxImageSizeX
        {
            get { return m_pDevice->MaxImageSizeX; }
        }

        unsafe public virtual ushort MaxImageSizeY
        {
            get { return m_pDevice->MaxImageSizeY; }
        }

        unsafe public virtual uint MaxLinePeriod
        {
            get { return CDalraVex.LiraCamera.MaxLinePeriod; }
        }

        unsafe public virtual uint MaxPacketSize
        {
            get { return CDalraVex.LiraCamera.MaxPacketSize; }
        }

        unsafe public virtual decimal MinFrameRate
        {
            get { return (decimal)CDalraVex.LiraCamera.MinFrameRate; }
        }

        /// <summary>
        /// The minimum image size is one unit, the same value that UnitImageSizeX reports.
        /// </summary>
        unsafe public virtual ushort MinImageSizeX
        {
            get { return m_pDevice->UnitX; }
        }

        unsafe public virtual ushort MinImageSizeY
        {
            get { return m_pDevice->UnitY; }
        }

        unsafe public virtual uint MinLinePeriod
        {
            get { return CDalraVex.LiraCamera.MinLinePeriod; }
        }

        unsafe public virtual uint MinPacketSize
        {
            get { return CDalraVex.LiraCamera.MinPacketSize; }
        }

        /// <summary>
        /// Inverts the device's Color flag, so a colour sensor reports false here.
        /// </summary>
        unsafe public virtual bool Monochromatic
        {
            get { return !m_pDevice->Color; }
        }

        unsafe public virtual uint PacketSize
        {
            get { return m_pDevice->PacketSize; }
            set { EltadorException.Check(m_pDevice->SetPacketSize(value)); }
        }

        unsafe public virtual UnitInfo PacketSizeUnitInfo
        {
            get { return new UnitInfo(2, 0, 1, 1, "B", "1 B"); }
        }

        unsafe public virtual bool PacketSizeAvailable
        {
            get { return m_pDevice->IsOpen(); }
        }

        unsafe public virtual bool PreserveRatesAvailable
        {
            get { return m_pDevice->IsOpen(); }
        }

        unsafe public virtual bool PreserveRates
        {
            get { return m_pDevice->PreserveRates; }
            set { m_pDevice->PreserveRates = value; }
        }

        unsafe public virtual IPatternGenControl PatternGen
        {
            get { return m_PatternGen; }
        }

        unsafe public virtual ILineDelayControl LineDelay
        {
            get { return m_LineDelay; }
        }

        unsafe public virtual ISubsamplingModeControl SubsamplingControl
        {
            get { return m_SubsamplingControl; }
        }

        /// <summary>
        /// The size and start granularities all come from the same UnitX/UnitY, so image size and
        /// image start snap to one shared step on each axis.
        /// </summary>
        unsafe public virtual ushort UnitImageSizeX
        {
            get { return m_pDevice->UnitX; }
        }

        unsafe public virtual ushort UnitImageSizeY
        {
            get { return m_pDevice->UnitY; }
        }

        unsafe public virtual ushort UnitImageStartX
        {
            get { return m_pDevice->UnitX; }
        }

        unsafe public virtual ushort UnitImageStartY
        {
            get { return m_pDevice->UnitY; }
        }

        unsafe public virtual byte VerticalBinning
        {
            get { return m_pDevice->VerticalBinning; }
            set { EltadorException.Check(m_pDevice->SetBinning(m_pDevice->HorizontalBinning, value)); }
        }

        unsafe public virtual byte VideoMode
        {
            get { return m_pDevice->VideoMode; }
            set { EltadorException.Check(m_pDevice->SetVideoMode(value)); }
        }

        unsafe public virtual bool FrameCombinerAvailable
        {
            get { return m_pDevice->IsOpen(); }
        }

        unsafe public virtual ushort MaxFrameCombinerSize
        {
            get { return CDalraVex.LiraCamera.MaxFrameCombinerSize; }
        }

        unsafe public virtual ushort FrameCombinerSize
        {
            get { return m_pDevice->FrameCombinerSize; }
            set { EltadorException.Check(m_pDevice->SetFrameCombinerSize(value)); }
        }

        unsafe public virtual uint MaxFrameCombinerTimeout
        {
            get { return CDalraVex.LiraCamera.MaxFrameCombinerTimeout; }
        }

        unsafe public virtual uint FrameCombinerTimeout
        {
            get { return m_pDevice->FrameCombinerTimeout; }
            set { EltadorException.Check(m_pDevice->SetFrameCombinerTimeout(value)); }
        }

        /// <summary>
        /// This is the only description here labelled "10 us"; line period and shutter floor are
        /// labelled "1 us".
        /// </summary>
        unsafe public virtual UnitInfo FrameCombinerTimeoutUnitInfo
        {
            get { return new UnitInfo(10, -6, 10, 10, "s", "10 us"); }
        }

        unsafe public virtual bool FrameCombinerExternalFlushAvailable
        {
            get { return m_pDevice->IsOpen(); }
        }

        unsafe public virtual bool FrameCombinerExternalFlushEnabled
        {
            get { return m_pDevice->FrameCombinerExternalFlushEnabled; }
            set { m_pDevice->FrameCombinerExternalFlushEnabled = value; }
        }

        unsafe public virtual byte FrameCombinerExternalFlushInput
        {
            get { return m_pDevice->FrameCombinerExternalFlushInput; }
            set { EltadorException.Check(m_pDevice->SetFrameCombinerExternalFlushInput(value)); }
        }

        unsafe public virtual bool FrameCombinerInvertExternalFlushInput
        {
            get { return m_pDevice->FrameCombinerInvertExternalFlushInput; }
            set { m_pDevice->FrameCombinerInvertExternalFlushInput = value; }
        }

        unsafe public virtual bool DisableOverlapAvailable
        {
            get { return m_pDevice->IsOpen(); }
        }

        unsafe public virtual bool DisableOverlap
        {
            get { return m_pDevice->DisableOverlap; }
            set { m_pDevice->DisableOverlap = value; }
        }

        unsafe public virtual bool ShutterFloorAvailable
        {
            get { return m_pDevice->IsOpen(); }
        }

        unsafe public virtual uint MaxShutterFloor
        {
            get { return CDalraVex.LiraCamera.MaxShutterFloor; }
        }

        unsafe public virtual uint MinShutterFloor
        {
            get { return CDalraVex.LiraCamera.MinShutterFloor; }
        }

        unsafe public virtual uint ShutterFloor
        {
            get { return m_pDevice->ShutterFloor; }
            set { EltadorException.Check(m_pDevice->SetShutterFloor(value)); }
        }

        unsafe public virtual UnitInfo ShutterFloorUnitInfo
        {
            get { return new UnitInfo(10, -6, 1, 1, "s", "1 us"); }
        }

        unsafe public virtual short TimeStampExponent
        {
            get { return m_pDevice->TimeStampExponent; }
            set { EltadorException.Check(m_pDevice->SetTimeStampExponent(value)); }
        }

        unsafe public virtual bool TimeStampReadable
        {
            get { return m_pDevice->IsOpen(); }
        }

        /// <summary>
        /// Calls the device on each read, so two reads can differ. TimeStampExponent is set
        /// separately and is not applied here.
        /// </summary>
        unsafe public virtual ushort TimeStamp
        {
            get { return m_pDevice->TimeStamp(); }
        }

        /// <summary>
        /// Exposure mode and polarized output are offered only on area-scan devices. Their setters
        /// are not gated by these flags and rely on the device's status.
        /// </summary>
        unsafe public virtual bool ExposureModeAvailable
        {
            get { return m_pDevice->AreaScan; }
        }

        unsafe public virtual ExposureMode ExposureMode
        {
            get { return (ExposureMode)m_pDevice->ExposureMode; }
            set { EltadorException.Check(m_pDevice->SetExposureMode((int)value)); }
        }

        unsafe public virtual bool PolarizedOutputAvailable
        {
            get { return m_pDevice->AreaScan; }
        }

        unsafe public virtual PolarizedOutput PolarizedOutput
        {
            get { return (PolarizedOutput)m_pDevice->PolarizedOutput; }
            set { EltadorException.Check(m_pDevice->SetPolarizedOutput((int)value)); }
        }

        /// <summary>
        /// These two modes are read-only here and have no setter or availability flag.
        /// </summary>
        unsafe public virtual bool ProfilometerMode
        {
            get { return m_pDevice->ProfilometerMode; }
        }

        unsafe public virtual bool DequarteredMode
        {
            get { return m_pDevice->DequarteredMode; }
        }

        unsafe public virtual byte[] GetAvailableADCResolutions()
        {
            return m_pDevice->ADCResolutions();
        }

        /// <summary>
        /// This list is fixed and does not come from the device. A new array is built on each call,
        /// so callers may change it freely.
        /// </summary>
        unsafe public virtual BinningMode[] GetAvailableBinningModes()
        {
            return new BinningMode[] { BinningMode.Sum, BinningMode.Average };
        }

        unsafe public virtual BinningProperty[] GetAvailableBinningProperties()
        {
            return new BinningProperty[] { BinningProperty.Centered };
        }

        /// <summary>
        /// Only Centered is looked for, and any other member in the array is ignored. An empty
        /// array turns centering off. Array.IndexOf throws ArgumentNullException for a null array.
        /// </summary>
        unsafe public virtual void SetEnabledBinningProperties(BinningProperty[] properties)
        {
            m_pDevice->BinningCentered = Array.IndexOf(properties, BinningProperty.Centered) >= 0;
        }

        /// <summary>
        /// When centering is on, returns the full available list, whose only member is Centered.
        /// Otherwise returns an empty array, never null.
        /// </summary>
        unsafe public virtual BinningProperty[] GetEnabledBinningProperties()
        {
            return m_pDevice->BinningCentered ? GetAvailableBinningProperties() : new BinningProperty[0];
        }

        /// <summary>
        /// Each coding from the device is narrowed to a byte before it is wrapped in a ColorCoding.
        /// </summary>
        unsafe public virtual ColorCoding[] GetAvailableColorCoding()
        {
            return Array.ConvertAll(m_pDevice->ColorCodings(), c => new ColorCoding((byte)c));
        }

        unsafe public virtual byte[] GetAvailableHorizontalBinnings()
        {
            return m_pDevice->HorizontalBinnings();
        }

        unsafe public virtual byte[] GetAvailableVerticalBinnings()
        {
            return m_pDevice->VerticalBinnings();
        }

        /// <summary>
        /// Builds one descriptor per mode, in the device's order, and fills each mode's maximum
        /// size through ModeSize's out parameters. The colour codings come from the same call for
        /// every mode, independent of the mode.
        /// </summary>
        unsafe public virtual VideoModeDescriptor[] GetAvailableVideoModes()
        {
            byte[] modes = m_pDevice->VideoModes();
            VideoModeDescriptor[] r = new VideoModeDescriptor[modes.Length];
            for (int i = 0; i < r.Length; i++)
            {
                r[i]._VideoMode = modes[i];
                m_pDevice->ModeSize(modes[i], out r[i]._MaxImageSizeX, out r[i]._MaxImageSizeY);
                r[i]._ColorCodingArray = GetAvailableColorCoding();
            }
            return r;
        }

        unsafe public virtual byte[] GetAvailableFrameCombinerExternalFlushInputs()
        {
            return m_pDevice->FrameCombinerExternalFlushInputs();
        }

        /// <summary>
        /// Flushes the combiner on request, separate from the external flush input configured
        /// above.
        /// </summary>
        unsafe public virtual void FrameCombinerFlush()
        {
            m_pDevice->FrameCombinerFlush();
        }

        unsafe public virtual short[] GetAvailableTimeStampExponents()
        {
            return m_pDevice->TimeStampExponents();
        }

        /// <summary>
        /// The cast does not check that each device value is a defined ExposureMode member; the
        /// same holds for the PolarizedOutput conversion below.
        /// </summary>
        unsafe public virtual ExposureMode[] GetAvailableExposureModes()
        {
            return Array.ConvertAll(m_pDevice->ExposureModes(), m => (ExposureMode)m);
        }

        unsafe public virtual PolarizedOutput[] GetAvailablePolarizedOutputs()
        {
            return Array.ConvertAll(m_pDevice->PolarizedOutputs(), p => (PolarizedOutput)p);
        }

        #endregion
    }
}
