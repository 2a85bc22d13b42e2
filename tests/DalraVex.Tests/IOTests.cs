/*
 * Covers triggering, parallel I/O pins and the encoder on LiraCamera index 0, plus trigger sources
 * on NectaCamera. Software writes drive the pins. Each write also latches rising or falling event
 * flags and feeds the encoder, so the order of writes and resets decides every assert. Port
 * objects from PIOPorts share state with the index-based PIO methods.
 */
using System;
using System.Threading;
using DalraVex;
using DalraVex.Interfaces;
using Xunit;

public class IOTests
{
    [Fact]
    public void BasicTriggerGivesFramesOnlyAtSoftwareTrigger()
    {
        using (LiraCamera camera = new LiraCamera())
        {
            camera.Camera = 0;
            camera.FrameRate = 100;
            IBasicTriggerManager trigger = camera.Trigger;
            trigger.Source = TriggerSource.Software;
            trigger.Enabled = true;
            // A software trigger sent before Acquire yields no frame; the count is still 0 after
            // 100 ms.
            trigger.SoftwareTrigger();
            camera.Acquire = true;
            Thread.Sleep(100);
            Assert.Equal(0u, camera.NumOfAcquiredFrames);
            for (uint n = 1; n <= 2; n++)
            {
                trigger.SoftwareTrigger();
                // Each trigger must give exactly one frame: wait for the count to reach n, then
                // pause to see that no extra frame follows.
                Assert.True(SpinWait.SpinUntil(() => camera.NumOfAcquiredFrames >= n, 2000));
                Thread.Sleep(50);
                Assert.Equal(n, camera.NumOfAcquiredFrames);
            }
            trigger.Enabled = false;
            // With the trigger off the camera free-runs at 100 frames per second, so more than
            // three frames arrive within 2 seconds.
            Assert.True(SpinWait.SpinUntil(() => camera.NumOfAcquiredFrames > 3, 2000));
        }
    }

    [Fact]
    public void BasicPIOPinsAndEvents()
    {
        using (LiraCamera camera = new LiraCamera())
        {
            camera.Camera = 0;
            camera.PIOStatusWrite(2, true);
            Assert.True(camera.PIOStatusRead(2));
            // A low-to-high write latches a rising event and the following low write a falling
            // one; both stay set until PIOEventsReset.
            Assert.True(camera.PIORaisingEventOccurred(2));
            Assert.False(camera.PIOFallingEventOccurred(2));
            camera.PIOStatusWrite(2, false);
            Assert.True(camera.PIOFallingEventOccurred(2));
            camera.PIOEventsReset(2);
            camera.PIOStatusWrite(2, false);
            // Writing the level the pin already has creates no new event.
            Assert.False(camera.PIORaisingEventOccurred(2) || camera.PIOFallingEventOccurred(2));
            camera.PIOStatusWrite(3, true);
            // With no argument, the reset clears the events on every pin but leaves the pin levels
            // as they were.
            camera.PIOEventsReset();
            Assert.False(camera.PIORaisingEventOccurred(3));
            Assert.True(camera.PIOStatusRead(3));
            Assert.True(camera.StrobeAvailable);
        }
    }

    [Fact]
    public void PIOPortsAndPowerOn()
    {
        using (LiraCamera camera = new LiraCamera())
        {
            camera.Camera = 0;
            IPIOPort port = camera.PIOPorts[1];
            Assert.Equal(4, camera.PIOPorts.Count);
            Assert.Equal(1, port.Index);
            port.Direction = IODirection.Output;
            port.Value = true;
            Assert.True(camera.PIOStatusRead(1));
            // LastOutputValue reports the level written through the port.
            Assert.True(port.RisingEvent && port.LastOutputValue);
            camera.PIOEventsReset(1);
            Assert.False(port.RisingEvent);
            // Init returns port 1 to an input reading low.
            camera.Init();
            Assert.False(port.Value);
            Assert.Equal(IODirection.Input, port.Direction);
        }
    }

    [Fact]
    public void PIOAndTriggerErrors()
    {
        using (LiraCamera camera = new LiraCamera())
        using (NectaCamera necta = new NectaCamera())
        {
            camera.Camera = 0;
            // The port count is one past the last valid pin index.
            byte bad = (byte)camera.PIOPorts.Count;
            Assert.Throws<EltadorException>(() => camera.PIOStatusRead(bad));
            Assert.Throws<EltadorException>(() => camera.PIOStatusWrite(bad, true));
            // Encoder is refused on the basic trigger and PLL on frame start. After both refusals
            // the basic trigger still reports External.
            Assert.Throws<EltadorException>(() => camera.Trigger.Source = TriggerSource.Encoder);
            Assert.Throws<EltadorException>(() => camera.FrameStartTrigger.Source = TriggerSource.PLL);
            Assert.Equal(TriggerSource.External, camera.Trigger.Source);
            necta.Camera = 0;
            // The NectaCamera line-start trigger does accept Encoder.
            necta.LineStartTrigger.Source = TriggerSource.Encoder;
            Assert.Equal(TriggerSource.Encoder, necta.LineStartTrigger.Source);
        }
    }

    [Fact]
    public void EncoderCountsAndResets()
    {
        using (LiraCamera camera = new LiraCamera())
        {
            camera.Camera = 0;
            IEncoderControl encoder = camera.Encoder;
            // The position counts rising edges on pin 0. Two pulses give 2. After inverting the
            // direction, the next rising edge counts down to 1.
            encoder.InputA = 0;
            for (int i = 0; i < 2; i++)
            {
                camera.PIOStatusWrite(0, true);
                camera.PIOStatusWrite(0, false);
            }
            Assert.Equal(2u, encoder.CurrentPosition);
            encoder.InvertDirection = true;
            camera.PIOStatusWrite(0, true);
            Assert.Equal(1u, encoder.CurrentPosition);
            encoder.Reset();
            Assert.Equal(0u, encoder.CurrentPosition);
        }
    }
}
