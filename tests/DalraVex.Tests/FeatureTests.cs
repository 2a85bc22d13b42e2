using System;
using DalraVex;
using Xunit;

public class FeatureTests
{
    [Fact]
    public void FeatureValues()
    {
        using (LiraCamera camera = new LiraCamera())
        {
            camera.Camera = 0;
            Assert.Equal(16u, camera.Brightness);
            camera.Shutter = 2000;
            Assert.Equal(2000u, camera.GetFeatureValue(Feature.Shutter));
            Assert.Equal(20000f, camera.HighResShutter);
            Assert.Equal(40f, camera.Temperature);
            Assert.Throws<EltadorException>(() => camera.Brightness = 256);
            camera.AutoExposure = true;
            Assert.True(camera.GetFeatureAuto(Feature.Shutter));
            Assert.Throws<EltadorException>(() => camera.SetFeatureAuto(Feature.Brightness, true));
            Assert.False(camera.GammaEnabled);
            camera.SetFeatureOn(Feature.Gamma, true);
            Assert.True(camera.GammaEnabled);
            camera.SetFeatureOff(Feature.Gamma);
            Assert.False(camera.GetFeatureOn(Feature.Gamma));
            Assert.True(camera.GetFeatureOn(Feature.Brightness));
            Assert.True(camera.GetFeatureWriteCapabilityDuringAcquisition(Feature.Shutter));
            Assert.False(camera.GetFeatureWriteCapabilityDuringAcquisition(Feature.CDSGain));
            camera.Init();
            Assert.Equal(1000u, camera.Shutter);
            Assert.False(camera.AutoExposure);
        }
    }

    [Fact]
    public void FloatFeatures()
    {
        using (LiraCamera camera = new LiraCamera())
        {
            camera.Camera = 0;
            camera.SetFeatureValueFloat(Feature.VirtualAngle, 12.25f);
            Assert.Equal(12.25f, camera.GetFeatureValueFloat(Feature.VirtualAngle));
            Assert.Equal(12u, camera.GetFeatureValue(Feature.VirtualAngle));
            Assert.Throws<EltadorException>(() => camera.SetFeatureValueFloat(Feature.VirtualAngle, 46f));
            Assert.Throws<EltadorException>(() => camera.SetFeatureValueFloat(Feature.Brightness, 3f));
            Assert.Equal(16f, camera.GetFeatureValueFloat(Feature.Brightness));
        }
    }

    [Fact]
    public void FeatureInquiry()
    {
        using (LiraCamera camera = new LiraCamera())
        {
            camera.Camera = 0;
            Assert.Equal(255u, camera.GetFeatureMax(Feature.Brightness));
            Assert.Equal(45f, camera.GetFeatureMaxFloat(Feature.VirtualAngle));
            Assert.Equal(1u, camera.GetFeatureMin(Feature.Shutter));
            Assert.Equal("10 us", camera.GetFeatureUnitInfo(Feature.Shutter).ToString());
            Assert.Equal(1e-5, camera.GetFeatureUnitInfo(Feature.Shutter).Factor, 12);
            Assert.True(camera.GetFeatureReadCapability(Feature.Luma));
            Assert.False(camera.GetFeatureWriteCapability(Feature.Luma));
            Assert.True(camera.GetFeatureFloatCapability(Feature.Temperature));
            Assert.True(camera.GetFeatureOnOffCapability(Feature.Gamma));
            Assert.True(camera.GetFeatureAutoCapability(Feature.Gain));
            Assert.True(camera.GetFeaturePresence(Feature.Temperature));
            Assert.False(camera.GetFeaturePresence(Feature.WhiteBalanceRed));
            Assert.False(camera.GetFeatureOnePushCapability(Feature.WhiteBalanceRed));
            Assert.Throws<EltadorException>(() => camera.WhiteBalanceRed = 1200);
            Assert.False(camera.GetFeaturePresence(Feature.HighResLinePeriod));
            camera.Camera = 1;
            Assert.True(camera.GetFeaturePresence(Feature.WhiteBalanceRed));
            Assert.True(camera.GetFeatureOnePushCapability(Feature.WhiteBalance));
        }
        using (NectaCamera camera = new NectaCamera())
        {
            camera.Camera = 0;
            Assert.True(camera.GetFeaturePresence(Feature.HighResLinePeriod));
            Assert.False(camera.GetFeaturePresence(Feature.AutoExposureRef));
            Assert.False(camera.LightMeterROIAvailable);
        }
    }

    [Fact]
    public void ColorCorrectionAndImageFeatures()
    {
        using (LiraCamera camera = new LiraCamera())
        {
            camera.Camera = 0;
            Assert.False(camera.ColorCorrectionMatrixAvailable);
            Assert.Throws<EltadorException>(() => camera.SetColorCorrectionOffset(new float[3]));
            camera.Gamma = 220;
            camera.EdgeDetectionThreshold = 50;
            Assert.Equal(220u, camera.GetFeatureValue(Feature.Gamma));
            Assert.Equal(50u, camera.EdgeDetectionThreshold);
            camera.PolarizedSaturationThresholdMin = 100;
            camera.PolarizedSaturationThresholdMax = 4000;
            Assert.Equal(100u, camera.PolarizedSaturationThresholdMin);
            Assert.Equal(4000u, camera.PolarizedSaturationThresholdMax);
            camera.Camera = 1;
            Assert.True(camera.ColorCorrectionMatrixAvailable);
            Assert.Equal(1f, camera.GetColorCorrectionMatrix()[1, 1]);
            float[,] m = { { 1.5f, -0.25f, 0 }, { 0, 1, 0 }, { 0, -0.5f, 2 } };
            camera.SetColorCorrectionMatrix(m);
            Assert.Equal(m, camera.GetColorCorrectionMatrix());
            camera.SetColorCorrectionOffset(new float[] { 1, 2, 3 });
            Assert.Equal(new float[] { 1, 2, 3 }, camera.GetColorCorrectionOffset());
            camera.ColorCorrectionMatrixEnabled = true;
            Assert.True(camera.ColorCorrectionMatrixEnabled);
            m[2, 2] = camera.ColorCorrectionMatrixMaxCoefficient + 1;
            Assert.Throws<EltadorException>(() => camera.SetColorCorrectionMatrix(m));
            Assert.Throws<EltadorException>(() => camera.SetColorCorrectionMatrix(new float[2, 3]));
        }
    }
}
