/*
 * Exposes a native PIO port pointer through IPIOPort; the port pointer is set once in the internal
 * constructor.
 */
using System;
using System.Runtime.InteropServices; // for StructLayout
using DalraVex.Interfaces;

namespace DalraVex {
	internal class PIOPort : IPIOPort, IDisposable {
		#region Construction / Destruction
		unsafe internal PIOPort(CDalraVex.IPIOPort* port) {
			this.m_port = port;
			}
		#endregion
 
		#region IDisposable Members
		private void OnDispose() {
			}

		/// <summary>
		/// Because OnDispose is empty, disposal leaves m_port and the native port unchanged.
		/// </summary>
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)]bool disposing) {
			if (disposing) OnDispose();
			}
		
		public void Dispose() {
			Dispose(true);
			GC.SuppressFinalize(this);
			}

		#endregion

		#region Interface IPIOPort Members
		unsafe public bool CustomOutputSourceAvailable {
			get { return m_port->CustomOutputSourceAvailable; }
			}

		unsafe public bool CustomOutputSourceEnabled {
			get { return m_port->CustomOutputSourceEnabled; }
			set { m_port->CustomOutputSourceEnabled = value; }
			}

		unsafe public byte CustomOutputSource {
			get { return m_port->CustomOutputSource; }
			set { m_port->CustomOutputSource = value; }
			}

		unsafe public IODirection Direction {
			get { return (IODirection)m_port->Direction; }
			set { m_port->Direction = (int)value; }
			}

		unsafe public OutputSource Source {
			get { return (OutputSource)m_port->Source; }
			set { m_port->Source = (int)value; }
			}

		unsafe public bool Value {
			get { return m_port->Value; }
			set { m_port->Write(value); }
			}

		unsafe public bool LastOutputValue {
			get { return m_port->LastOutputValue; }
			}

		unsafe public bool RisingEvent {
			get { return m_port->RisingEvent; }
			}

		unsafe public bool FallingEvent {
			get { return m_port->FallingEvent; }
			}

		unsafe public bool TerminationAvailable {
			get { return m_port->TerminationAvailable; }
			}

		unsafe public bool Termination {
			get { return m_port->Termination; }
			set { m_port->Termination = value; }
			}

		unsafe public bool DebounceAvailable {
			get { return m_port->DebounceAvailable; }
			}

		unsafe public ushort MaxDebounceTime {
			get { return m_port->MaxDebounceTime; }
			}

		unsafe public ushort DebounceTime {
			get { return m_port->DebounceTime; }
			set { m_port->DebounceTime = value; }
			}

		unsafe public bool InvertAvailable {
			get { return m_port->InvertAvailable; }
			}

		unsafe public bool Invert {
			get { return m_port->Invert; }
			set { m_port->Invert = value; }
			}

		unsafe public byte Index {
			get { return m_port->Index; }
			}

		unsafe public UnitInfo DebounceTimeUnitInfo {
			get { return new UnitInfo(10, -6, 1, 1, "s", "1 us"); }
			}

		unsafe public bool PowerOffAvailable {
			get { return m_port->PowerOffAvailable; }
			}

		unsafe public bool PowerOff {
			get { return m_port->PowerOff; }
			set { m_port->PowerOff = value; }
			}

		unsafe public bool SlowModeAvailable {
			get { return m_port->SlowModeAvailable; }
			}

		unsafe public bool SlowMode {
			get { return m_port->SlowMode; }
			set { m_port->SlowMode = value; }
			}

		unsafe public bool OpenCollectorModeAvailable {
			get { return m_port->OpenCollectorModeAvailable; }
			}

		unsafe public bool OpenCollectorMode {
			get { return m_port->OpenCollectorMode; }
			set { m_port->OpenCollectorMode = value; }
			}

		unsafe public IODirection[] GetAvailableDirections() {
			return Array.ConvertAll(CDalraVex.IPIOPort.Directions(), i => (IODirection)i);
			}

		unsafe public OutputSource[] GetAvailableSources() {
			return Array.ConvertAll(CDalraVex.IPIOPort.Sources(), i => (OutputSource)i);
			}
		#endregion

		#region private Members
		unsafe private CDalraVex.IPIOPort* m_port;
		#endregion
		}
	}
