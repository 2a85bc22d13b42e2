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
            m_pDevice = pDevice;
            m_device = pDevice;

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
            m_Trigger = new BasicTriggerManager(&m_pDevice->Trigger);
            m_pUserLut = new UserLutControl(&m_pDevice->UserLut);
            m_pUserConfig = new UserConfig(&m_pDevice->UserConfig);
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
            for (int i = 0; i < m_pDevice->PIOPortCount; i++)
                ports.Add(new PIOPort(&m_pDevice->PIOPorts[i]));
            m_PIOPorts = ports.AsReadOnly();
        }

        unsafe private static void* _Pointer(Delegate callback)
        {
            return (void*)Marshal.GetFunctionPointerForDelegate(callback);
        }

        #endregion

        #region Dispose helpers

        unsafe private bool CanDispose
        {
            get { return m_pDevice != null && m_pDevice->IsOpen(); }
        }

        unsafe private void Stop()
        {
            Acquire = false;
        }

        unsafe private void _Close()
        {
            m_pDevice->Close();
        }

        unsafe private void _DeleteVideoController()
        {
            if (m_pDevice == null)
                return;
            _IVideoControllerDispose();
            foreach (IDisposable control in new IDisposable[] { m_pUserLut, m_pUserConfig, m_AcquisitionStartTrigger,
                m_FrameStartTrigger, m_LineStartTrigger, m_ExposureEndTrigger, m_Strobe, m_PLL, m_Encoder,
                m_Calibration, m_Sequencer, m_UART, m_Profilometer })
                control.Dispose();
            foreach (IPIOPort port in m_PIOPorts)
                ((IDisposable)port).Dispose();
            _IBasicTriggerManagerDispose();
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
            raise_CameraListChanged(this, EventArgs.Empty);
        }

        unsafe public virtual int Camera
        {
            get { return m_pDevice->CameraIndex(); }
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
            Stop();
            _Close();
        }

        public virtual ulong BootStatus
        {
            get { throw new NotImplementedException(); }
        }

        public virtual bool SuperSpeed
        {
            get { throw new NotImplementedException(); }
        }

        public virtual string Name
        {
            get { throw new NotImplementedException(); }
        }

        public virtual string SerialNumber
        {
            get { throw new NotImplementedException(); }
        }

        public virtual string Version
        {
            get { throw new NotImplementedException(); }
        }

        public virtual byte ActiveInterfaces
        {
            get { throw new NotImplementedException(); }
        }

        public virtual bool UseBulkEndPoint
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        public virtual bool DisableIdleStates
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        public virtual uint XferRequests
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        public virtual uint XferPeriods
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        public virtual bool XferActive
        {
            get { throw new NotImplementedException(); }
        }

        public virtual bool BandwidthLimitsAvailable
        {
            get { throw new NotImplementedException(); }
        }

        public virtual UnitInfo BandwidthLimitUnitInfo
        {
            get { throw new NotImplementedException(); }
        }

        public virtual uint MaxReadBlockBytes
        {
            get { throw new NotImplementedException(); }
        }

        public virtual uint MaxWriteBlockBytes
        {
            get { throw new NotImplementedException(); }
        }

        public virtual bool OverTemperatureMonitorAvailable
        {
            get { throw new NotImplementedException(); }
        }

        public virtual OverTemperatureStatus OverTemperatureStatus
        {
            get { throw new NotImplementedException(); }
        }

        public virtual bool OverTemperatureMonitorEnable
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        public virtual void SetBandwidthLimits(uint[] values)
        {
            throw new NotImplementedException();
        }

        public virtual uint[] GetBandwidthLimits()
        {
            throw new NotImplementedException();
        }

        public virtual uint[] GetAllowedBandwidthLimits()
        {
            throw new NotImplementedException();
        }

        public virtual byte[] ReadBlockBytes(uint offset, uint nBytes)
        {
            throw new NotImplementedException();
        }

        public virtual ushort[] ReadBlockWords(uint offset, uint nWords)
        {
            throw new NotImplementedException();
        }

        public virtual uint[] ReadBlockQuadlets(uint offset, uint nQuadlets)
        {
            throw new NotImplementedException();
        }

        public virtual uint ReadRegister(uint offset)
        {
            throw new NotImplementedException();
        }

        public virtual void WriteBlock(uint offset, uint[] data)
        {
            throw new NotImplementedException();
        }

        public virtual void WriteBlock(uint offset, ushort[] data)
        {
            throw new NotImplementedException();
        }

        public virtual void WriteBlock(uint offset, byte[] data)
        {
            throw new NotImplementedException();
        }

        public virtual void WriteRegister(uint offset, uint value)
        {
            throw new NotImplementedException();
        }

        #endregion
    }
}
