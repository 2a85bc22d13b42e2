/*
 * Defines the enumerations shared by the camera control interfaces. Feature values are the keys
 * that IFeatureController and IFeatureInquireable take, and the other enums name modes, sources
 * and statuses for triggers, PIO ports, PLL, encoder reset, sequencing, chunk data and polarized
 * output. Every enum except Feature gives explicit integer values, so those numbers are part of
 * the contract and renumbering changes what a cast to or from an integer yields.
 */
using System.Text;

namespace DalraVex
{
    /// <summary>
    /// Values are implicit, so each member's integer is its position counted from zero: Brightness
    /// is 0 and PolarizedSaturationThresholds is 26. Inserting a member anywhere but the end shifts
    /// every later number.
    /// </summary>
    public enum Feature
    {
        Brightness,
        Contrast,
        Sharpness,
        WhiteBalance,
        Hue,
        Saturation,
        Gamma,
        Shutter,
        Gain,
        AutoExposureLimit,
        AutoExposureRef,
        Luma,
        LutIndex,
        DigitalGain,
        CDSGain,
        Temperature,
        HighResShutter,
        ShutterResolution,
        HighResFramePeriod,
        HighResLinePeriod,
        MaxFullWellCapacity,
        EdgeDetectionThreshold,
        WhiteBalanceRed,
        WhiteBalanceGreen,
        WhiteBalanceBlue,
        VirtualAngle,
        PolarizedSaturationThresholds
    }
    public enum FlipMode
    {
        None = 0,
        Horizontal = 1,
        Vertical = 2,
        Diagonal = 3
    }
    public enum BinningProperty
    {
        Centered = 0
    }
    public enum BinningMode
    {
        Sum = 0,
        Average = 1
    }
    public enum SubsamplingMode
    {
        Sum = 0,
        Average = 1
    }
    public enum RotateMode
    {
        None = 0,
        R90 = 1,
        R180 = 2,
        R270 = 3
    }
    public enum ExposureMode
    {
        /// <summary>
        /// Declared out of numeric order: GlobalShutter is 0, RollingShutterWithGlobalReset is 1
        /// and RollingShutter is 2, so listing order is not value order.
        /// </summary>
        RollingShutter = 2,
        RollingShutterWithGlobalReset = 1,
        GlobalShutter = 0
    }
    public enum LineOrder
    {
        TopToBottom = 0,
        BottomToTop = 1
    }
    public enum IODirection
    {
        Input = 0,
        Output = 1
    }
    public enum LineDelayDirection
    {
        Forward = 0,
        Reverse = 1
    }
    public enum OverTemperatureStatus
    {
        Normal = 0,
        Warning = 1,
        Fault = 2
    }
    public enum PLLSource
    {
        External = 0,
        EncoderTick = 1
    }
    public enum EncoderResetSource
    {
        External = 0,
        Software = 1
    }
    /// <summary>
    /// Frame fields take values 0 to 7 and line fields take 8 to 11, so the Frame and Line groups
    /// can be told apart by range.
    /// </summary>
    public enum ChunkDataField
    {
        FrameNumber = 0,
        FrameTimeStamp = 1,
        FrameEncoderPosition16 = 2,
        FrameEncoderPosition32 = 3,
        FrameInputStatus = 4,
        FrameBurstNumber = 5,
        FrameSequencerPage = 6,
        FrameRawStream = 7,
        LineNumber = 8,
        LineEncoderPosition16 = 9,
        LineEncoderPosition32 = 10,
        LineInputStatus = 11
    }
    public enum SequencerSource
    {
        External = 0,
        Software = 1,
        FrameStart = 2
    }
    /// <summary>
    /// Values 0 to 3 are the Pixel entries, in the order of the angle in their names; 4 to 13 are
    /// the other outputs.
    /// </summary>
    public enum PolarizedOutput
    {
        Pixel0 = 0,
        Pixel45 = 1,
        Pixel90 = 2,
        Pixel135 = 3,
        ReflectionRemove = 4,
        Stokes0 = 5,
        Stokes1 = 6,
        Stokes2 = 7,
        DOLP = 8,
        AOLP = 9,
        AOLPRGB = 10,
        AOLPDOLP = 11,
        AOLPDOLPS0 = 12,
        VirtualAngle = 13
    }
    /// <summary>
    /// A port's Source property takes one of these values, and IPIOPort.GetAvailableSources returns
    /// them as an array.
    /// </summary>
    public enum OutputSource
    {
        Manual = 0,
        AcquisitionStartTrigger = 1,
        FrameStartTrigger = 2,
        LineStartTrigger = 3,
        Exposure = 4,
        Strobe = 5,
        SensorReadout = 6,
        AcquisitionStartTriggerReady = 7,
        FrameStartTriggerReady = 8,
        LineStartTriggerReady = 9,
        ExposureEndTrigger = 10,
        ExposureEndTriggerReady = 11,
        UARTTx = 12,
        BurstActive = 13
    }
    /// <summary>
    /// IBasicTriggerManager.Source takes one of these values, and its GetAvailableSources returns
    /// them as an array.
    /// </summary>
    public enum TriggerSource
    {
        External = 0,
        Software = 1,
        PLL = 2,
        Encoder = 3,
        EncoderOnce = 4
    }
}
