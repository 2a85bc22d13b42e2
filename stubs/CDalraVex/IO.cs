// Stand-in for the camera's I/O: PIO pins with their levels and edge events, the triggers, strobe,
// PLL, encoder and acquisition burst. It stores what it is given; a written pin changes its level.
using System.Linq;

namespace CDalraVex
{
    public unsafe partial struct LiraCamera
    {
        public bool PIOHighThresholdAvailable, PIOHighThreshold, PIOHighVoltageOutAvailable, PIOHighVoltageOut;
        public bool PIOShutdownAvailable, PIOShutdown, AcquisitionBurstAvailable;
        public uint MinAcquisitionBurstLength, MaxAcquisitionBurstLength, AcquisitionBurstLength;

        /// <summary>Power-on I/O settings, run by Init: every pin an input at low level, triggers off.</summary>
        partial void PowerOnIO()
        {
            PIOHighThresholdAvailable = PIOHighVoltageOutAvailable = PIOShutdownAvailable = AcquisitionBurstAvailable = true;
            PIOHighThreshold = PIOHighVoltageOut = PIOShutdown = false;
            MinAcquisitionBurstLength = AcquisitionBurstLength = 1;
            MaxAcquisitionBurstLength = 65535;
            Trigger = ITriggerControl.PowerOn(Self, true);
            AcquisitionStartTrigger = ITriggerControl.PowerOn(Self, true);
            FrameStartTrigger = ITriggerControl.PowerOn(Self, true);
            LineStartTrigger = ITriggerControl.PowerOn(Self, Model.LineScan);
            ExposureEndTrigger = ITriggerControl.PowerOn(Self, true);
            Strobe = new IStrobeControl { Camera = Self, Available = true, MaxStartDelay = 4095, MaxEndDelay = 4095 };
            PLL = new IPLLControl { Camera = Self, Available = true, Multiplier = 1, MinMultiplier = 1, MaxMultiplier = 64, Divisor = 1, MinDivisor = 1, MaxDivisor = 64 };
            Encoder = new IEncoderControl { Camera = Self, Available = true, ResetAvailable = true, InputB = 1, ResetSource = 1 };
            for (int i = 0; i < PIOPortCount; i++)
                PIOPorts[i] = new IPIOPort
                {
                    Camera = Self, Index = (byte)i, CustomOutputSourceAvailable = true, TerminationAvailable = true, DebounceAvailable = true,
                    MaxDebounceTime = 1000, InvertAvailable = true, PowerOffAvailable = true, SlowModeAvailable = true, OpenCollectorModeAvailable = true
                };
        }

        /// <summary>Pin n, or Error when the camera has no such pin.</summary>
        public int Pin(byte n, out IPIOPort* pin)
        {
            pin = n < PIOPortCount ? PIOPorts + n : null;
            return pin != null ? Status.Ok : Status.Fail(Status.Error, "There is no PIO pin " + n + ".");
        }

        public void PIOEventsReset()
        {
            for (int i = 0; i < PIOPortCount; i++)
                PIOPorts[i].ResetEvents();
        }

        /// <summary>The pins that an input (trigger, PLL, encoder) can be taken from.</summary>
        public uint[] Inputs()
        {
            return Enumerable.Range(0, PIOPortCount).Select(i => (uint)i).ToArray();
        }
    }

    public unsafe partial struct IPIOPort
    {
        public int Direction, Source;
        public byte CustomOutputSource;
        public ushort DebounceTime, MaxDebounceTime;
        public bool CustomOutputSourceAvailable, CustomOutputSourceEnabled, LastOutputValue, RisingEvent, FallingEvent;
        public bool TerminationAvailable, Termination, DebounceAvailable, InvertAvailable, Invert;
        public bool PowerOffAvailable, PowerOff, SlowModeAvailable, SlowMode, OpenCollectorModeAvailable, OpenCollectorMode;

        /// <summary>Drives the pin: a change of level sets its rising or falling event, and a rising edge on the encoder's input A counts.</summary>
        public void Write(bool value)
        {
            LastOutputValue = value;
            if (value == Value) return;
            Value = value;
            if (value) RisingEvent = true; else FallingEvent = true;
            if (value && Camera->Encoder.InputA == Index) Camera->Encoder.Count();
        }

        public void ResetEvents()
        {
            RisingEvent = FallingEvent = false;
        }

        public static int[] Directions() { return new[] { 0, 1 }; }
        public static int[] Sources() { return Enumerable.Range(0, 14).ToArray(); }
    }

    public unsafe partial struct ITriggerControl
    {
        public bool Available, DelayAvailable, EncoderDelayAvailable, EncoderIntervalAvailable;
        public bool DetectExternalInputEdge, InvertExternalInput, TriggerErrorsAvailable;
        public uint Delay, MaxDelay, EncoderDelay, MaxEncoderDelay, EncoderInterval, MinEncoderInterval, MaxEncoderInterval;
        public uint ExternalInput, TriggerErrors, Mode;

        internal static ITriggerControl PowerOn(LiraCamera* camera, bool available)
        {
            return new ITriggerControl
            {
                Camera = camera, Available = available, DelayAvailable = true, MaxDelay = 4095, EncoderDelayAvailable = true,
                MaxEncoderDelay = 65535, EncoderIntervalAvailable = true, EncoderInterval = 1, MinEncoderInterval = 1,
                MaxEncoderInterval = 65535, DetectExternalInputEdge = true, TriggerErrorsAvailable = true
            };
        }

        /// <summary>External and Software; a line-scan camera adds PLL, Encoder and EncoderOnce.</summary>
        public int[] Sources()
        {
            return Camera->LineScan ? new[] { 0, 1, 2, 3, 4 } : new[] { 0, 1 };
        }

        public int SetSource(int source)
        {
            if (!Sources().Contains(source)) return Status.Fail(Status.Error, "Trigger source " + source + " is not available.");
            Source = source;
            return Status.Ok;
        }

        /// <summary>The basic trigger's modes: 0 exposure set by the shutter, 1 exposure while the input is active.</summary>
        public static uint[] Modes() { return new uint[] { 0, 1 }; }
    }

    public unsafe partial struct IStrobeControl
    {
        public bool Available, Enabled;
        public uint StartDelay, MaxStartDelay, EndDelay, MaxEndDelay;
    }

    public unsafe partial struct IPLLControl
    {
        public bool Available, Locked;
        public int Source;
        public uint ExternalInput, Multiplier, MinMultiplier, MaxMultiplier, Divisor, MinDivisor, MaxDivisor;

        public static int[] Sources() { return new[] { 0, 1 }; }
    }

    public unsafe partial struct IEncoderControl
    {
        public bool Available, InvertDirection, IgnoreDirection, ResetAvailable, DetectResetExternalInputEdge, InvertResetExternalInput;
        public uint InputA, InputB, ResetExternalInput;
        public int ResetSource;

        /// <summary>One step for a rising edge on input A: forward, or back with InvertDirection.</summary>
        internal void Count()
        {
            CurrentPosition = unchecked(InvertDirection ? CurrentPosition - 1 : CurrentPosition + 1);
        }

        public void Reset()
        {
            CurrentPosition = 0;
        }

        public static int[] ResetSources() { return new[] { 0, 1 }; }
    }
}
