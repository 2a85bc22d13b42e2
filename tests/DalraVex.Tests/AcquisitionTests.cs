using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Threading;
using DalraVex;
using Xunit;

public class AcquisitionTests
{
    static T Open<T>(T camera, int index = 0) where T : LiraCamera
    {
        camera.Camera = index;
        camera.ImageSizeX = 64;
        camera.ImageSizeY = 32;
        camera.FrameRate = 500;
        return camera;
    }

    static void Until(Func<bool> condition)
    {
        for (int i = 0; i < 200 && !condition(); i++) Thread.Sleep(10);
        Assert.True(condition());
    }

    [Fact]
    public void AcquireRunsWithItsEventsAndCounters()
    {
        using (LiraCamera camera = Open(new LiraCamera()))
        {
            int started = 0, stopped = 0, frames = 0, raw = 0;
            camera.AcquisitionStarted += (s, e) => started++;
            camera.AcquisitionStopped += (s, e) => stopped++;
            camera.FrameAcquired += (s, e) => frames++;
            camera.RawFrameAcquired += (s, e) => raw++;
            camera.Acquire = true;
            Assert.True(camera.Acquire);
            Until(() => camera.NumOfAcquiredFrames >= 5);
            Assert.True(camera.GetAcquiredFPS() > 0 && camera.GetFPS() > 0);
            Assert.True(camera.ResetNumOfAcquiredFrames() >= 5);
            Assert.True(camera.NumOfAcquiredFrames < 5);
            camera.Acquire = false;
            Assert.False(camera.Acquire);
            Assert.Equal(1, started);
            Assert.Equal(1, stopped);
            Assert.True(frames >= 5 && raw >= frames);
            Assert.Equal(0, camera.GetAcquiredFPS());
        }
    }

    [Fact]
    public void AcquireFailsWithoutCameraBuffersOrSuperSpeedAndStopsFromAHandler()
    {
        using (LiraCamera camera = new LiraCamera())
        {
            camera.Acquire = false;
            Assert.Throws<EltadorException>(() => camera.Acquire = true);
            Open(camera);
            camera.AllocFrames(0);
            Assert.Throws<AcqThreadException>(() => camera.Acquire = true);
            camera.AllocFrames(2);
            camera.AllocRawFrames(0);
            Assert.Throws<AcqThreadException>(() => camera.Acquire = true);
            camera.AllocRawFrames(2);
            int stopped = 0;
            camera.FrameAcquired += (s, e) => camera.Acquire = false;
            camera.AcquisitionStopped += (s, e) => stopped++;
            camera.Acquire = true;
            Until(() => stopped == 1);
            Assert.False(camera.Acquire);
        }
        CDalraVex.Bus.Plug("Lira slow", 10000009, false);
        try
        {
            using (LiraCamera camera = new LiraCamera())
            {
                camera.Camera = Array.FindIndex(camera.GetCameraList(), s => s.EndsWith("10000009"));
                Assert.Throws<LowSpeedException>(() => camera.Acquire = true);
            }
        }
        finally { CDalraVex.Bus.Unplug(10000009); }
    }

    [Fact]
    public void GetImageReturnsTheProcessedFrame()
    {
        using (LiraCamera camera = Open(new LiraCamera()))
        {
            Assert.Null(camera.GetImage(true));
            Assert.False(camera.GetImageData(new byte[camera.ImageLength], false));
            camera.Acquire = true;
            using (Bitmap bmp = camera.GetImage(true))
                Assert.True(bmp.Width == 64 && bmp.Height == 32 && bmp.PixelFormat == PixelFormat.Format8bppIndexed);
            Assert.Equal(64u * 32, camera.ImageDataLength);
            Assert.Equal(camera.ImageDataLength, camera.ImageLength);
            Assert.Equal((int)camera.ImageDataLength, camera.GetImageData(true).Length);
            BufferPtr ptr = camera.GetImagePtr(true);
            Assert.Equal(ptr.ToArray(), ptr.ToList());
            Assert.Equal(ptr.ToArray(), ptr.ToBitmapData());
            camera.Acquire = false;
            Assert.Null(camera.GetImagePtr(false));
        }
    }

    [Fact]
    public void ImageProcessingSettingsShapeTheImage()
    {
        using (LiraCamera camera = Open(new LiraCamera()))
        {
            camera.PatternGen.Enabled = true;
            camera.Acquire = true;
            // The pattern is a gradient along x and y.
            byte[] d = camera.GetImageData(true);
            Assert.Equal(1, (byte)(d[1] - d[0]));
            camera.Flip = FlipMode.Horizontal;
            camera.BitmapLineOrder = LineOrder.BottomToTop;
            camera.BitmapColorCoding = ColorCoding.BGRA32;
            Assert.Equal(64u * 32 * 4, camera.ImageDataLength);
            camera.Acquire = false;
            camera.Acquire = true;
            d = camera.GetImageData(true);
            Assert.Equal(255, (byte)(d[4] - d[0]));
            Assert.Equal(255, (byte)(d[64 * 4] - d[0]));
            Assert.Equal(255, d[3]);
            camera.Rotate = RotateMode.R90;
            camera.Acquire = false;
            camera.Acquire = true;
            using (Bitmap bmp = camera.GetImage(true))
                Assert.True(bmp.Width == 32 && bmp.Height == 64 && bmp.PixelFormat == PixelFormat.Format32bppArgb);
            Assert.Throws<EltadorException>(() => camera.BitmapColorCoding = ColorCoding.Mono16);
            Assert.Equal(4, camera.GetAvailableBitmapColorCoding().Length);
        }
    }

    [Fact]
    public void GetRawDataFollowsTheColorCoding()
    {
        using (LiraCamera camera = Open(new LiraCamera()))
        {
            camera.ColorCoding = ColorCoding.Mono16;
            camera.Acquire = true;
            Assert.Equal(64u * 32 * 2, camera.RawDataLength);
            Assert.Equal((int)camera.RawDataLength, camera.GetRawData(true).Length);
            Assert.True(camera.GetRawData(new byte[camera.RawDataLength], true));
            Assert.Equal(camera.RawDataLength, camera.GetRawDataPtr(true).Size);
        }
    }

    [Fact]
    public void ChunkDataFollowTheEnabledFields()
    {
        using (LiraCamera camera = Open(new LiraCamera()))
        {
            Assert.True(camera.ChunkDataAvailable);
            camera.EnableChunkData = true;
            camera.SetEnabledChunkDataFields(new[] { ChunkDataField.FrameNumber, ChunkDataField.LineNumber });
            Assert.Equal(new[] { ChunkDataField.FrameNumber, ChunkDataField.LineNumber }, camera.GetEnabledChunkDataFields());
            Assert.True(camera.ImageLength > camera.ImageDataLength);
            camera.Acquire = true;
            Assert.True(camera.GetImage(new byte[camera.ImageLength], true));
            Assert.Equal(32, camera.GetImageChunk(true).Second.Lines.Length);
            Assert.Equal(32, camera.GetRawDataChunk(true).Second.Lines.Length);
            camera.Acquire = false;
            camera.DisableChunkDataField(ChunkDataField.LineNumber);
            camera.EnableChunkDataField(ChunkDataField.FrameTimeStamp);
            camera.Acquire = true;
            Pair<byte[], ChunkData> pair = camera.GetImageDataChunk(true);
            Assert.Equal((int)camera.ImageDataLength, pair.First.Length);
            Assert.Empty(pair.Second.Lines);
        }
    }

    [Fact]
    public void SaveImageWritesJpegOrBitmap()
    {
        string jpg = Path.GetTempFileName() + ".jpg", bmp = Path.GetTempFileName() + ".bmp";
        using (LiraCamera camera = Open(new LiraCamera()))
        {
            Assert.False(camera.SaveImage(jpg, false));
            camera.Acquire = true;
            Assert.True(camera.SaveImage(jpg) && camera.SaveImage(bmp));
        }
        using (Bitmap a = new Bitmap(jpg))
        using (Bitmap b = new Bitmap(bmp))
        {
            Assert.True(a.RawFormat.Equals(ImageFormat.Jpeg) && a.Width == 64 && a.Height == 32);
            Assert.True(b.RawFormat.Equals(ImageFormat.Bmp) && b.Width == 64 && b.Height == 32);
        }
        File.Delete(jpg);
        File.Delete(bmp);
    }

    [Fact]
    public void BurstKeepsTheNextFramesUntilAcquisitionStops()
    {
        using (LiraCamera camera = Open(new LiraCamera()))
        {
            camera.Acquire = true;
            camera.PrepareBurst(3);
            camera.PrepareRawBurst(2);
            Assert.Equal(3, camera.GetBurst().Length);
            BufferPtr[] raw = camera.GetRawBurst();
            Assert.True(raw.Length == 2 && raw[0].Size == camera.RawDataLength);
            camera.PrepareBurst(100000);
            BufferPtr[] late = new BufferPtr[1];
            Thread t = new Thread(() => late = camera.GetBurst());
            t.Start();
            camera.Acquire = false;
            t.Join();
            Assert.Null(late);
        }
    }

    [Fact]
    public void FullQueuesLoseFrames()
    {
        using (LiraCamera camera = Open(new LiraCamera()))
        {
            Assert.NotNull(camera.ImageBufferFifo);
            Assert.NotNull(camera.RawBufferFifo);
            int lost = 0;
            camera.FrameLost += (s, e) => lost++;
            camera.AllocFrames(1);
            camera.Acquire = true;
            Until(() => lost > 0);
            Assert.NotNull(camera.GetImagePtr(false));
        }
    }

    [Fact]
    public void LineScanCamerasAcquireFramesOfLines()
    {
        using (LinearCamera linear = new LinearCamera())
            Assert.True(linear.GetCameraList().All(s => s.StartsWith("Necta")));
        using (NectaCamera camera = new NectaCamera())
        {
            camera.Camera = 0;
            camera.ImageSizeY = 10;
            camera.LinePeriod = 1000;
            camera.Acquire = true;
            using (Bitmap bmp = camera.GetImage(true))
                Assert.True(bmp.Width == 4096 && bmp.Height == 10);
            Until(() => camera.NumOfAcquiredFrames > 5);
            Assert.InRange(camera.GetAcquiredFPS(), 20, 110);
        }
    }
}
