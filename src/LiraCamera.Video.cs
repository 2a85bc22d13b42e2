namespace DalraVex
{
    using System;
    using System.Collections.ObjectModel;
    using System.Drawing;
    using System.Windows.Forms;
    using DalraVex.Interfaces;

    public partial class LiraCamera
    {
        #region Interface IVideoController Members

        public virtual byte ADCResolution
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        public virtual bool ADCResolutionAvailable
        {
            get { throw new NotImplementedException(); }
        }

        public virtual byte MaxADCResolution
        {
            get { throw new NotImplementedException(); }
        }

        public virtual byte MinADCResolution
        {
            get { throw new NotImplementedException(); }
        }

        public virtual bool BinningAvailable
        {
            get { throw new NotImplementedException(); }
        }

        public virtual bool BinningModeAvailable
        {
            get { throw new NotImplementedException(); }
        }

        public virtual BinningMode BinningMode
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        public virtual bool IsometricBinning
        {
            get { throw new NotImplementedException(); }
        }

        public virtual ColorCoding ColorCoding
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        public virtual decimal FrameRate
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        public virtual UnitInfo FrameRateUnitInfo
        {
            get { throw new NotImplementedException(); }
        }

        public virtual bool FrameRateAvailable
        {
            get { throw new NotImplementedException(); }
        }

        public virtual byte HorizontalBinning
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        public virtual ImageSize ImageSize
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        public virtual ushort ImageSizeX
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        public virtual ushort ImageSizeY
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        public virtual ushort ImageStartX
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        public virtual ushort ImageStartY
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        public virtual uint LinePeriod
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        public virtual bool LinePeriodAvailable
        {
            get { throw new NotImplementedException(); }
        }

        public virtual UnitInfo LinePeriodUnitInfo
        {
            get { throw new NotImplementedException(); }
        }

        public virtual decimal MaxFrameRate
        {
            get { throw new NotImplementedException(); }
        }

        public virtual ushort MaxImageSizeX
        {
            get { throw new NotImplementedException(); }
        }

        public virtual ushort MaxImageSizeY
        {
            get { throw new NotImplementedException(); }
        }

        public virtual uint MaxLinePeriod
        {
            get { throw new NotImplementedException(); }
        }

        public virtual uint MaxPacketSize
        {
            get { throw new NotImplementedException(); }
        }

        public virtual decimal MinFrameRate
        {
            get { throw new NotImplementedException(); }
        }

        public virtual ushort MinImageSizeX
        {
            get { throw new NotImplementedException(); }
        }

        public virtual ushort MinImageSizeY
        {
            get { throw new NotImplementedException(); }
        }

        public virtual uint MinLinePeriod
        {
            get { throw new NotImplementedException(); }
        }

        public virtual uint MinPacketSize
        {
            get { throw new NotImplementedException(); }
        }

        public virtual bool Monochromatic
        {
            get { throw new NotImplementedException(); }
        }

        public virtual uint PacketSize
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        public virtual UnitInfo PacketSizeUnitInfo
        {
            get { throw new NotImplementedException(); }
        }

        public virtual bool PacketSizeAvailable
        {
            get { throw new NotImplementedException(); }
        }

        public virtual bool PreserveRatesAvailable
        {
            get { throw new NotImplementedException(); }
        }

        public virtual bool PreserveRates
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        public virtual IPatternGenControl PatternGen
        {
            get { throw new NotImplementedException(); }
        }

        public virtual ILineDelayControl LineDelay
        {
            get { throw new NotImplementedException(); }
        }

        public virtual ISubsamplingModeControl SubsamplingControl
        {
            get { throw new NotImplementedException(); }
        }

        public virtual ushort UnitImageSizeX
        {
            get { throw new NotImplementedException(); }
        }

        public virtual ushort UnitImageSizeY
        {
            get { throw new NotImplementedException(); }
        }

        public virtual ushort UnitImageStartX
        {
            get { throw new NotImplementedException(); }
        }

        public virtual ushort UnitImageStartY
        {
            get { throw new NotImplementedException(); }
        }

        public virtual byte VerticalBinning
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        public virtual byte VideoMode
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        public virtual bool FrameCombinerAvailable
        {
            get { throw new NotImplementedException(); }
        }

        public virtual ushort MaxFrameCombinerSize
        {
            get { throw new NotImplementedException(); }
        }

        public virtual ushort FrameCombinerSize
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        public virtual uint MaxFrameCombinerTimeout
        {
            get { throw new NotImplementedException(); }
        }

        public virtual uint FrameCombinerTimeout
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        public virtual UnitInfo FrameCombinerTimeoutUnitInfo
        {
            get { throw new NotImplementedException(); }
        }

        public virtual bool FrameCombinerExternalFlushAvailable
        {
            get { throw new NotImplementedException(); }
        }

        public virtual bool FrameCombinerExternalFlushEnabled
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        public virtual byte FrameCombinerExternalFlushInput
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        public virtual bool FrameCombinerInvertExternalFlushInput
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        public virtual bool DisableOverlapAvailable
        {
            get { throw new NotImplementedException(); }
        }

        public virtual bool DisableOverlap
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        public virtual bool ShutterFloorAvailable
        {
            get { throw new NotImplementedException(); }
        }

        public virtual uint MaxShutterFloor
        {
            get { throw new NotImplementedException(); }
        }

        public virtual uint MinShutterFloor
        {
            get { throw new NotImplementedException(); }
        }

        public virtual uint ShutterFloor
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        public virtual UnitInfo ShutterFloorUnitInfo
        {
            get { throw new NotImplementedException(); }
        }

        public virtual short TimeStampExponent
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        public virtual bool TimeStampReadable
        {
            get { throw new NotImplementedException(); }
        }

        public virtual ushort TimeStamp
        {
            get { throw new NotImplementedException(); }
        }

        public virtual bool ExposureModeAvailable
        {
            get { throw new NotImplementedException(); }
        }

        public virtual ExposureMode ExposureMode
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        public virtual bool PolarizedOutputAvailable
        {
            get { throw new NotImplementedException(); }
        }

        public virtual PolarizedOutput PolarizedOutput
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        public virtual bool ProfilometerMode
        {
            get { throw new NotImplementedException(); }
        }

        public virtual bool DequarteredMode
        {
            get { throw new NotImplementedException(); }
        }

        public virtual byte[] GetAvailableADCResolutions()
        {
            throw new NotImplementedException();
        }

        public virtual BinningMode[] GetAvailableBinningModes()
        {
            throw new NotImplementedException();
        }

        public virtual BinningProperty[] GetAvailableBinningProperties()
        {
            throw new NotImplementedException();
        }

        public virtual void SetEnabledBinningProperties(BinningProperty[] properties)
        {
            throw new NotImplementedException();
        }

        public virtual BinningProperty[] GetEnabledBinningProperties()
        {
            throw new NotImplementedException();
        }

        public virtual ColorCoding[] GetAvailableColorCoding()
        {
            throw new NotImplementedException();
        }

        public virtual byte[] GetAvailableHorizontalBinnings()
        {
            throw new NotImplementedException();
        }

        public virtual byte[] GetAvailableVerticalBinnings()
        {
            throw new NotImplementedException();
        }

        public virtual VideoModeDescriptor[] GetAvailableVideoModes()
        {
            throw new NotImplementedException();
        }

        public virtual byte[] GetAvailableFrameCombinerExternalFlushInputs()
        {
            throw new NotImplementedException();
        }

        public virtual void FrameCombinerFlush()
        {
            throw new NotImplementedException();
        }

        public virtual short[] GetAvailableTimeStampExponents()
        {
            throw new NotImplementedException();
        }

        public virtual ExposureMode[] GetAvailableExposureModes()
        {
            throw new NotImplementedException();
        }

        public virtual PolarizedOutput[] GetAvailablePolarizedOutputs()
        {
            throw new NotImplementedException();
        }

        #endregion
    }
}
