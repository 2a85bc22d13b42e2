/*
 * Tests drive a LiraCamera, and in one case a NectaCamera, through acquisition. They start and
 * stop it with the Acquire property, read frames as bitmaps, byte arrays and BufferPtr views, and
 * shape them with flip, rotation, colour coding and chunk data. They also save images, take bursts
 * and lose frames when the queue is full. Open selects a camera by index and sets a 64 by 32 image
 * at 500 frames per second, so most size checks below count on those numbers. Frame counters keep
 * changing after Acquire returns, so Until polls for them. Devices plugged on the process-wide
 * CDalraVex.Bus are unplugged in a finally block so later tests see the usual list.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Threading;
using DalraVex;
using Xunit;

public class AcquisitionTests
{
    /// <summary>
    /// Camera is set first because assigning it opens the device (DeviceTests shows IsOpen true
    /// afterwards), and the size and rate setters follow on that open device. The same instance is
    /// returned so the call can sit inside a using statement. Index 1 selects the colour camera
    /// used in ColorImagesKeepTheirChannels.
    /// </summary>
    static T Open<T>(T camera, int index = 0) where T : LiraCamera
    {
        camera.Camera = index;
        camera.ImageSizeX = 64;
        camera.ImageSizeY = 32;
        camera.FrameRate = 500;
        return camera;
    }

    /// <summary>
    /// Polls every 10 ms for at most 200 tries, about 2 seconds, then asserts once more. A
    /// condition that turns true during the last sleep still passes, and one that never does fails
    /// the test instead of hanging it.
    /// </summary>
    static void Until(Func<bool> condition)
    {
        for (int i = 0; i < 200 && !condition(); i++) Thread.Sleep(10);
        Assert.True(condition());
    }

    /// <summary>
    /// Each Acquire toggle must raise exactly one start and one stop event, and at least as many
    /// raw frames as processed frames must arrive. Once stopped, acquired FPS reads 0 and
    /// ResetNumOfAcquiredFrames returns at least the five frames counted.
    /// </summary>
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
            Until(() => camera.Acquire && camera.NumOfAcquiredFrames >= 5);
            Assert.True(camera.GetAcquiredFPS() > 0 && camera.GetFPS() > 0);
            camera.Acquire = false;
            Assert.True(!camera.Acquire && started == 1 && stopped == 1 && frames >= 5 && raw >= frames);
            Assert.True(camera.GetAcquiredFPS() == 0 && camera.ResetNumOfAcquiredFrames() >= 5);
            // With a software frame-start trigger, no frame comes until SoftwareTrigger is called.
            // The overloads without an argument return null well inside one second despite the
            // 5000 ms ImageTimeout, while GetImagePtr(true) gives up after the 100 ms timeout set
            // next.
            camera.FrameStartTrigger.Enabled = true;
            camera.FrameStartTrigger.Source = TriggerSource.Software;
            camera.Acquire = true;
            camera.ImageTimeout = 5000;
            Stopwatch watch = Stopwatch.StartNew();
            Assert.True(camera.GetImage() == null && camera.GetRawDataPtr() == null && watch.ElapsedMilliseconds < 1000);
            camera.ImageTimeout = 100;
            Assert.Null(camera.GetImagePtr(true));
            // The counter was reset above, so one trigger must leave NumOfAcquiredFrames at
            // exactly 1.
            camera.SoftwareTrigger();
            Assert.NotNull(camera.GetImagePtr(true));
            Assert.Equal(1u, camera.NumOfAcquiredFrames);
        }
    }

    /// <summary>
    /// Starting fails in a fixed order of what is missing: EltadorException with no camera open,
    /// and AcqThreadException with zero image frames or zero raw frames allocated.
    /// LowSpeedException is raised for a device whose SuperSpeed is false.
    /// </summary>
    [Fact]
    public void AcquireFailsWithoutCameraBuffersOrSuperSpeedAndStopsFromHandler()
    {
        using (LiraCamera camera = new LiraCamera())
        {
            // Setting false while not acquiring does not throw; only starting checks these
            // preconditions.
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
            // Stopping from inside the FrameAcquired handler is allowed. The stop is observed
            // through AcquisitionStopped, so Until waits for it instead of assuming it happened
            // before Acquire = true returned.
            camera.FrameAcquired += (s, e) => camera.Acquire = false;
            camera.AcquisitionStopped += (s, e) => stopped++;
            camera.Acquire = true;
            Until(() => stopped == 1);
            Assert.False(camera.Acquire);
        }
        // The third Plug argument false gives a device whose SuperSpeed is false, as DeviceTests
        // also shows. finally unplugs it because every test shares the bus.
        CDalraVex.Bus.Plug("Lira slow", 10000009, false);
        try
        {
            using (LiraCamera camera = new LiraCamera())
            {
                // The plugged device is located by its serial suffix rather than by an assumed
                // position in the list.
                camera.Camera = Array.FindIndex(camera.GetCameraList(), s => s.EndsWith("10000009"));
                Assert.Throws<LowSpeedException>(() => camera.Acquire = true);
            }
        }
        finally { CDalraVex.Bus.Unplug(10000009); }
    }

    /// <summary>
    /// Before acquiring, GetImage(true) returns null and GetImageData returns false. Once running,
    /// the bitmap is 8-bit indexed at 64 by 32, matching an ImageDataLength of 64 * 32 = 2048
    /// bytes. After stopping, GetImagePtr(false) returns null again.
    /// </summary>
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
            // ImageLength, not ImageDataLength, sizes the returned array; the two differ once
            // chunk data is on, as ChunkDataFollowTheEnabledFields shows.
            Assert.Equal((int)camera.ImageLength, camera.GetImageData(true).Length);
            BufferPtr ptr = camera.GetImagePtr(true);
            // All three BufferPtr conversions must yield the same bytes.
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
            // With PatternGen on, neighbouring pixels differ by 1. The byte cast makes a step from
            // 255 to 0 count as 1 too.
            camera.PatternGen.Enabled = true;
            camera.Acquire = true;
            byte[] d = camera.GetImageData(true);
            Assert.Equal(1, (byte)(d[1] - d[0]));
            // Flip, line order and colour coding are set while acquiring. ImageDataLength changes
            // at once to four bytes per pixel, 8192, and the test restarts acquisition before
            // reading frames in the new layout.
            camera.Flip = FlipMode.Horizontal;
            camera.BitmapLineOrder = LineOrder.BottomToTop;
            camera.BitmapColorCoding = ColorCoding.BGRA32;
            Assert.Equal(64u * 32 * 4, camera.ImageDataLength);
            camera.Acquire = false;
            camera.Acquire = true;
            d = camera.GetImageData(true);
            // After the horizontal flip and bottom-to-top order, the asserts expect two neighbours
            // of the first pixel to be one less than it: the next BGRA pixel at offset 4 and the
            // pixel one row on at offset 64 * 4. Alpha, byte 3, must be 255.
            Assert.True(d[4] == (byte)(d[0] - 1) && d[64 * 4] == (byte)(d[0] - 1) && d[3] == 255);
            // A 90 degree rotation swaps the bitmap to 32 by 64. MaxProcessedFPS 50 caps processed
            // frames below 60 per second, while acquired FPS stays above 100 because the camera
            // still runs at 500.
            camera.Rotate = RotateMode.R90;
            camera.MaxProcessedFPS = 50;
            camera.Acquire = false;
            camera.Acquire = true;
            Until(() => camera.GetFPS() > 0 && camera.GetFPS() < 60 && camera.GetAcquiredFPS() > 100);
            using (Bitmap bmp = camera.GetImage(true))
                Assert.True(bmp.Width == 32 && bmp.Height == 64 && bmp.PixelFormat == PixelFormat.Format32bppArgb);
            // Mono16 is refused as a bitmap colour coding, though GetRawDataFollowsTheColorCoding
            // accepts it for ColorCoding.
            Assert.Throws<EltadorException>(() => camera.BitmapColorCoding = ColorCoding.Mono16);
        }
    }

    [Fact]
    public void ColorImagesKeepTheirChannels()
    {
        using (LiraCamera camera = Open(new LiraCamera(), 1))
        {
            // With RGB24, bytes 0, 1 and 2 are red, green and blue, since Color.FromArgb(d[0],
            // d[1], d[2]) must equal the pixel at (5, 5). This pattern has green above red above
            // blue.
            camera.BitmapColorCoding = ColorCoding.RGB24;
            camera.Acquire = true;
            byte[] d = camera.GetImageData(true);
            Assert.True(d[0] > d[2] && d[1] > d[0]);
            using (Bitmap bmp = camera.GetImage(true))
                Assert.Equal(Color.FromArgb(d[0], d[1], d[2]), bmp.GetPixel(5, 5));
        }
    }

    [Fact]
    public void GetRawDataFollowsTheColorCoding()
    {
        using (LiraCamera camera = Open(new LiraCamera()))
        {
            // Mono16 raw data takes two bytes per pixel, 64 * 32 * 2 = 4096. The bitmap made from
            // that pointer is still 8-bit indexed, and its pixel (5, 5) is expected to be the grey
            // level from ptr[1].
            camera.ColorCoding = ColorCoding.Mono16;
            camera.Acquire = true;
            Assert.Equal(64 * 32 * 2, camera.GetRawData(true).Length);
            Assert.True(camera.GetRawData(new byte[camera.RawDataLength], true));
            BufferPtr ptr = camera.GetRawDataPtr(true);
            // The raw pointer is taken before GetImage and checked after it, so fetching a
            // processed image is expected not to change its Size.
            camera.GetImage(true).Dispose();
            Assert.Equal(camera.RawDataLength, ptr.Size);
            using (Bitmap bmp = ptr.ToBitmap())
                Assert.True(bmp.PixelFormat == PixelFormat.Format8bppIndexed && bmp.GetPixel(5, 5) == Color.FromArgb(ptr[1], ptr[1], ptr[1]));
        }
    }

    [Fact]
    public void ChunkDataFollowTheEnabledFields()
    {
        using (LiraCamera camera = Open(new LiraCamera()))
        {
            // Once chunk data is on, ImageLength exceeds ImageDataLength, and both chunk getters
            // return 32 Lines entries, one per image row, while LineNumber is enabled. The enabled
            // fields come back in the order they were set.
            Assert.True(camera.ChunkDataAvailable);
            camera.EnableChunkData = true;
            camera.SetEnabledChunkDataFields(new[] { ChunkDataField.FrameNumber, ChunkDataField.LineNumber });
            Assert.Equal(new[] { ChunkDataField.FrameNumber, ChunkDataField.LineNumber }, camera.GetEnabledChunkDataFields());
            camera.Acquire = true;
            Assert.True(camera.ImageLength > camera.ImageDataLength && camera.GetImage(new byte[camera.ImageLength], true));
            Assert.Equal(32, camera.GetImageChunk(true).Second.Lines.Length);
            Assert.Equal(32, camera.GetRawDataChunk(true).Second.Lines.Length);
            camera.Acquire = false;
            // The field set is changed with acquisition stopped. Without LineNumber, Lines is
            // empty, and GetImageDataChunk returns only ImageDataLength bytes of pixels.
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
        // GetTempFileName plus an extension gives the target name. RawFormat, read back from the
        // files, confirms that each file was written in the format its extension names. Before
        // acquiring, SaveImage with false returns false.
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
            // The next 3 processed and 2 raw frames are kept, and GetBurst waits for them. A burst
            // of 100000 frames at 500 fps would take 200 seconds, so stopping acquisition ends the
            // wait and the thread stores null over its one-element array.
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
            // Both FIFOs exist before acquiring. With one image frame allocated the queue fills
            // and FrameLost fires, yet GetImagePtr(false) still returns a frame.
            Assert.True(camera.ImageBufferFifo != null && camera.RawBufferFifo != null);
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
        // LinearCamera lists only the Necta device, and DeviceTests shows LiraCamera lists no
        // Necta. A NectaCamera frame is 4096 pixels wide with ImageSizeY lines. The test accepts
        // 20 to 110 acquired frames per second for 10 lines at this LinePeriod.
        using (LinearCamera linear = new LinearCamera())
            Assert.Equal(new[] { "Necta 20000001" }, linear.GetCameraList());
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
