/*
 * Exercises the camera feature interface: integer and float values, auto, on and off flags,
 * limits, units and presence, colour correction, and features computed from live frames.
 * LiraCamera index 0 is monochrome, without white balance or a colour matrix. Index 1 has both,
 * and NectaCamera adds line-period features. Each test selects a camera through Camera before
 * touching any feature. NextFrames waits for new frames, so image-derived values reflect settings
 * made just before it.
 */
using System;
using System.Threading;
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
            // HighResShutter is ten times Shutter here: 2000 reads back as 20000, matching the "10
            // us" shutter unit checked in FeatureInquiry.
            Assert.Equal(20000f, camera.HighResShutter);
            Assert.Equal(40f, camera.Temperature);
            // Brightness tops out at 255, as FeatureInquiry shows, so 256 is rejected.
            Assert.Throws<EltadorException>(() => camera.Brightness = 256);
            camera.AutoExposure = true;
            Assert.True(camera.GetFeatureAuto(Feature.Shutter));
            // Brightness has no auto mode, so switching it to auto throws rather than being
            // ignored.
            Assert.Throws<EltadorException>(() => camera.SetFeatureAuto(Feature.Brightness, true));
            Assert.False(camera.GammaEnabled);
            // GammaEnabled mirrors the on flag that SetFeatureOn sets and SetFeatureOff clears.
            camera.SetFeatureOn(Feature.Gamma, true);
            Assert.True(camera.GammaEnabled);
            camera.SetFeatureOff(Feature.Gamma);
            Assert.False(camera.GetFeatureOn(Feature.Gamma));
            // Shutter may be written while acquiring; CDSGain may not.
            Assert.True(camera.GetFeatureWriteCapabilityDuringAcquisition(Feature.Shutter));
            Assert.False(camera.GetFeatureWriteCapabilityDuringAcquisition(Feature.CDSGain));
            // Init returns the features to their power-on state, undoing the shutter and
            // auto-exposure changes above.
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
            // The float value is kept exactly, while the integer view truncates it: 12.25 reads
            // back as 12.
            Assert.Equal(12.25f, camera.GetFeatureValueFloat(Feature.VirtualAngle));
            Assert.Equal(12u, camera.GetFeatureValue(Feature.VirtualAngle));
            // 46 is above the VirtualAngle float maximum of 45, and a float write to Brightness is
            // refused outright.
            Assert.Throws<EltadorException>(() => camera.SetFeatureValueFloat(Feature.VirtualAngle, 46f));
            Assert.Throws<EltadorException>(() => camera.SetFeatureValueFloat(Feature.Brightness, 3f));
        }
    }

    [Fact]
    public void FeatureInquiry()
    {
        using (LiraCamera camera = new LiraCamera())
        {
            camera.Camera = 0;
            Assert.Equal(255u, camera.GetFeatureMax(Feature.Brightness));
            Assert.Equal("10 us", camera.GetFeatureUnitInfo(Feature.Shutter).ToString());
            Assert.Equal(45f, camera.GetFeatureMaxFloat(Feature.VirtualAngle));
            Assert.False(camera.GetFeatureWriteCapability(Feature.Luma));
            Assert.True(camera.GetFeatureFloatCapability(Feature.Temperature));
            // Presence depends on the selected index: WhiteBalanceRed is absent on index 0, so its
            // setter throws, and present on index 1 along with one-push white balance.
            Assert.False(camera.GetFeaturePresence(Feature.WhiteBalanceRed));
            Assert.Throws<EltadorException>(() => camera.WhiteBalanceRed = 1200);
            Assert.False(camera.GetFeaturePresence(Feature.HighResLinePeriod));
            camera.Camera = 1;
            Assert.True(camera.GetFeaturePresence(Feature.WhiteBalanceRed));
            Assert.True(camera.GetFeatureOnePushCapability(Feature.WhiteBalance));
        }
        // NectaCamera index 0 is the reverse: it has HighResLinePeriod but no auto-exposure
        // reference and no light-meter ROI.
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
            // Index 0 has no colour correction, so even setting the offset throws.
            Assert.Throws<EltadorException>(() => camera.SetColorCorrectionOffset(new float[3]));
            camera.Gamma = 220;
            Assert.Equal(220u, camera.GetFeatureValue(Feature.Gamma));
            camera.PolarizedSaturationThresholdMin = 100;
            camera.PolarizedSaturationThresholdMax = 4000;
            Assert.Equal(100u, camera.PolarizedSaturationThresholdMin);
            Assert.Equal(4000u, camera.PolarizedSaturationThresholdMax);
            camera.Camera = 1;
            float[,] m = { { 1.5f, -0.25f, 0 }, { 0, 1, 0 }, { 0, -0.5f, 2 } };
            camera.SetColorCorrectionMatrix(m);
            Assert.Equal(m, camera.GetColorCorrectionMatrix());
            camera.SetColorCorrectionOffset(new float[] { 1, 2, 3 });
            Assert.Equal(new float[] { 1, 2, 3 }, camera.GetColorCorrectionOffset());
            // One coefficient above ColorCorrectionMatrixMaxCoefficient gets the whole matrix
            // rejected; a 2 x 3 array is rejected for its shape alone.
            m[2, 2] = camera.ColorCorrectionMatrixMaxCoefficient + 1;
            Assert.Throws<EltadorException>(() => camera.SetColorCorrectionMatrix(m));
            Assert.Throws<EltadorException>(() => camera.SetColorCorrectionMatrix(new float[2, 3]));
        }
    }

    /// <summary>
    /// Returns after the second FrameAcquired event, so at least one whole frame starts after the
    /// handler is attached. Interlocked guards the count in case events arrive on another thread. A
    /// wait longer than 2 seconds fails the test.
    /// </summary>
    static void NextFrames(LiraCamera camera)
    {
        int n = 0;
        ManualResetEventSlim done = new ManualResetEventSlim();
        EventHandler h = (s, e) => { if (Interlocked.Increment(ref n) == 2) done.Set(); };
        camera.FrameAcquired += h;
        Assert.True(done.Wait(2000));
        camera.FrameAcquired -= h;
    }

    [Fact]
    public void AutoExposureAndLuma()
    {
        using (LiraCamera camera = new LiraCamera())
        {
            camera.Camera = 0;
            Assert.True(camera.LightMeterROIAvailable);
            camera.SetLightMeterROI(100, 200, 640, 480);
            // With a 640-wide ROI, a start of 600 gives 1240, which fits the 1280-pixel sensor,
            // while 700 would give 1340.
            camera.LightMeterROIStartX = 600;
            Assert.Equal(600, camera.LightMeterROIStartX);
            Assert.Throws<EltadorException>(() => camera.LightMeterROIStartX = 700);
            // Luma reads 0 until a frame has been measured.
            Assert.Equal(0u, camera.Luma);
            camera.FrameRate = 500;
            camera.Acquire = true;
            NextFrames(camera);
            // 116 is the flat grey level at power-on settings; raising Brightness from 16 to 56
            // lifts Luma by the same 40, to 156.
            Assert.Equal(116u, camera.Luma);
            camera.Brightness = 56;
            NextFrames(camera);
            Assert.Equal(156u, camera.Luma);
            // Takes the current Luma as the auto-exposure reference.
            camera.AutoExposureRefSetPoint();
            Assert.Equal(156u, camera.AutoExposureRef);
            camera.Acquire = false;
        }
    }

    [Fact]
    public void WhiteBalanceFromChannelMeans()
    {
        using (LiraCamera camera = new LiraCamera())
        {
            camera.Camera = 1;
            // Before any frame exists there are no channel means, so white balance returns false.
            Assert.False(camera.WhiteBalance());
            camera.FrameRate = 500;
            camera.Acquire = true;
            NextFrames(camera);
            // One-push does nothing for Gain. For WhiteBalanceRed it sets red to 1247 and blue to
            // 1657 from the frame.
            Assert.False(camera.FeatureOnePush(Feature.Gain));
            Assert.True(camera.FeatureOnePush(Feature.WhiteBalanceRed));
            Assert.Equal(1247u, camera.WhiteBalanceRed);
            Assert.Equal(1657u, camera.WhiteBalanceBlue);
            // UB aliases blue and VR aliases red: writing UB changes WhiteBalanceBlue directly.
            Assert.Equal(camera.WhiteBalanceBlue, camera.WhiteBalanceUB);
            Assert.Equal(camera.WhiteBalanceRed, camera.WhiteBalanceVR);
            camera.WhiteBalanceUB = 1000;
            Assert.Equal(1000u, camera.WhiteBalanceBlue);
            NextFrames(camera);
            // A new white balance on fresh frames brings blue back to 1657.
            Assert.True(camera.WhiteBalance());
            Assert.Equal(1657u, camera.WhiteBalanceBlue);
            camera.Acquire = false;
            camera.Camera = 0;
            // Index 0 has no white balance, so the call returns false even after frames.
            Assert.False(camera.WhiteBalance());
        }
    }
}
