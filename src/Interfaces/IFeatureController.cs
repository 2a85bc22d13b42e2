/*
 * Declares image feature control in two forms: named properties such as Shutter, Gain and Gamma,
 * and generic methods keyed by Feature. The generic methods cover uint or float values, auto mode,
 * on/off and one-push. Limits and capability flags for the same Feature keys come from
 * IFeatureInquireable. It also covers auto exposure with a light-meter region, white balance, a
 * color correction matrix with offsets, and polarized saturation thresholds.
 */
namespace DalraVex.Interfaces
{
    public interface IFeatureController
    {
        bool AutoExposure { get; set; }
        uint AutoExposureLimit { get; set; }
        uint AutoExposureRef { get; set; }
        void AutoExposureRefSetPoint();
        bool LightMeterROIAvailable { get; }
        /// <summary>
        /// Sets start and size of the light-meter region in one call, while each of the four
        /// properties below changes a single value.
        /// </summary>
        void SetLightMeterROI(ushort startX, ushort startY, ushort sizeX, ushort sizeY);
        ushort LightMeterROIStartX { get; set; }
        ushort LightMeterROIStartY { get; set; }
        ushort LightMeterROISizeX { get; set; }
        ushort LightMeterROISizeY { get; set; }
        uint Brightness { get; set; }
        uint CDSGain { get; set; }
        uint MaxFullWellCapacity { get; set; }
        uint Contrast { get; set; }
        uint DigitalGain { get; set; }
        uint Gain { get; set; }
        uint Gamma { get; set; }
        bool GammaEnabled { get; set; }
        uint Hue { get; set; }
        uint LutIndex { get; set; }
        uint Luma { get; }
        uint Saturation { get; set; }
        uint Sharpness { get; set; }
        uint Shutter { get; set; }
        float Temperature { get; }
        float HighResShutter { get; }
        float ShutterResolution { get; }
        float HighResFramePeriod { get; }
        float HighResLinePeriod { get; }
        /// <summary>
        /// White balance is exposed twice: as UB and VR components here, and as separate red, green
        /// and blue values further down that match the WhiteBalanceRed, WhiteBalanceGreen and
        /// WhiteBalanceBlue Feature entries.
        /// </summary>
        uint WhiteBalanceUB { get; set; }
        uint WhiteBalanceVR { get; set; }
        bool WhiteBalance();
        void SetFeatureValue(Feature feature, uint value);
        /// <summary>
        /// Reports whether a feature may be written while acquisition runs, apart from the general
        /// write capability in IFeatureInquireable.
        /// </summary>
        bool GetFeatureWriteCapabilityDuringAcquisition(Feature feature);
        uint GetFeatureValue(Feature feature);
        void SetFeatureValueFloat(Feature feature, float value);
        float GetFeatureValueFloat(Feature feature);
        void SetFeatureAuto(Feature feature, bool value);
        bool GetFeatureAuto(Feature feature);
        void SetFeatureOn(Feature feature, bool value);
        void SetFeatureOff(Feature feature);
        bool GetFeatureOn(Feature feature);
        bool FeatureOnePush(Feature feature);
        bool ColorCorrectionMatrixEnabled { get; set; }
        /// <summary>
        /// The matrix is a two-dimensional float array and the offset a one-dimensional one;
        /// IFeatureInquireable exposes ColorCorrectionMatrixMinCoefficient and MaxCoefficient for
        /// the coefficients.
        /// </summary>
        void SetColorCorrectionMatrix(float[,] matrix);
        float[,] GetColorCorrectionMatrix();
        void SetColorCorrectionOffset(float[] offset);
        float[] GetColorCorrectionOffset();
        uint EdgeDetectionThreshold { get; set; }
        uint WhiteBalanceRed { get; set; }
        uint WhiteBalanceGreen { get; set; }
        uint WhiteBalanceBlue { get; set; }
        uint PolarizedSaturationThresholdMin { get; set; }
        uint PolarizedSaturationThresholdMax { get; set; }
    }
}
