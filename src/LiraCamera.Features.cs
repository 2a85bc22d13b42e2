namespace DalraVex
{
    using System;
    using System.Collections.ObjectModel;
    using System.Drawing;
    using System.Windows.Forms;
    using DalraVex.Interfaces;

    public partial class LiraCamera
    {
        #region Interface IFeatureController Members

        public virtual bool AutoExposure
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        public virtual uint AutoExposureLimit
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        public virtual uint AutoExposureRef
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        public virtual bool LightMeterROIAvailable
        {
            get { throw new NotImplementedException(); }
        }

        public virtual ushort LightMeterROIStartX
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        public virtual ushort LightMeterROIStartY
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        public virtual ushort LightMeterROISizeX
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        public virtual ushort LightMeterROISizeY
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        public virtual uint Brightness
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        public virtual uint CDSGain
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        public virtual uint MaxFullWellCapacity
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        public virtual uint Contrast
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        public virtual uint DigitalGain
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        public virtual uint Gain
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        public virtual uint Gamma
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        public virtual bool GammaEnabled
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        public virtual uint Hue
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        public virtual uint LutIndex
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        public virtual uint Luma
        {
            get { throw new NotImplementedException(); }
        }

        public virtual uint Saturation
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        public virtual uint Sharpness
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        public virtual uint Shutter
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        public virtual float Temperature
        {
            get { throw new NotImplementedException(); }
        }

        public virtual float HighResShutter
        {
            get { throw new NotImplementedException(); }
        }

        public virtual float ShutterResolution
        {
            get { throw new NotImplementedException(); }
        }

        public virtual float HighResFramePeriod
        {
            get { throw new NotImplementedException(); }
        }

        public virtual float HighResLinePeriod
        {
            get { throw new NotImplementedException(); }
        }

        public virtual uint WhiteBalanceUB
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        public virtual uint WhiteBalanceVR
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        public virtual bool ColorCorrectionMatrixEnabled
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        public virtual uint EdgeDetectionThreshold
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        public virtual uint WhiteBalanceRed
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        public virtual uint WhiteBalanceGreen
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        public virtual uint WhiteBalanceBlue
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        public virtual uint PolarizedSaturationThresholdMin
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        public virtual uint PolarizedSaturationThresholdMax
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        public virtual void AutoExposureRefSetPoint()
        {
            throw new NotImplementedException();
        }

        public virtual void SetLightMeterROI(ushort startX, ushort startY, ushort sizeX, ushort sizeY)
        {
            throw new NotImplementedException();
        }

        public virtual bool WhiteBalance()
        {
            throw new NotImplementedException();
        }

        public virtual void SetFeatureValue(Feature feature, uint value)
        {
            throw new NotImplementedException();
        }

        public virtual bool GetFeatureWriteCapabilityDuringAcquisition(Feature feature)
        {
            throw new NotImplementedException();
        }

        public virtual uint GetFeatureValue(Feature feature)
        {
            throw new NotImplementedException();
        }

        public virtual void SetFeatureValueFloat(Feature feature, float value)
        {
            throw new NotImplementedException();
        }

        public virtual float GetFeatureValueFloat(Feature feature)
        {
            throw new NotImplementedException();
        }

        public virtual void SetFeatureAuto(Feature feature, bool value)
        {
            throw new NotImplementedException();
        }

        public virtual bool GetFeatureAuto(Feature feature)
        {
            throw new NotImplementedException();
        }

        public virtual void SetFeatureOn(Feature feature, bool value)
        {
            throw new NotImplementedException();
        }

        public virtual void SetFeatureOff(Feature feature)
        {
            throw new NotImplementedException();
        }

        public virtual bool GetFeatureOn(Feature feature)
        {
            throw new NotImplementedException();
        }

        public virtual bool FeatureOnePush(Feature feature)
        {
            throw new NotImplementedException();
        }

        public virtual void SetColorCorrectionMatrix(float[,] matrix)
        {
            throw new NotImplementedException();
        }

        public virtual float[,] GetColorCorrectionMatrix()
        {
            throw new NotImplementedException();
        }

        public virtual void SetColorCorrectionOffset(float[] offset)
        {
            throw new NotImplementedException();
        }

        public virtual float[] GetColorCorrectionOffset()
        {
            throw new NotImplementedException();
        }

        #endregion

        #region Interface IFeatureInquireable Members

        public virtual bool ColorCorrectionMatrixAvailable
        {
            get { throw new NotImplementedException(); }
        }

        public virtual float ColorCorrectionMatrixMaxCoefficient
        {
            get { throw new NotImplementedException(); }
        }

        public virtual float ColorCorrectionMatrixMinCoefficient
        {
            get { throw new NotImplementedException(); }
        }

        public virtual uint GetFeatureMax(Feature feature)
        {
            throw new NotImplementedException();
        }

        public virtual uint GetFeatureMin(Feature feature)
        {
            throw new NotImplementedException();
        }

        public virtual float GetFeatureMaxFloat(Feature feature)
        {
            throw new NotImplementedException();
        }

        public virtual float GetFeatureMinFloat(Feature feature)
        {
            throw new NotImplementedException();
        }

        public virtual bool GetFeaturePresence(Feature feature)
        {
            throw new NotImplementedException();
        }

        public virtual bool GetFeatureFloatCapability(Feature feature)
        {
            throw new NotImplementedException();
        }

        public virtual bool GetFeatureReadCapability(Feature feature)
        {
            throw new NotImplementedException();
        }

        public virtual bool GetFeatureWriteCapability(Feature feature)
        {
            throw new NotImplementedException();
        }

        public virtual bool GetFeatureAutoCapability(Feature feature)
        {
            throw new NotImplementedException();
        }

        public virtual bool GetFeatureOnOffCapability(Feature feature)
        {
            throw new NotImplementedException();
        }

        public virtual bool GetFeatureOnePushCapability(Feature feature)
        {
            throw new NotImplementedException();
        }

        public virtual UnitInfo GetFeatureUnitInfo(Feature feature)
        {
            throw new NotImplementedException();
        }

        #endregion
    }
}
