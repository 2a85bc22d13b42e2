/*
 * Checks ColorCoding as a byte-backed value with equality operators and range checks. Also checks
 * camera error messages, unit and mode formatting, and the exception types.
 */
using System;
using DalraVex;
using Xunit;

public class ValueTests
{
    [Fact]
    public void ColorCodingCastsCompareAndRange()
    {
        // The constructor and the byte cast map codes the same way: 4 is RGB24, 9 Raw8, 10 Raw16,
        // and BGR24 casts to 14.
        Assert.True(new ColorCoding(4) == ColorCoding.RGB24);
        Assert.True((ColorCoding)(byte)9 == ColorCoding.Raw8);
        Assert.Equal(14, (byte)ColorCoding.BGR24);
        Assert.True(ColorCoding.Mono8 != ColorCoding.Mono16);
        Assert.False(ColorCoding.Raw16 != new ColorCoding(10));
#pragma warning disable 618
        // Warning 618 is silenced because these obsolete aliases are used on purpose; each equals
        // its 24- or 32-bit name.
        Assert.True(ColorCoding.RGB8 == ColorCoding.RGB24 && ColorCoding.BGR8 == ColorCoding.BGR24 && ColorCoding.BGRA8 == ColorCoding.BGRA32);
#pragma warning restore 618
        Assert.True(ColorCoding.Undefined != ColorCoding.Mono8);
        // 18 is out of range. The byte of Undefined cannot be cast back either.
        Assert.Throws<ArgumentOutOfRangeException>(() => new ColorCoding(18));
        Assert.Throws<ArgumentOutOfRangeException>(() => (ColorCoding)(byte)ColorCoding.Undefined);
    }

    [Fact]
    public void OtherValues()
    {
        using (LiraCamera camera = new LiraCamera())
        {
            // The rejected camera index appears in the exception message.
            Assert.Contains("99", Assert.Throws<EltadorException>(() => camera.Camera = 99).Message);
            camera.Camera = 0;
            camera.ImageSize = new ImageSize(80, 60);
            Assert.Equal(80, camera.ImageSize.Width);
            Assert.Equal(60, camera.ImageSize.Height);
            Assert.Equal("Mode 1 (640 x 512)", camera.GetAvailableVideoModes()[1].ToString());
            Assert.Equal("1 MB/s", $"{camera.BandwidthLimitUnitInfo}");
        }
        Assert.IsAssignableFrom<EltadorException>(new AcqThreadException("no buffers"));
        Assert.IsAssignableFrom<EltadorException>(new LowSpeedException());
        Assert.Equal("Invalid video mode parameters", new VideoModeException().Message);
    }
}
