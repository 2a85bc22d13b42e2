using System.Runtime.InteropServices;

namespace DalraVex.Interfaces
{
    /// <summary>
    /// Specifies the behavioral parameters of a video controller.
    /// </summary>
    public interface IVideoController
    {
        /// <summary>
        /// Gets or sets a value indicating whether the camera is acquiring video data.
        /// </summary>
        bool Acquire { [return: MarshalAs(UnmanagedType.U1)] get; [param: MarshalAs(UnmanagedType.U1)] set; }

        /// <summary>
        /// Gets or sets the ADC resolution.
        /// </summary>
        byte ADCResolution { get; set; }

        /// <summary>
        /// Gets a value indicating whether the ADC resolution is available.
        /// </summary>
        bool ADCResolutionAvailable { [return: MarshalAs(UnmanagedType.U1)] get; }

        /// <summary>
        /// Gets the maximum allowed value for the ADC resolution.
        /// </summary>
        byte MaxADCResolution { get; }

        /// <summary>
        /// Gets the minimum allowed value for the ADC resolution.
        /// </summary>
        byte MinADCResolution { get; }

        /// <summary>
        /// Gets the supported ADC resolutions.
        /// </summary>
        /// <returns>The supported ADC resolutions.</returns>
        byte[] GetAvailableADCResolutions();
        
        /// <summary>
        /// Gets a value indicating whether the binning is available.
        /// </summary>
        bool BinningAvailable { [return: MarshalAs(UnmanagedType.U1)] get; }

        /// <summary>
        /// Gets a value indicating whether the binning mode is available.
        /// </summary>
        bool BinningModeAvailable { [return: MarshalAs(UnmanagedType.U1)] get; }

        /// <summary>
        /// Gets the supported binning modes.
        /// </summary>
        /// <returns>The supported binning modes.</returns>
        BinningMode[] GetAvailableBinningModes();
        
        /// <summary>
        /// Gets or sets the binning mode.
        /// </summary>
        BinningMode BinningMode { get; set; }

        /// <summary>
        /// Gets the supported binning properties.
        /// </summary>
        /// <returns>The supported binning properties.</returns>
        BinningProperty[] GetAvailableBinningProperties();
        
        /// <summary>
        /// Enables or disables one or more binning properties.
        /// </summary>
        void SetEnabledBinningProperties(BinningProperty[] properties);
        
        /// <summary>
        /// Gets the binning properties that are currently enabled.
        /// </summary>
        /// <returns>The enabled binning properties.</returns>
        BinningProperty[] GetEnabledBinningProperties();

        /// <summary>
        /// Gets a value indicating whether binning is symmetrical in x and y direction.
        /// </summary>
        bool IsometricBinning { [return: MarshalAs(UnmanagedType.U1)] get; }

        /// <summary>
        /// Gets a value indicating whether chunk data are available.
        /// </summary>
        bool ChunkDataAvailable { [return: MarshalAs(UnmanagedType.U1)] get; }

        /// <summary>
        /// Gets or sets the color coding.
        /// </summary>
        ColorCoding ColorCoding { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether chunk data are enabled.
        /// </summary>
        bool EnableChunkData { [return: MarshalAs(UnmanagedType.U1)] get; [param: MarshalAs(UnmanagedType.U1)] set; }

        /// <summary>
        /// Disables a field of the ChunkData.
        /// </summary>
        void DisableChunkDataField(ChunkDataField field);

        /// <summary>
        /// Enables a field of the ChunkData.
        /// </summary>
        void EnableChunkDataField(ChunkDataField field);

        /// <summary>
        /// Gets or sets the frame rate.
        /// </summary>
        decimal FrameRate { get; set; }

        /// <summary>
        /// Gets information about the frame rate unit.
        /// </summary>
        UnitInfo FrameRateUnitInfo { get; }

        /// <summary>
        /// Gets a value indicating whether the frame rate is available.
        /// </summary>
        bool FrameRateAvailable { [return: MarshalAs(UnmanagedType.U1)] get; }

        /// <summary>
        /// Gets the supported ChunkData fields.
        /// </summary>
        /// <returns>The supported ChunkData fields.</returns>
        ChunkDataField[] GetAvailableChunkDataFields();
        
        /// <summary>
        /// Gets the supported color codings.
        /// </summary>
        /// <returns>The supported color codings.</returns>
        ColorCoding[] GetAvailableColorCoding();

        /// <summary>
        /// Gets the supported horizontal binnings.
        /// </summary>
        /// <returns>The supported horizontal binnings.</returns>
        byte[] GetAvailableHorizontalBinnings();
        
        /// <summary>
        /// Gets the supported vertical binnings.
        /// </summary>
        /// <returns>The supported vertical binnings.</returns>
        byte[] GetAvailableVerticalBinnings();

        /// <summary>
        /// Gets the supported video modes.
        /// </summary>
        /// <returns>The supported video modes.</returns>
        VideoModeDescriptor[] GetAvailableVideoModes();

        /// <summary>
        /// Gets the ChunkData fields that are currently enabled.
        /// </summary>
        /// <returns>The enabled ChunkData fields.</returns>
        ChunkDataField[] GetEnabledChunkDataFields();
        
        /// <summary>
        /// Gets or sets the horizontal binning value.
        /// </summary>
        byte HorizontalBinning { get; set; }

        /// <summary>
        /// Gets or sets the image size in unit steps.
        /// </summary>
        ImageSize ImageSize { get; set; }

        /// <summary>
        /// Gets or sets the horizontal image size in pixels.
        /// </summary>
        ushort ImageSizeX { get; set; }

        /// <summary>
        /// Gets or sets the vertical image size in pixels.
        /// </summary>
        ushort ImageSizeY { get; set; }
        
        /// <summary>
        /// Gets or sets the horizontal image start in pixels.
        /// </summary>
        ushort ImageStartX { get; set; }

        /// <summary>
        /// Gets or sets the vertical image start in pixels.
        /// </summary>
        ushort ImageStartY { get; set; }
        
        /// <summary>
        /// Gets or sets the line period (in microseconds).
        /// </summary>
        uint LinePeriod { get; set; }
        
        /// <summary>
        /// Gets a value indicating whether the line period is available.
        /// </summary>
        bool LinePeriodAvailable { [return: MarshalAs(UnmanagedType.U1)] get; }

        /// <summary>
        /// Gets information about the line period time unit.
        /// </summary>
        UnitInfo LinePeriodUnitInfo { get; }
        
        /// <summary>
        /// Gets the maximum allowed value for the frame rate.
        /// </summary>
        decimal MaxFrameRate { get; }
        
        /// <summary>
        /// Gets the maximum allowed value for the image horizontal size.
        /// </summary>
        ushort MaxImageSizeX { get; }
        
        /// <summary>
        /// Gets the maximum allowed value for the image vertical size.
        /// </summary>
        ushort MaxImageSizeY { get; }

        /// <summary>
        /// Gets the maximum allowed value for the line period.
        /// </summary>
        uint MaxLinePeriod { get; }

        /// <summary>
        /// Gets the maximum allowed value for the packet size.
        /// </summary>
        uint MaxPacketSize { get; }

        /// <summary>
        /// Gets the minimum allowed value for the frame rate.
        /// </summary>
        decimal MinFrameRate { get; }
        
        /// <summary>
        /// Gets the minimum allowed value for the image horizontal size.
        /// </summary>
        ushort MinImageSizeX { get; }
        
        /// <summary>
        /// Gets the minimum allowed value for the image vertical size.
        /// </summary>
        ushort MinImageSizeY { get; }
        
        /// <summary>
        /// Gets the minimum allowed value for the line period.
        /// </summary>
        uint MinLinePeriod { get; }

        /// <summary>
        /// Gets the minimum allowed value for the packet size.
        /// </summary>
        uint MinPacketSize { get; }

        /// <summary>
        /// Gets a value indicating whether the camera is monochromatic.
        /// </summary>
        bool Monochromatic { [return: MarshalAs(UnmanagedType.U1)] get; }
                
        /// <summary>
        /// Gets or sets the packet size (in bytes).
        /// </summary>
        uint PacketSize { get; set; }

        /// <summary>
        /// Gets information about the packet size unit.
        /// </summary>
        UnitInfo PacketSizeUnitInfo { get; }

        /// <summary>
        /// Gets a value indicating whether the packet size is available.
        /// </summary>
        bool PacketSizeAvailable { [return: MarshalAs(UnmanagedType.U1)] get; }

        /// <summary>
        /// Gets a value indicating whether the preserve rates is available.
        /// </summary>
        bool PreserveRatesAvailable { [return: MarshalAs(UnmanagedType.U1)] get; }

        /// <summary>
        /// Gets or sets a value indicating whether to preserve rates.
        /// </summary>
        bool PreserveRates { [return: MarshalAs(UnmanagedType.U1)] get; [param: MarshalAs(UnmanagedType.U1)] set; }

        /// <summary>
        /// Gets the pattern generator control.
        /// </summary>
        IPatternGenControl PatternGen { get; }

        /// <summary>
        /// Gets the line delay control.
        /// </summary>
        ILineDelayControl LineDelay { get; }

        /// <summary>
        /// Gets the subsampling mode control.
        /// </summary>
        ISubsamplingModeControl SubsamplingControl { get; }
          
        /// <summary>
        /// Enables the ChunkData fields.
        /// </summary>
        void SetEnabledChunkDataFields(ChunkDataField[] fields);

        /// <summary>
        /// Gets the unit horizontal image size in pixels.
        /// </summary>
        ushort UnitImageSizeX { get; }
        
        /// <summary>
        /// Gets the unit vertical image size in pixels.
        /// </summary>
        ushort UnitImageSizeY { get; }
        
        /// <summary>
        /// Gets the unit horizontal image start in pixels.
        /// </summary>
        ushort UnitImageStartX { get; }
        
        /// <summary>
        /// Gets the unit vertical image start in pixels.
        /// </summary>
        ushort UnitImageStartY { get; }
        
        /// <summary>
        /// Gets or sets the vertical binning value.
        /// </summary>
        byte VerticalBinning { get; set; }

        /// <summary>
        /// Gets or sets the current video mode.
        /// </summary>
        byte VideoMode { get; set; }

        /// <summary>
        /// Gets a value indicating whether the frame combiner control is available.
        /// </summary>
        bool FrameCombinerAvailable { [return: MarshalAs(UnmanagedType.U1)] get; }

        /// <summary>
        /// Gets the maximum allowed value for the number of frames to combine to build a combined frame.
        /// </summary>
        ushort MaxFrameCombinerSize { get; }

        /// <summary>
        /// Gets or sets the number of frames to combine to build a combined frame.
        /// </summary>
        ushort FrameCombinerSize { get; set; }

        /// <summary>
        /// Gets the maximum allowed value for the frame combiner timeout.
        /// </summary>
        uint MaxFrameCombinerTimeout { get; }

        /// <summary>
        /// Gets or sets the time (in 10us unit steps) to wait for combining a frame.
        /// </summary>
        uint FrameCombinerTimeout { get; set; }

        /// <summary>
        /// Gets information about the time unit used for the frame combiner timeout.
        /// </summary>
        UnitInfo FrameCombinerTimeoutUnitInfo { get; }

        /// <summary>
        /// Gets a value indicating whether the frame combiner external flush control is available.
        /// </summary>
        bool FrameCombinerExternalFlushAvailable { [return: MarshalAs(UnmanagedType.U1)] get; }

        /// <summary>
        /// Gets or sets a value indicating whether the current frame is built at the frame start regardless the number of frames combined in it is the number defined by FrameCombinerSize,
        /// if an external pulse is detected on the port assigned as Frame Combiner External Flush Input.
        /// </summary>
        bool FrameCombinerExternalFlushEnabled { [return: MarshalAs(UnmanagedType.U1)] get; [param: MarshalAs(UnmanagedType.U1)] set; }

        /// <summary>
        /// Gets the supported ports available to flush externally the current frame.
        /// </summary>
        byte[] GetAvailableFrameCombinerExternalFlushInputs();

        /// <summary>
        /// Gets or sets the port to use to externally flush the current frame.
        /// </summary>
        byte FrameCombinerExternalFlushInput { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the Frame Combiner External Flush Input port is inverted.
        /// </summary>
        bool FrameCombinerInvertExternalFlushInput { [return: MarshalAs(UnmanagedType.U1)] get; [param: MarshalAs(UnmanagedType.U1)] set; }

        /// <summary>
        /// Forces the current frame to be built as soon as possible.
        /// </summary>
        void FrameCombinerFlush();

        /// <summary>
        /// Gets a value indicating whether the disable overlap is available.
        /// </summary>
        bool DisableOverlapAvailable { [return: MarshalAs(UnmanagedType.U1)] get; }

        /// <summary>
        /// Gets or sets a value indicating whether the exposure overlap performance optimization is disabled.
        /// </summary>
        bool DisableOverlap { [return: MarshalAs(UnmanagedType.U1)] get; [param: MarshalAs(UnmanagedType.U1)] set; }

        /// <summary>
        /// Gets a value indicating whether the shutter floor is available.
        /// </summary>
        bool ShutterFloorAvailable { [return: MarshalAs(UnmanagedType.U1)] get; }

        /// <summary>
        /// Gets the maximum allowed value for the shutter floor.
        /// </summary>
        uint MaxShutterFloor { get; }

        /// <summary>
        /// Gets the minimum allowed value for the shutter floor.
        /// </summary>
        uint MinShutterFloor { get; }

        /// <summary>
        /// Gets or sets the camera shutter floor.
        /// </summary>
        uint ShutterFloor { get; set; }

        /// <summary>
        /// Gets information about units time for the shutter floor.
        /// </summary>
        UnitInfo ShutterFloorUnitInfo { get; }

        /// <summary>
        /// Gets the supported timestamp exponents.
        /// </summary>
        short[] GetAvailableTimeStampExponents();
        
        /// <summary>
        /// Gets or sets the timestamp exponent.
        /// </summary>
        short TimeStampExponent { get; set; }

        /// <summary>
        /// Gets a value indicating whether the timestamp is readable.
        /// </summary>
        bool TimeStampReadable { [return: MarshalAs(UnmanagedType.U1)] get; }

        /// <summary>
        /// Gets the value of the timestamp.
        /// </summary>
        ushort TimeStamp { get; }

        /// <summary>
        /// Gets a value indicating whether the exposure mode is available.
        /// </summary>
        bool ExposureModeAvailable { [return: MarshalAs(UnmanagedType.U1)] get; }

        /// <summary>
        /// Gets the supported exposure mode.
        /// </summary>
        ExposureMode[] GetAvailableExposureModes();

        /// <summary>
        /// Gets or sets a value indicating the requested exposure mode.
        /// </summary>
        ExposureMode ExposureMode { get; set; }

        /// <summary>
        /// Gets a value indicating whether the polarized output control is available.
        /// </summary>
        bool PolarizedOutputAvailable { [return: MarshalAs(UnmanagedType.U1)] get; }

        /// <summary>
        /// Gets the supported polarized output control.
        /// </summary>
        PolarizedOutput[] GetAvailablePolarizedOutputs();

        /// <summary>
        /// Gets or sets the value to start sending polarizer angles in place of image data in the lines excluded from the vertical subsampling or from the vertical cropping.
        /// </summary>
        PolarizedOutput PolarizedOutput { get; set; }

        /// <summary>
        /// Gets a value indicating whether the profilometer mode is set.
        /// </summary>
        bool ProfilometerMode { [return: MarshalAs(UnmanagedType.U1)] get; }

        /// <summary>
        /// Gets a value indicating whether the raw pixel data are transmitted unprocessed in dequartered order or provided dequartered by the camera in its standard output channels.
        /// </summary>
        bool DequarteredMode { [return: MarshalAs(UnmanagedType.U1)] get; }
    }
}
