using System;
using System.Threading;
using DalraVex;
using Xunit;

public class VideoTests
{
    [Fact]
    public void VideoModeAndColorCoding()
    {
        using (LiraCamera camera = new LiraCamera())
        {
            camera.Camera = 0;
            int changes = 0;
            camera.FormatChanged += (s, e) => changes++;
            VideoModeDescriptor[] modes = camera.GetAvailableVideoModes();
            Assert.Equal("Mode 1 (640 x 512)", modes[1].ToString());
            Assert.Equal(new[] { ColorCoding.Mono8, ColorCoding.Mono16 }, modes[0].ColorCodingArray);
            camera.VideoMode = 1;
            Assert.Equal(640, camera.MaxImageSizeX);
            Assert.Equal(512, camera.ImageSizeY);
            Assert.True(camera.Monochromatic);
            Assert.Equal(ColorCoding.Mono8, camera.ColorCoding);
            camera.ColorCoding = ColorCoding.Mono16;
            Assert.Equal(ColorCoding.Mono16, camera.ColorCoding);
            Assert.Equal(2, changes);
            camera.ADCResolution = camera.MaxADCResolution;
            Assert.Equal(12, camera.ADCResolution);
            Assert.Throws<VideoModeException>(() => camera.VideoMode = 2);
            Assert.Throws<VideoModeException>(() => camera.ColorCoding = ColorCoding.RGB24);
            Assert.Equal(2, changes);
            camera.Init();
            Assert.Equal(1280, camera.MaxImageSizeX);
            camera.Camera = 1;
            Assert.False(camera.Monochromatic);
            Assert.Equal(ColorCoding.Raw8, camera.ColorCoding);
            camera.ColorCoding = ColorCoding.RGB24;
            Assert.Throws<VideoModeException>(() => camera.ColorCoding = ColorCoding.Mono8);
        }
    }

    [Fact]
    public void RegionOfInterest()
    {
        using (LiraCamera camera = new LiraCamera())
        {
            camera.Camera = 0;
            camera.ImageSize = new ImageSize(80, 240);
            Assert.Equal(640, camera.ImageSizeX);
            Assert.Equal(480, camera.ImageSizeY);
            camera.ImageStartX = 640;
            camera.ImageStartY = (ushort)(1024 - 480);
            Assert.Equal(80, camera.ImageSize.Width);
            Assert.Throws<VideoModeException>(() => camera.ImageStartX = 648);
            Assert.Throws<VideoModeException>(() => camera.ImageSizeX = 648);
            Assert.Throws<VideoModeException>(() => camera.ImageStartY = 1);
            Assert.Throws<VideoModeException>(() => camera.ImageSizeX = 4);
            Assert.Throws<VideoModeException>(() => camera.ImageSize = new ImageSize(161, 1));
            Assert.Equal(640, camera.ImageSizeX);
            Assert.Equal(640, camera.ImageStartX);
        }
    }

    [Fact]
    public void BinningAndSubsampling()
    {
        using (LiraCamera camera = new LiraCamera())
        {
            camera.Camera = 0;
            camera.ImageSizeX = 64;
            camera.HorizontalBinning = 2;
            Assert.Equal(640, camera.MaxImageSizeX);
            Assert.Equal(640, camera.ImageSizeX);
            Assert.False(camera.IsometricBinning);
            Assert.Throws<VideoModeException>(() => camera.VerticalBinning = 3);
            Assert.Equal(1, camera.VerticalBinning);
            camera.SetEnabledBinningProperties(camera.GetAvailableBinningProperties());
            Assert.Equal(new[] { BinningProperty.Centered }, camera.GetEnabledBinningProperties());
            camera.BinningMode = BinningMode.Average;
            Assert.Equal(BinningMode.Average, camera.BinningMode);
            Assert.True(camera.SubsamplingControl.Available);
            camera.SubsamplingControl.Mode = SubsamplingMode.Average;
            Assert.Equal(SubsamplingMode.Average, camera.SubsamplingControl.Mode);
        }
        using (NectaCamera camera = new NectaCamera())
        {
            camera.Camera = 0;
            Assert.Equal(new byte[] { 1 }, camera.GetAvailableVerticalBinnings());
            Assert.False(camera.SubsamplingControl.Available);
        }
    }

    [Fact]
    public void Timing()
    {
        using (LiraCamera camera = new LiraCamera())
        {
            camera.Camera = 0;
            Assert.True(camera.FrameRateAvailable);
            camera.FrameRate = 500;
            Assert.Equal(500m, camera.FrameRate);
            Assert.Equal("1 Hz", camera.FrameRateUnitInfo.ToString());
            Assert.Throws<VideoModeException>(() => camera.FrameRate = camera.MaxFrameRate + 1);
            Assert.Throws<VideoModeException>(() => camera.PacketSize = camera.MinPacketSize - 1);
            Assert.Throws<VideoModeException>(() => camera.ShutterFloor = camera.MaxShutterFloor + 1);
            camera.ExposureMode = ExposureMode.RollingShutter;
            Assert.Equal(ExposureMode.RollingShutter, camera.ExposureMode);
            camera.PreserveRates = camera.DisableOverlap = true;
            Assert.True(camera.PreserveRates && camera.DisableOverlap);
        }
        using (NectaCamera camera = new NectaCamera())
        {
            camera.Camera = 0;
            Assert.True(camera.LinePeriodAvailable);
            Assert.Equal(1024, camera.ImageSizeY);
            camera.LinePeriod = 20;
            Assert.Equal(20u, camera.LinePeriod);
            Assert.Equal("1 us", camera.LinePeriodUnitInfo.ToString());
            Assert.Throws<VideoModeException>(() => camera.LinePeriod = camera.MinLinePeriod - 1);
            Assert.Throws<VideoModeException>(() => camera.ExposureMode = ExposureMode.GlobalShutter);
        }
    }

    [Fact]
    public void FrameCombiner()
    {
        using (LiraCamera camera = new LiraCamera())
        {
            camera.Camera = 0;
            camera.FrameCombinerSize = 4;
            camera.FrameCombinerTimeout = camera.MaxFrameCombinerTimeout;
            camera.FrameCombinerExternalFlushEnabled = camera.FrameCombinerInvertExternalFlushInput = true;
            camera.FrameCombinerExternalFlushInput = 3;
            camera.FrameCombinerFlush();
            Assert.Equal(4, camera.FrameCombinerSize);
            Assert.Equal("10 us", camera.FrameCombinerTimeoutUnitInfo.ToString());
            Assert.Throws<VideoModeException>(() => camera.FrameCombinerSize = 0);
            Assert.Throws<VideoModeException>(() => camera.FrameCombinerExternalFlushInput = 4);
        }
    }

    [Fact]
    public void TimeStampAdvances()
    {
        using (LiraCamera camera = new LiraCamera())
        {
            camera.Camera = 0;
            camera.TimeStampExponent = -3;
            ushort first = camera.TimeStamp;
            Thread.Sleep(50);
            Assert.InRange((ushort)(camera.TimeStamp - first), 40, 1000);
            Assert.Throws<VideoModeException>(() => camera.TimeStampExponent = 0);
        }
    }

    [Fact]
    public void SensorOutputModes()
    {
        using (LiraCamera camera = new LiraCamera())
        {
            camera.Camera = 0;
            camera.PolarizedOutput = PolarizedOutput.Pixel90;
            Assert.Equal(PolarizedOutput.Pixel90, camera.PolarizedOutput);
            Assert.Throws<VideoModeException>(() => camera.PolarizedOutput = PolarizedOutput.DOLP);
            Assert.False(camera.ProfilometerMode || camera.DequarteredMode || camera.LineDelay.Available);
            Assert.True(camera.PatternGen.Available);
            camera.PatternGen.Enabled = true;
            Assert.True(camera.PatternGen.Enabled);
        }
        using (NectaCamera camera = new NectaCamera())
        {
            camera.Camera = 0;
            camera.LineDelay.Enabled = true;
            camera.LineDelay.Direction = LineDelayDirection.Reverse;
            Assert.Equal(LineDelayDirection.Reverse, camera.LineDelay.Direction);
        }
    }
}
