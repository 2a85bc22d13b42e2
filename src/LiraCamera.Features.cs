/*
 * Exposes camera features as properties that funnel into a few generic accessors keyed by the
 * Feature enum, which is cast to int for the native device. Integer values, float values, auto
 * mode, on/off state and one-push each use their own native call. Capability queries test one
 * CDalraVex.Cap flag for a feature. Setters pass the native status to EltadorException.Check and
 * throw on failure, while getters return what the device reports. Some properties pack two 16-bit
 * halves into one feature value, and each light-meter ROI setter resends the whole rectangle.
 */
namespace DalraVex
{
    using System.Collections.ObjectModel;
    using System.Drawing;
    using System.Windows.Forms;
    using DalraVex.Interfaces;

    public partial class LiraCamera
    {
        #region Interface IFeatureController Members

        public virtual bool AutoExposure
        {
            // Auto exposure is the auto flag of the Shutter feature, so it shares state with
            // SetFeatureAuto(Feature.Shutter, ...).
            get { return GetFeatureAuto(Feature.Shutter); }
            set { SetFeatureAuto(Feature.Shutter, value); }
        }

        public virtual uint AutoExposureLimit
        {
            // AutoExposureLimit and AutoExposureRef are plain feature values that the checked
            // setter path writes.
            get { return GetFeatureValue(Feature.AutoExposureLimit); }
            set { SetFeatureValue(Feature.AutoExposureLimit, value); }
        }

        public virtual uint AutoExposureRef
        {
            get { return GetFeatureValue(Feature.AutoExposureRef); }
            set { SetFeatureValue(Feature.AutoExposureRef, value); }
        }

        unsafe public virtual bool LightMeterROIAvailable
        {
            // Tells whether the device supports a light-meter ROI; the four ROI properties below
            // read their values from device fields.
            get { return m_pDevice->LightMeterROIAvailable(); }
        }

        unsafe public virtual ushort LightMeterROIStartX
        {
            get { return m_pDevice->LightMeterROIStartX; }
            // Changing one coordinate reads the other three back from the device and sends all
            // four together. Each single change is therefore checked as a full rectangle by
            // SetLightMeterROI.
            set { SetLightMeterROI(value, LightMeterROIStartY, LightMeterROISizeX, LightMeterROISizeY); }
        }

        unsafe public virtual ushort LightMeterROIStartY
        {
            get { return m_pDevice->LightMeterROIStartY; }
            set { SetLightMeterROI(LightMeterROIStartX, value, LightMeterROISizeX, LightMeterROISizeY); }
        }

        unsafe public virtual ushort LightMeterROISizeX
        {
            get { return m_pDevice->LightMeterROISizeX; }
            set { SetLightMeterROI(LightMeterROIStartX, LightMeterROIStartY, value, LightMeterROISizeY); }
        }

        unsafe public virtual ushort LightMeterROISizeY
        {
            get { return m_pDevice->LightMeterROISizeY; }
            set { SetLightMeterROI(LightMeterROIStartX, LightMeterROIStartY, LightMeterROISizeX, value); }
        }

        public virtual uint Brightness
        {
            get { return GetFeatureValue(Feature.Brightness); }
            set { SetFeatureValue(Feature.Brightness, value); }
        }

        public virtual uint CDSGain
        {
            get { return GetFeatureValue(Feature.CDSGain); }
            set { SetFeatureValue(Feature.CDSGain, value); }
        }

        public virtual uint MaxFullWellCapacity
        {
            get { return GetFeatureValue(Feature.MaxFullWellCapacity); }
            set { SetFeatureValue(Feature.MaxFullWellCapacity, value); }
        }

        public virtual uint Contrast
        {
            get { return GetFeatureValue(Feature.Contrast); }
            set { SetFeatureValue(Feature.Contrast, value); }
        }

        public virtual uint DigitalGain
        {
            get { return GetFeatureValue(Feature.DigitalGain); }
            set { SetFeatureValue(Feature.DigitalGain, value); }
        }

        public virtual uint Gain
        {
            get { return GetFeatureValue(Feature.Gain); }
            set { SetFeatureValue(Feature.Gain, value); }
        }

        public virtual uint Gamma
        {
            get { return GetFeatureValue(Feature.Gamma); }
            set { SetFeatureValue(Feature.Gamma, value); }
        }

        public virtual bool GammaEnabled
        {
            // GammaEnabled is the on/off state of the Gamma feature, kept apart from the Gamma
            // value itself.
            get { return GetFeatureOn(Feature.Gamma); }
            set { SetFeatureOn(Feature.Gamma, value); }
        }

        public virtual uint Hue
        {
            get { return GetFeatureValue(Feature.Hue); }
            set { SetFeatureValue(Feature.Hue, value); }
        }

        public virtual uint LutIndex
        {
            get { return GetFeatureValue(Feature.LutIndex); }
            set { SetFeatureValue(Feature.LutIndex, value); }
        }

        public virtual uint Luma
        {
            // Read-only: Luma is only read from the device, for example by
            // AutoExposureRefSetPoint.
            get { return GetFeatureValue(Feature.Luma); }
        }

        public virtual uint Saturation
        {
            get { return GetFeatureValue(Feature.Saturation); }
            set { SetFeatureValue(Feature.Saturation, value); }
        }

        public virtual uint Sharpness
        {
            get { return GetFeatureValue(Feature.Sharpness); }
            set { SetFeatureValue(Feature.Sharpness, value); }
        }

        public virtual uint Shutter
        {
            get { return GetFeatureValue(Feature.Shutter); }
            set { SetFeatureValue(Feature.Shutter, value); }
        }

        public virtual float Temperature
        {
            // These float features are read through the float accessor and have no setters here.
            get { return GetFeatureValueFloat(Feature.Temperature); }
        }

        public virtual float HighResShutter
        {
            get { return GetFeatureValueFloat(Feature.HighResShutter); }
        }

        public virtual float ShutterResolution
        {
            get { return GetFeatureValueFloat(Feature.ShutterResolution); }
        }

        public virtual float HighResFramePeriod
        {
            get { return GetFeatureValueFloat(Feature.HighResFramePeriod); }
        }

        public virtual float HighResLinePeriod
        {
            get { return GetFeatureValueFloat(Feature.HighResLinePeriod); }
        }

        public virtual uint WhiteBalanceUB
        {
            // WhiteBalance holds UB in its upper 16 bits and VR in its lower 16. Example:
            // 0x00800040 gives UB 0x80 = 128 and VR 0x40 = 64.
            get { return GetFeatureValue(Feature.WhiteBalance) >> 16; }
            // Setting UB reads VR back from the device and recombines the two: UB 100 with VR 64
            // writes 100 << 16 | 64 = 6553664.
            set { SetFeatureValue(Feature.WhiteBalance, value << 16 | WhiteBalanceVR); }
        }

        public virtual uint WhiteBalanceVR
        {
            get { return GetFeatureValue(Feature.WhiteBalance) & 0xFFFF; }
            // Setting VR reads UB back the same way, so each half setter costs one read and one
            // checked write.
            set { SetFeatureValue(Feature.WhiteBalance, WhiteBalanceUB << 16 | value); }
        }

        unsafe public virtual bool ColorCorrectionMatrixEnabled
        {
            get { return m_pDevice->ColorCorrectionEnabled; }
            // Turning color correction on or off uses its own native setter rather than
            // SetFeatureOn, and its status is checked.
            set { EltadorException.Check(m_pDevice->SetColorCorrectionEnabled(value)); }
        }

        public virtual uint EdgeDetectionThreshold
        {
            get { return GetFeatureValue(Feature.EdgeDetectionThreshold); }
            set { SetFeatureValue(Feature.EdgeDetectionThreshold, value); }
        }

        public virtual uint WhiteBalanceRed
        {
            get { return GetFeatureValue(Feature.WhiteBalanceRed); }
            set { SetFeatureValue(Feature.WhiteBalanceRed, value); }
        }

        public virtual uint WhiteBalanceGreen
        {
            get { return GetFeatureValue(Feature.WhiteBalanceGreen); }
            set { SetFeatureValue(Feature.WhiteBalanceGreen, value); }
        }

        public virtual uint WhiteBalanceBlue
        {
            get { return GetFeatureValue(Feature.WhiteBalanceBlue); }
            set { SetFeatureValue(Feature.WhiteBalanceBlue, value); }
        }

        public virtual uint PolarizedSaturationThresholdMin
        {
            // The halves are swapped compared with white balance: Min sits in the low 16 bits and
            // Max in the high 16.
            get { return GetFeatureValue(Feature.PolarizedSaturationThresholds) & 0xFFFF; }
            set { SetFeatureValue(Feature.PolarizedSaturationThresholds, PolarizedSaturationThresholdMax << 16 | value); }
        }

        public virtual uint PolarizedSaturationThresholdMax
        {
            get { return GetFeatureValue(Feature.PolarizedSaturationThresholds) >> 16; }
            set { SetFeatureValue(Feature.PolarizedSaturationThresholds, value << 16 | PolarizedSaturationThresholdMin); }
        }

        public virtual void AutoExposureRefSetPoint()
        {
            // Copies the current Luma reading into AutoExposureRef, with one read and one checked
            // write.
            AutoExposureRef = Luma;
        }

        unsafe public virtual void SetLightMeterROI(ushort startX, ushort startY, ushort sizeX, ushort sizeY)
        {
            // The native call receives all four values together and checks them as a whole.
            EltadorException.Check(m_pDevice->SetLightMeterROI(startX, startY, sizeX, sizeY));
        }

        public virtual bool WhiteBalance()
        {
            // Returns the device's one-push result instead of throwing; FeatureOnePush does the
            // same for any feature.
            return FeatureOnePush(Feature.WhiteBalance);
        }

        unsafe public virtual void SetFeatureValue(Feature feature, uint value)
        {
            EltadorException.Check(m_pDevice->SetFeatureValue((int)feature, value));
        }

        unsafe public virtual bool GetFeatureWriteCapabilityDuringAcquisition(Feature feature)
        {
            // Has tests one capability flag for a feature. The capability getters below differ
            // only in the flag they pass.
            return m_pDevice->Has((int)feature, CDalraVex.Cap.Acq);
        }

        unsafe public virtual uint GetFeatureValue(Feature feature)
        {
            return m_pDevice->GetFeatureValue((int)feature);
        }

        unsafe public virtual void SetFeatureValueFloat(Feature feature, float value)
        {
            EltadorException.Check(m_pDevice->SetFeatureValueFloat((int)feature, value));
        }

        unsafe public virtual float GetFeatureValueFloat(Feature feature)
        {
            return m_pDevice->GetFeatureValueFloat((int)feature);
        }

        unsafe public virtual void SetFeatureAuto(Feature feature, bool value)
        {
            EltadorException.Check(m_pDevice->SetFeatureAuto((int)feature, value));
        }

        unsafe public virtual bool GetFeatureAuto(Feature feature)
        {
            return m_pDevice->GetFeatureAuto((int)feature);
        }

        unsafe public virtual void SetFeatureOn(Feature feature, bool value)
        {
            EltadorException.Check(m_pDevice->SetFeatureOn((int)feature, value));
        }

        public virtual void SetFeatureOff(Feature feature)
        {
            // Same as SetFeatureOn with false, so the status check and exception are the same.
            SetFeatureOn(feature, false);
        }

        unsafe public virtual bool GetFeatureOn(Feature feature)
        {
            return m_pDevice->GetFeatureOn((int)feature);
        }

        unsafe public virtual bool FeatureOnePush(Feature feature)
        {
            // Unlike the setters, the boolean from OnePush is returned as it is, with no status
            // check.
            return m_pDevice->OnePush((int)feature);
        }

        unsafe public virtual void SetColorCorrectionMatrix(float[,] matrix)
        {
            // The matrix is passed to the device as given, and a rejected matrix throws.
            EltadorException.Check(m_pDevice->SetColorCorrectionMatrix(matrix));
        }

        unsafe public virtual float[,] GetColorCorrectionMatrix()
        {
            return m_pDevice->GetColorCorrectionMatrix();
        }

        unsafe public virtual void SetColorCorrectionOffset(float[] offset)
        {
            // The offset array goes to the device as given and is checked the same way as the
            // matrix.
            EltadorException.Check(m_pDevice->SetColorCorrectionOffset(offset));
        }

        unsafe public virtual float[] GetColorCorrectionOffset()
        {
            return m_pDevice->GetColorCorrectionOffset();
        }

        #endregion

        #region Interface IFeatureInquireable Members

        unsafe public virtual bool ColorCorrectionMatrixAvailable
        {
            // Availability is asked of the device each time. The coefficient bounds below are
            // constants of the native class.
            get { return m_pDevice->ColorCorrectionAvailable(); }
        }

        public virtual float ColorCorrectionMatrixMaxCoefficient
        {
            get { return CDalraVex.LiraCamera.ColorCorrectionMax; }
        }

        public virtual float ColorCorrectionMatrixMinCoefficient
        {
            get { return CDalraVex.LiraCamera.ColorCorrectionMin; }
        }

        unsafe public virtual uint GetFeatureMax(Feature feature)
        {
            // One native FeatureMax result serves both GetFeatureMax and GetFeatureMaxFloat: it is
            // cast to uint here and to float below. FeatureMin works the same way.
            return (uint)m_pDevice->FeatureMax((int)feature);
        }

        unsafe public virtual uint GetFeatureMin(Feature feature)
        {
            return (uint)m_pDevice->FeatureMin((int)feature);
        }

        unsafe public virtual float GetFeatureMaxFloat(Feature feature)
        {
            return (float)m_pDevice->FeatureMax((int)feature);
        }

        unsafe public virtual float GetFeatureMinFloat(Feature feature)
        {
            return (float)m_pDevice->FeatureMin((int)feature);
        }

        unsafe public virtual bool GetFeaturePresence(Feature feature)
        {
            // Presence is a separate native query from the capability flags tested through Has.
            return m_pDevice->Present((int)feature);
        }

        unsafe public virtual bool GetFeatureFloatCapability(Feature feature)
        {
            return m_pDevice->Has((int)feature, CDalraVex.Cap.Float);
        }

        unsafe public virtual bool GetFeatureReadCapability(Feature feature)
        {
            return m_pDevice->Has((int)feature, CDalraVex.Cap.Read);
        }

        unsafe public virtual bool GetFeatureWriteCapability(Feature feature)
        {
            return m_pDevice->Has((int)feature, CDalraVex.Cap.Write);
        }

        unsafe public virtual bool GetFeatureAutoCapability(Feature feature)
        {
            return m_pDevice->Has((int)feature, CDalraVex.Cap.Auto);
        }

        unsafe public virtual bool GetFeatureOnOffCapability(Feature feature)
        {
            return m_pDevice->Has((int)feature, CDalraVex.Cap.OnOff);
        }

        unsafe public virtual bool GetFeatureOnePushCapability(Feature feature)
        {
            return m_pDevice->Has((int)feature, CDalraVex.Cap.OnePush);
        }

        unsafe public virtual UnitInfo GetFeatureUnitInfo(Feature feature)
        {
            int exponent;
            float multiplier;
            // GetFeatureUnit returns the unit string and fills exponent, multiplier and text
            // through out parameters.
            string text, unit = m_pDevice->GetFeatureUnit((int)feature, out exponent, out multiplier, out text);
            // 10 is passed first for every feature, and the same multiplier is passed twice,
            // matching the layout used for the bandwidth unit.
            return new UnitInfo(10, exponent, multiplier, multiplier, unit, text);
        }

        #endregion
    }
}
