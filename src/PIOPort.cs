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
 
		#region IDisposable Membrs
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
		public bool CustomOutputSourceAvailable {
			get { throw new NotImplementedException(); }
			}

		public bool CustomOutputSourceEnabled {
			get { throw new NotImplementedException(); }
			set { throw new NotImplementedException(); }
			}

		public byte CustomOutputSource {
			get { throw new NotImplementedException(); }
			set { throw new NotImplementedException(); }
			}

		public IODirection Direction {
			get { throw new NotImplementedException(); }
			set { throw new NotImplementedException(); }
			}

		public OutputSource Source {
			get { throw new NotImplementedException(); }
			set { throw new NotImplementedException(); }
			}

		public bool Value {
			get { throw new NotImplementedException(); }
			set { throw new NotImplementedException(); }
			}

		public bool LastOutputValue {
			get { throw new NotImplementedException(); }
			}

		public bool RisingEvent {
			get { throw new NotImplementedException(); }
			}

		public bool FallingEvent {
			get { throw new NotImplementedException(); }
			}

		public bool TerminationAvailable {
			get { throw new NotImplementedException(); }
			}

		public bool Termination {
			get { throw new NotImplementedException(); }
			set { throw new NotImplementedException(); }
			}

		public bool DebounceAvailable {
			get { throw new NotImplementedException(); }
			}

		public ushort MaxDebounceTime {
			get { throw new NotImplementedException(); }
			}

		public ushort DebounceTime {
			get { throw new NotImplementedException(); }
			set { throw new NotImplementedException(); }
			}

		public bool InvertAvailable {
			get { throw new NotImplementedException(); }
			}

		public bool Invert {
			get { throw new NotImplementedException(); }
			set { throw new NotImplementedException(); }
			}

		public byte Index {
			get { throw new NotImplementedException(); }
			}

		public UnitInfo DebounceTimeUnitInfo {
			get { throw new NotImplementedException(); }
			}

		public bool PowerOffAvailable {
			get { throw new NotImplementedException(); }
			}

		public bool PowerOff {
			get { throw new NotImplementedException(); }
			set { throw new NotImplementedException(); }
			}

		public bool SlowModeAvailable {
			get { throw new NotImplementedException(); }
			}

		public bool SlowMode {
			get { throw new NotImplementedException(); }
			set { throw new NotImplementedException(); }
			}

		public bool OpenCollectorModeAvailable {
			get { throw new NotImplementedException(); }
			}

		public bool OpenCollectorMode {
			get { throw new NotImplementedException(); }
			set { throw new NotImplementedException(); }
			}

		public IODirection[] GetAvailableDirections() {
			throw new NotImplementedException();
			}

		public OutputSource[] GetAvailableSources() {
			throw new NotImplementedException();
			}
		#endregion

		#region private Members
		unsafe private CDalraVex.IPIOPort* m_port;
		#endregion
		}
	}
