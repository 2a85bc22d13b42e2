/*
 * Builds a LiraCamera around a native device pointer, hooks managed callbacks into it, and creates
 * control wrappers that point at fields inside that native object. The IDevice members then
 * forward to the device: opening by index, identity queries, transfer and bandwidth settings,
 * temperature monitoring and register access. Register reads and writes pass through a byte
 * buffer, which Buffer.BlockCopy converts to or from the typed arrays. _DeleteVideoController
 * disposes the wrappers and the cached frame wrappers, deletes the native object and nulls both
 * pointers, after which CanDispose is false.
 */
namespace DalraVex
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Runtime.InteropServices;
    using DalraVex.Interfaces;

    public partial class LiraCamera
    {
        #region Construction

        /// <summary>
        /// Every wrapper here holds the address of a field inside the native device, so it can be
        /// used only while that device exists.
        /// </summary>
        private PatternGenControl m_PatternGen;
        private LineDelayControl m_LineDelay;
        private SubsamplingModeControl m_SubsamplingControl;
        private TriggerControl m_AcquisitionStartTrigger;
        private TriggerControl m_FrameStartTrigger;
        private TriggerControl m_LineStartTrigger;
        private TriggerControl m_ExposureEndTrigger;
        private StrobeControl m_Strobe;
        private PLLControl m_PLL;
        private EncoderControl m_Encoder;
        private CalibrationControl m_Calibration;
        private SequencerControl m_Sequencer;
        private UARTControl m_UART;
        private ProfilometerControl m_Profilometer;
        /// <summary>
        /// Read-only view with one PIOPort for each native port, in native index order.
        /// </summary>
        private ReadOnlyCollection<IPIOPort> m_PIOPorts;

        unsafe public LiraCamera()
            : this(CDalraVex.LiraCamera.New())
        {
        }

        /// <summary>
        /// Registers the ten callbacks with the native camera and creates every control wrapper.
        /// </summary>
        unsafe internal LiraCamera(CDalraVex.LiraCamera* pDevice)
        {
            // Both fields hold the same pointer, and teardown nulls both.
            m_pDevice = pDevice;
            m_device = pDevice;

            // The delegates are kept in fields because the native side holds only raw function
            // pointers. A delegate reclaimed by the garbage collector would leave those pointers
            // invalid.
            m_CameraPluggedCallback = new _DeviceCallback(_OnCameraPlugged);
            m_CameraUnpluggedCallback = new _DeviceCallback(_OnCameraUnplugged);
            m_CameraListChangedCallback = new _DeviceCallback(_OnCameraListChanged);
            m_OverTemperatureStatusChangedCallback = new _DeviceCallback(_OnOverTemperatureStatusChanged);
            m_FrameAcquiredCallback = new _VideoSourceCallback(_OnFrameAcquired);
            m_FrameLostCallback = new _VideoSourceCallback(_OnFrameLost);
            m_RawFrameAcquiredCallback = new _VideoSourceCallback(_OnRawFrameAcquired);
            m_AcquisitionStartedCallback = new _VideoSourceCallback(_OnAcquisitionStarted);
            m_AcquisitionStoppedCallback = new _VideoSourceCallback(_OnAcquisitionStopped);
            m_FormatChangedCallback = new _VideoSourceCallback(_OnFormatChanged);

            // Each function pointer is written straight into a field of the native device.
            m_pDevice->CameraPlugged = _Pointer(m_CameraPluggedCallback);
            m_pDevice->CameraUnplugged = _Pointer(m_CameraUnpluggedCallback);
            m_pDevice->CameraListChanged = _Pointer(m_CameraListChangedCallback);
            m_pDevice->OverTemperatureStatusChanged = _Pointer(m_OverTemperatureStatusChangedCallback);
            m_pDevice->FrameAcquired = _Pointer(m_FrameAcquiredCallback);
            m_pDevice->FrameLost = _Pointer(m_FrameLostCallback);
            m_pDevice->RawFrameAcquired = _Pointer(m_RawFrameAcquiredCallback);
            m_pDevice->AcquisitionStarted = _Pointer(m_AcquisitionStartedCallback);
            m_pDevice->AcquisitionStopped = _Pointer(m_AcquisitionStoppedCallback);
            m_pDevice->FormatChanged = _Pointer(m_FormatChangedCallback);

            _IVideoControllerInit();
            // The & operator passes the address of a field embedded in the native device, not a
            // separate native object.
            m_Trigger = new BasicTriggerManager(&m_pDevice->Trigger);
            m_UserLut = new UserLutControl(&m_pDevice->UserLut);
            m_UserConfig = new UserConfig(&m_pDevice->UserConfig);
            m_AcquisitionStartTrigger = new TriggerControl(&m_pDevice->AcquisitionStartTrigger);
            m_FrameStartTrigger = new TriggerControl(&m_pDevice->FrameStartTrigger);
            m_LineStartTrigger = new TriggerControl(&m_pDevice->LineStartTrigger);
            m_ExposureEndTrigger = new TriggerControl(&m_pDevice->ExposureEndTrigger);
            m_Strobe = new StrobeControl(&m_pDevice->Strobe);
            m_PLL = new PLLControl(&m_pDevice->PLL);
            m_Encoder = new EncoderControl(&m_pDevice->Encoder);
            m_Calibration = new CalibrationControl(&m_pDevice->Calibration);
            m_Sequencer = new SequencerControl(&m_pDevice->Sequencer);
            m_UART = new UARTControl(&m_pDevice->UART);
            m_Profilometer = new ProfilometerControl(&m_pDevice->Profilometer);
            List<IPIOPort> ports = new List<IPIOPort>();
            // The port count is read once here, so m_PIOPorts keeps the ports present at
            // construction.
            for (int i = 0; i < m_pDevice->PIOPortCount; i++)
                ports.Add(new PIOPort(&m_pDevice->PIOPorts[i]));
            m_PIOPorts = ports.AsReadOnly();
        }

        unsafe private static void* _Pointer(Delegate callback)
        {
            // The returned pointer can be called from native code only while the delegate stays
            // reachable, which the callback fields ensure.
            return (void*)Marshal.GetFunctionPointerForDelegate(callback);
        }

        #endregion

        #region Dispose helpers

        unsafe private bool CanDispose
        {
            // False once teardown has nulled the pointer, and also when the device exists but no
            // camera is open.
            get { return m_pDevice != null && m_pDevice->IsOpen(); }
        }

        unsafe private void Stop()
        {
            // Uses the virtual Acquire setter, so an override of Acquire also runs when the camera
            // stops.
            Acquire = false;
        }

        unsafe private void _Close()
        {
            m_pDevice->Close();
        }

        unsafe private void _DeleteVideoController()
        {
            // A second call after teardown returns at once, because m_pDevice is already null.
            if (m_pDevice == null)
                return;
            // The wrappers are disposed before NativeModule.delete because they point into memory
            // that delete releases.
            _IVideoControllerDispose();
            foreach (IDisposable control in new IDisposable[] { m_UserLut, m_UserConfig, m_AcquisitionStartTrigger,
                m_FrameStartTrigger, m_LineStartTrigger, m_ExposureEndTrigger, m_Strobe, m_PLL, m_Encoder,
                m_Calibration, m_Sequencer, m_UART, m_Profilometer })
                control.Dispose();
            // The ports are stored as IPIOPort, so a cast is needed to reach Dispose.
            foreach (IPIOPort port in m_PIOPorts)
                ((IDisposable)port).Dispose();
            _IBasicTriggerManagerDispose();
            // Passing null disposes the last image and raw wrappers and leaves both slots empty.
            _Ptr(ref m_LastPtr, null);
            _Ptr(ref m_LastRawPtr, null);
            NativeModule.delete(m_pDevice);
            m_pDevice = null;
            m_device = null;
        }

        #endregion

        #region Interface IDevice Members

        unsafe public virtual string[] GetCameraList()
        {
            return m_pDevice->GetCameraList();
        }

        unsafe public virtual void Refresh()
        {
            // Only raises CameraListChanged with this object as sender; the device itself is not
            // queried here.
            raise_CameraListChanged(this, EventArgs.Empty);
        }

        unsafe public virtual int Camera
        {
            get { return m_pDevice->CameraIndex(); }
            // Setting an index opens that camera and throws on a non-Ok status. TryOpen makes the
            // same native call but returns false instead of throwing.
            set { EltadorException.Check(m_pDevice->Open(value)); }
        }

        unsafe public virtual bool TryOpen(int index)
        {
            return m_pDevice->Open(index) == CDalraVex.Status.Ok;
        }

        unsafe public virtual bool IsOpen()
        {
            return m_pDevice->IsOpen();
        }

        unsafe public virtual void Init()
        {
            EltadorException.Check(m_pDevice->Init());
        }

        unsafe public virtual void Close()
        {
            // Acquisition is stopped before the device is closed.
            Stop();
            _Close();
        }

        unsafe public virtual ulong BootStatus
        {
            get { return m_pDevice->BootStatus(); }
        }

        unsafe public virtual bool SuperSpeed
        {
            get { return m_pDevice->SuperSpeed(); }
        }

        unsafe public virtual string Name
        {
            get { return m_pDevice->Name(); }
        }

        unsafe public virtual string SerialNumber
        {
            get { return m_pDevice->SerialNumber(); }
        }

        unsafe public virtual string Version
        {
            get { return m_pDevice->Version(); }
        }

        unsafe public virtual byte ActiveInterfaces
        {
            get { return m_pDevice->ActiveInterfaces(); }
        }

        unsafe public virtual bool UseBulkEndPoint
        {
            get { return m_pDevice->UseBulkEndPoint; }
            set { m_pDevice->UseBulkEndPoint = value; }
        }

        unsafe public virtual bool DisableIdleStates
        {
            get { return m_pDevice->DisableIdleStates; }
            set { m_pDevice->DisableIdleStates = value; }
        }

        unsafe public virtual uint XferRequests
        {
            get { return m_pDevice->XferRequests; }
            set { m_pDevice->XferRequests = value; }
        }

        unsafe public virtual uint XferPeriods
        {
            get { return m_pDevice->XferPeriods; }
            set { m_pDevice->XferPeriods = value; }
        }

        public virtual bool XferActive
        {
            // Returns the acquisition state; no separate transfer flag is kept.
            get { return Acquire; }
        }

        unsafe public virtual bool BandwidthLimitsAvailable
        {
            get { return m_pDevice->BandwidthLimitsAvailable(); }
        }

        unsafe public virtual UnitInfo BandwidthLimitUnitInfo
        {
            // Built like GetFeatureUnitInfo's result, with 0 in the exponent slot and 1 in both
            // multiplier slots. The text is "1 " followed by the unit string.
            get { string unit = m_pDevice->BandwidthLimitUnit(); return new UnitInfo(10, 0, 1, 1, unit, "1 " + unit); }
        }

        public virtual uint MaxReadBlockBytes
        {
            // A constant of the native class, the same for every instance.
            get { return CDalraVex.LiraCamera.MaxReadBlockBytes; }
        }

        public virtual uint MaxWriteBlockBytes
        {
            get { return CDalraVex.LiraCamera.MaxWriteBlockBytes; }
        }

        unsafe public virtual bool OverTemperatureMonitorAvailable
        {
            get { return m_pDevice->OverTemperatureMonitorAvailable(); }
        }

        unsafe public virtual OverTemperatureStatus OverTemperatureStatus
        {
            get { return (OverTemperatureStatus)m_pDevice->OverTemperatureStatus(); }
        }

        unsafe public virtual bool OverTemperatureMonitorEnable
        {
            get { return m_pDevice->OverTemperatureMonitorEnable; }
            set { m_pDevice->OverTemperatureMonitorEnable = value; }
        }

        unsafe public virtual void SetBandwidthLimits(uint[] values)
        {
            EltadorException.Check(m_pDevice->SetBandwidthLimits(values));
        }

        unsafe public virtual uint[] GetBandwidthLimits()
        {
            return m_pDevice->GetBandwidthLimits();
        }

        unsafe public virtual uint[] GetAllowedBandwidthLimits()
        {
            return m_pDevice->AllowedBandwidthLimits();
        }

        public virtual byte[] ReadBlockBytes(uint offset, uint nBytes)
        {
            // The element type sets the byte count: nWords ushorts read 2×nWords bytes, and
            // nQuadlets uints read 4×nQuadlets bytes.
            return (byte[])_ReadBlock(offset, new byte[nBytes]);
        }

        public virtual ushort[] ReadBlockWords(uint offset, uint nWords)
        {
            return (ushort[])_ReadBlock(offset, new ushort[nWords]);
        }

        public virtual uint[] ReadBlockQuadlets(uint offset, uint nQuadlets)
        {
            return (uint[])_ReadBlock(offset, new uint[nQuadlets]);
        }

        public virtual uint ReadRegister(uint offset)
        {
            // Reads one quadlet (four bytes) at offset and returns it.
            return ReadBlockQuadlets(offset, 1)[0];
        }

        public virtual void WriteBlock(uint offset, uint[] data)
        {
            _WriteBlock(offset, data);
        }

        public virtual void WriteBlock(uint offset, ushort[] data)
        {
            _WriteBlock(offset, data);
        }

        public virtual void WriteBlock(uint offset, byte[] data)
        {
            _WriteBlock(offset, data);
        }

        public virtual void WriteRegister(uint offset, uint value)
        {
            // A single value is sent as a one-element quadlet block, which is four bytes.
            _WriteBlock(offset, new uint[] { value });
        }

        /// <summary>Registers go over the bus as bytes, little-endian; data is filled from them.</summary>
        unsafe private Array _ReadBlock(uint offset, Array data)
        {
            // Buffer.ByteLength sizes the buffer, so 3 ushorts give 6 bytes. A failed read throws
            // before the typed array is filled.
            byte[] bytes = new byte[Buffer.ByteLength(data)];
            EltadorException.Check(m_pDevice->ReadBlock(offset, bytes));
            Buffer.BlockCopy(bytes, 0, data, 0, bytes.Length);
            return data;
        }

        unsafe private void _WriteBlock(uint offset, Array data)
        {
            byte[] bytes = new byte[Buffer.ByteLength(data)];
            // The typed data is copied into bytes before the device call. A failed write throws
            // through EltadorException.Check.
            Buffer.BlockCopy(data, 0, bytes, 0, bytes.Length);
            EltadorException.Check(m_pDevice->WriteBlock(offset, bytes));
        }

        #endregion
    }
}
