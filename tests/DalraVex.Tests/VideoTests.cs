/*
 * Tests format handling on LiraCamera and NectaCamera: video modes, colour codings, region of
 * interest, binning, timing limits, the frame combiner, time stamps, sensor output modes and frame
 * contents. Invalid settings throw VideoModeException and leave the earlier value in place. Image
 * sizes live in two views: ImageSize counts 8-column and 2-row units, while ImageSizeX and
 * ImageSizeY count pixels.
 */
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
            // Only accepted changes raise FormatChanged: the mode and coding changes give 2, and
            // the rejected ones add nothing.
            camera.FormatChanged += (s, e) => changes++;
            VideoModeDescriptor[] modes = camera.GetAvailableVideoModes();
            Assert.Equal(512, modes[1].MaxImageSizeY);
            Assert.Equal(new[] { ColorCoding.Mono8, ColorCoding.Mono16 }, modes[0].ColorCodingArray);
            camera.VideoMode = 1;
            Assert.Equal(640, camera.MaxImageSizeX);
            Assert.Equal(512, camera.ImageSizeY);
            Assert.True(camera.Monochromatic);
            Assert.Equal(ColorCoding.Mono8, camera.ColorCoding);
            camera.ColorCoding = ColorCoding.Mono16;
            Assert.Equal(2, changes);
            camera.ADCResolution = camera.MaxADCResolution;
            Assert.Equal(12, camera.ADCResolution);
            Assert.Throws<VideoModeException>(() => camera.VideoMode = 2);
            Assert.Throws<VideoModeException>(() => camera.ColorCoding = ColorCoding.RGB24);
            Assert.Equal(2, changes);
            // Init returns to mode 0 and the full 1280-pixel width.
            camera.Init();
            Assert.Equal(1280, camera.MaxImageSizeX);
            // Index 1 is a colour camera: Raw8 by default, RGB24 allowed, Mono8 refused.
            camera.Camera = 1;
            Assert.False(camera.Monochromatic);
            Assert.Equal(ColorCoding.Raw8, camera.ColorCoding);
            camera.ColorCoding = ColorCoding.RGB24;
            Assert.Throws<VideoModeException>(() => camera.ColorCoding = ColorCoding.Mono8);
        }
    }

    [Fact]
    public void FramesFollowTheFormatAndThePatternGenerator()
    {
        using (LiraCamera camera = new LiraCamera())
        {
            camera.Camera = 0;
            camera.ImageSize = new ImageSize(8, 16);
            camera.FrameRate = 500;
            camera.Acquire = true;
            // ImageSize (8, 16) means 64 x 32 pixels, one byte each in Mono8, so 2048 bytes; equal
            // neighbours show the flat frame.
            byte[] d = camera.GetRawData(true);
            Assert.True(d.Length == 64 * 32 && d[1] == d[0]);
            camera.PatternGen.Enabled = true;
            camera.ImageSizeX = 32;
            // Frames queued before the resize keep the old size, so up to 50 frames are read until
            // a 32 x 32 one appears. The pattern generator makes neighbouring bytes differ by 1,
            // modulo 256.
            for (int i = 0; i < 50 && d.Length != 32 * 32; i++) d = camera.GetRawData(true);
            Assert.True(d.Length == 32 * 32 && (byte)(d[1] - d[0]) == 1);
        }
    }

    [Fact]
    public void RegionOfInterest()
    {
        using (LiraCamera camera = new LiraCamera())
        {
            camera.Camera = 0;
            // 80 x 240 units become 640 x 480 pixels.
            camera.ImageSize = new ImageSize(80, 240);
            Assert.Equal(640, camera.ImageSizeX);
            Assert.Equal(480, camera.ImageSizeY);
            // Start X 640 plus width 640 reaches 1280, and start Y 544 plus 480 reaches 1024, so
            // both fit exactly.
            camera.ImageStartX = 640;
            camera.ImageStartY = (ushort)(1024 - 480);
            Assert.Equal(80, camera.ImageSize.Width);
            // 648 would overrun the sensor. 636 and a start Y of 1 fit within it but are refused,
            // consistent with the 8-column and 2-row steps. Width 0 is refused too.
            Assert.Throws<VideoModeException>(() => camera.ImageStartX = 648);
            Assert.Throws<VideoModeException>(() => camera.ImageSizeX = 636);
            Assert.Throws<VideoModeException>(() => camera.ImageStartY = 1);
            Assert.Throws<VideoModeException>(() => camera.ImageSizeX = 0);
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
            // Horizontal binning 2 halves the maximum width to 640 and resets the image width to
            // it. Vertical binning stays 1, so the binning is not isometric.
            camera.HorizontalBinning = 2;
            Assert.Equal(640, camera.MaxImageSizeX);
            Assert.Equal(640, camera.ImageSizeX);
            Assert.False(camera.IsometricBinning);
            Assert.Throws<VideoModeException>(() => camera.VerticalBinning = 3);
            Assert.Equal(1, camera.VerticalBinning);
            // After enabling every available property, the enabled list holds Centered alone.
            camera.SetEnabledBinningProperties(camera.GetAvailableBinningProperties());
            Assert.Equal(new[] { BinningProperty.Centered }, camera.GetEnabledBinningProperties());
            camera.SubsamplingControl.Mode = SubsamplingMode.Average;
            Assert.Equal(SubsamplingMode.Average, camera.SubsamplingControl.Mode);
        }
    }

    [Fact]
    public void Timing()
    {
        using (LiraCamera camera = new LiraCamera())
        {
            camera.Camera = 0;
            camera.FrameRate = 500;
            // Frame rate is a decimal in steps of 1 Hz.
            Assert.Equal(500m, camera.FrameRate);
            Assert.Equal("1 Hz", camera.FrameRateUnitInfo.ToString());
            Assert.Throws<VideoModeException>(() => camera.FrameRate = camera.MaxFrameRate + 1);
            Assert.Throws<VideoModeException>(() => camera.PacketSize = camera.MinPacketSize - 1);
            Assert.Throws<VideoModeException>(() => camera.ShutterFloor = camera.MaxShutterFloor + 1);
            // LiraCamera accepts rolling shutter; NectaCamera below refuses global shutter.
            camera.ExposureMode = ExposureMode.RollingShutter;
        }
        using (NectaCamera camera = new NectaCamera())
        {
            camera.Camera = 0;
            Assert.True(camera.LinePeriodAvailable);
            Assert.Equal(1024, camera.ImageSizeY);
            // NectaCamera sets the line period in microseconds and refuses values below its
            // minimum.
            camera.LinePeriod = 20;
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
            // The timeout unit is 10 microseconds with factor 10. A size of 0 and flush input 4
            // are refused; PIOPorts holds four pins.
            camera.FrameCombinerTimeout = camera.MaxFrameCombinerTimeout;
            camera.FrameCombinerFlush();
            UnitInfo unit = camera.FrameCombinerTimeoutUnitInfo;
            Assert.True(unit.ToString() == "10 us" && unit.Factor == 10);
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
            // Exponent -3 gives millisecond ticks, so 50 ms sleep should advance 40 to 1000. The
            // ushort cast keeps the difference right across wraparound.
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
            // LiraCamera accepts Pixel90 but not DOLP, and lacks profilometer, dequartered mode
            // and line delay. NectaCamera has line delay but no polarized output.
            camera.PolarizedOutput = PolarizedOutput.Pixel90;
            Assert.Equal(PolarizedOutput.Pixel90, camera.PolarizedOutput);
            Assert.Throws<VideoModeException>(() => camera.PolarizedOutput = PolarizedOutput.DOLP);
            Assert.False(camera.ProfilometerMode || camera.DequarteredMode || camera.LineDelay.Available);
        }
        using (NectaCamera camera = new NectaCamera())
        {
            camera.Camera = 0;
            Assert.True(camera.LineDelay.Available && !camera.PolarizedOutputAvailable);
        }
    }
}
