/*
 * Tests exercise the control interfaces of an open LiraCamera: user LUTs, user configuration,
 * calibration, sequencer, UART and profilometer thresholds. Each test writes settings, reads them
 * back through XML files, flash slots or the device, and expects EltadorException for indexes,
 * values or sizes out of range. Temporary files come from Path.GetTempFileName and are deleted at
 * the end.
 */
using System.IO;
using System.Linq;
using DalraVex;
using DalraVex.Interfaces;
using Xunit;

public class ControlTests
{
    [Fact]
    public void UserLutsAreWrittenPerIndex()
    {
        string file = Path.GetTempFileName();
        using (LiraCamera camera = new LiraCamera())
        {
            camera.Camera = 0;
            IUserLutControl lut = camera.UserLut;
            // top is the largest value an entry of LutWidth bits can hold; 10 bits give 1023.
            uint top = (1u << (int)lut.LutWidth) - 1;
            // A linear ramp from 0 to top over LutLength entries; multiplying before dividing
            // makes the last entry equal top exactly. For example, with 1024 entries and top 1023,
            // entry i is i * 1023 / 1023 = i.
            uint[] ramp = Enumerable.Range(0, (int)lut.LutLength).Select(i => (uint)i * top / (lut.LutLength - 1)).ToArray();
            // The same ramp scaled to 0 to 1 for the float overloads.
            float[] f = ramp.Select(v => v / (float)top).ToArray();
            // Writable LUT indexes run from 0 to NumberOfLuts - 1.
            Assert.True(lut.LutWritable(lut.NumberOfLuts - 1));
            Assert.False(lut.LutWritable(lut.NumberOfLuts));
            // Each indexed overload, single table, three channel tables, and their float forms,
            // gets its own slot. VolatileWrite takes no index.
            lut.Write(0, ramp); lut.Write(1, ramp, ramp, ramp); lut.Write(2, f); lut.Write(3, f, f, f);
            lut.VolatileWrite(ramp); lut.VolatileWrite(ramp, ramp, ramp); lut.VolatileWrite(f); lut.VolatileWrite(f, f, f);
            // LUT files hold one line per entry, with three values or with one; slots 4 and 5 take
            // one form each.
            File.WriteAllLines(file, ramp.Select(v => v + " " + v + " " + v));
            lut.Write(4, file);
            File.WriteAllLines(file, ramp.Select(v => v.ToString()));
            lut.Write(5, file);

            // Refused: two numbers a line, no file, no such LUT, a short LUT, values too large.
            File.WriteAllLines(file, ramp.Select(v => v + " " + v));
            Assert.Throws<EltadorException>(() => lut.Write(4, file));
            File.Delete(file);
            Assert.Throws<EltadorException>(() => lut.Write(4, file));
            Assert.Throws<EltadorException>(() => lut.Write(lut.NumberOfLuts, ramp));
            Assert.Throws<EltadorException>(() => lut.Write(0, new uint[10]));
            // Adding 1 makes the last entry top + 1, one past LutWidth bits, and doubling the
            // floats makes the last one 2.
            Assert.Throws<EltadorException>(() => lut.VolatileWrite(ramp.Select(v => v + 1).ToArray()));
            Assert.Throws<EltadorException>(() => lut.Write(0, f.Select(v => v * 2).ToArray()));
        }
    }

    [Fact]
    public void UserConfigRestoresSettings()
    {
        string file = Path.GetTempFileName();
        using (LiraCamera camera = new LiraCamera())
        {
            camera.Camera = 0;
            IUserConfig config = camera.UserConfig;
            camera.FrameRate = 12;
            camera.ImageSizeX = (ushort)(camera.MaxImageSizeX / 2);
            config.SaveXml(file);
            config.Save(1);
            camera.Init();
            Assert.NotEqual(12m, camera.FrameRate);
            config.LoadXml(file);
            Assert.Equal(12m, camera.FrameRate);
            Assert.Equal(camera.MaxImageSizeX / 2, camera.ImageSizeX);
            camera.Init();
            config.Load(1);
            Assert.Equal(12m, camera.FrameRate);
            config.Erase(1);
        }
        File.Delete(file);
    }

    [Fact]
    public void CalibrationGoesToXmlAndFlash()
    {
        string file = Path.GetTempFileName();
        using (LiraCamera camera = new LiraCamera())
        {
            camera.Camera = 0;
            ICalibrationControl cal = camera.Calibration;
            // After Init every DSNU entry holds one value. The test then writes distinct values i,
            // and PRNU alternating MaxPRNU and MinPRNU so both ends of the range are stored.
            cal.Init();
            ushort[] dsnu = cal.GetDSNU();
            Assert.True(dsnu.All(v => v == dsnu[0]));
            dsnu = dsnu.Select((v, i) => (ushort)i).ToArray();
            cal.SetDSNU(dsnu);
            double[] prnu = cal.GetPRNU().Select((v, i) => i % 2 == 0 ? cal.MaxPRNU : cal.MinPRNU).ToArray();
            cal.SetPRNU(prnu);
            cal.BlackLevelOffset = 7;
            cal.AutoBlackLevelOffset = cal.DefectPixelCorrectionEnabled = true;
            cal.SaveXml(file);
            cal.Save(cal.MaxFlashIndex);
            // Reset zeroes DSNU, and LoadXml must restore both tables exactly.
            cal.Reset();
            Assert.All(cal.GetDSNU(), v => Assert.Equal(0, v));
            cal.LoadXml(file);
            Assert.Equal(dsnu, cal.GetDSNU());
            Assert.Equal(prnu, cal.GetPRNU());

            // Flash outlives closing; opening applies power-on settings.
            camera.Close();
            camera.Camera = 0;
            // After reopening, offset is 0 and both flags are off. The saved values return only
            // through Load(MaxFlashIndex), and once that slot is erased, loading it throws.
            Assert.Equal(0u, cal.BlackLevelOffset);
            Assert.False(cal.AutoBlackLevelOffset || cal.DefectPixelCorrectionEnabled);
            cal.Load(cal.MaxFlashIndex);
            Assert.Equal(prnu, cal.GetPRNU());
            Assert.Equal(7u, cal.BlackLevelOffset);
            Assert.True(cal.AutoBlackLevelOffset && cal.DefectPixelCorrectionEnabled);
            cal.Erase(cal.MaxFlashIndex);
            Assert.Throws<EltadorException>(() => cal.Load(cal.MaxFlashIndex));

            // No index is slot 0.
            cal.Save();
            cal.Load(0);
            cal.Erase();
            Assert.Throws<EltadorException>(() => cal.Load());

            // Out-of-range inputs: an offset one above MaxBlackLevelOffset, a PRNU of the right
            // length filled with zeros, and a DSNU of a single entry.
            Assert.Throws<EltadorException>(() => cal.BlackLevelOffset = cal.MaxBlackLevelOffset + 1);
            Assert.Throws<EltadorException>(() => cal.SetPRNU(new double[prnu.Length]));
            Assert.Throws<EltadorException>(() => cal.SetDSNU(new ushort[1]));
        }
        File.Delete(file);
    }

    [Fact]
    public void LoadingWhatIsNotThereFails()
    {
        string file = Path.GetTempFileName();
        using (LiraCamera camera = new LiraCamera())
        {
            Assert.Throws<EltadorException>(() => camera.UserConfig.Save());
            camera.Camera = 0;
            camera.UserConfig.SaveXml(file);
            Assert.Throws<EltadorException>(() => camera.Calibration.LoadXml(file));
            File.Delete(file);
            Assert.Throws<EltadorException>(() => camera.UserConfig.LoadXml(file));
            Assert.Throws<EltadorException>(() => camera.Calibration.LoadXml(file));
            Assert.Throws<EltadorException>(() => camera.UserConfig.Load(1));
            Assert.Throws<EltadorException>(() => camera.UserConfig.Save((ushort)(camera.UserConfig.MaxFlashIndex + 1)));
        }
    }

    [Fact]
    public void SequencerPagesAdvanceAndWrap()
    {
        using (LiraCamera camera = new LiraCamera())
        {
            camera.Camera = 0;
            ISequencerControl seq = camera.Sequencer;
            // SoftwareReset moves to FirstPage 2. With Loop off, three increments stop at LastPage
            // 4 instead of reaching 2 + 3 = 5. With Loop on, the next increment wraps to
            // FirstPage.
            seq.FirstPage = 2;
            seq.LastPage = 4;
            seq.SoftwareReset();
            Assert.Equal(2, seq.Page);
            for (int i = 0; i < 3; i++) seq.SoftwareIncrement();
            Assert.Equal(4, seq.Page);
            seq.Loop = true;
            seq.SoftwareIncrement();
            Assert.Equal(2, seq.Page);
            Assert.Throws<EltadorException>(() => seq.LastPage = seq.MaxPage + 1);
        }
    }

    [Fact]
    public void UARTLoopsBack()
    {
        using (LiraCamera camera = new LiraCamera())
        {
            camera.Camera = 0;
            IUARTControl uart = camera.UART;
            // Sent bytes come back in the receive FIFO. Read(5) with one byte left returns just
            // that byte.
            uart.Send(new byte[] { 1, 2, 3 });
            Assert.Equal(3u, uart.RxFIFOLevel);
            Assert.Equal(new byte[] { 1, 2 }, uart.Read(2));
            Assert.Equal(new byte[] { 3 }, uart.Read(5));
            // Sending RxFIFOSize + 1 bytes leaves the FIFO full at RxFIFOSize, sets Overrun and
            // leaves the TX FIFO not empty. Reset clears all three.
            uart.Send(new byte[uart.RxFIFOSize + 1]);
            Assert.True(uart.Overrun && !uart.TxFIFOEmpty);
            Assert.Equal(uart.RxFIFOSize, uart.RxFIFOLevel);
            uart.Reset();
            Assert.False(uart.Overrun || !uart.TxFIFOEmpty);
            Assert.Equal(0u, uart.RxFIFOLevel);
            Assert.Throws<EltadorException>(() => uart.BaudRate = uart.MaxBaudRate + 1);
        }
    }

    [Fact]
    public void ProfilometerThresholds()
    {
        using (LiraCamera camera = new LiraCamera())
        {
            camera.Camera = 0;
            IProfilometerControl p = camera.Profilometer;
            // Arguments are left lower, right lower, then upper. The refused call with upper above
            // MaxThreshold is expected to change nothing, as the later check for 10, 20, 40 shows.
            p.SetThresholds(10, 20, 30);
            p.UpperThreshold = 40;
            Assert.Throws<EltadorException>(() => p.SetThresholds(1, 2, (ushort)(p.MaxThreshold + 1)));
            Assert.Equal(new ushort[] { 10, 20, 40 }, new[] { p.LeftLowerThreshold, p.RightLowerThreshold, p.UpperThreshold });
            // A precision one above the largest available one is refused.
            Assert.Throws<EltadorException>(() => p.Precision = (byte)(p.GetAvailablePrecisions().Max() + 1));
        }
    }
}
