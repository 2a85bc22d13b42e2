/*
 * Wraps a native trigger-control pointer behind the ITriggerControl interface; the pointer is
 * stored at construction, and Dispose leaves the native object untouched.
 */
using System;
using System.Runtime.InteropServices; // for StructLayout
using DalraVex.Interfaces;

namespace DalraVex {
	internal class TriggerControl : ITriggerControl, IDisposable {
		#region Construction / Destruction
		/// <summary>
		/// Internal, so only code in this assembly can build one from a native pointer, which is
		/// stored as given.
		/// </summary>
		unsafe internal TriggerControl(CDalraVex.ITriggerControl* control) {
			this.m_control = control;
			}
		#endregion
 
		#region IDisposable Membrs
		private void OnDispose() {
			}

		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)]bool disposing) {
			if (disposing) OnDispose();
			}
		
		public void Dispose() {
			Dispose(true);
			GC.SuppressFinalize(this);
			}

		#endregion

		#region Interface ITriggerControl Members
		public bool Available {
			get { throw new NotImplementedException(); }
			}

		public bool Enabled {
			get { throw new NotImplementedException(); }
			set { throw new NotImplementedException(); }
			}

		public TriggerSource Source {
			get { throw new NotImplementedException(); }
			set { throw new NotImplementedException(); }
			}

		public bool DelayAvailable {
			get { throw new NotImplementedException(); }
			}

		public uint Delay {
			get { throw new NotImplementedException(); }
			set { throw new NotImplementedException(); }
			}

		public uint MaxDelay {
			get { throw new NotImplementedException(); }
			}

		public bool EncoderDelayAvailable {
			get { throw new NotImplementedException(); }
			}

		public uint EncoderDelay {
			get { throw new NotImplementedException(); }
			set { throw new NotImplementedException(); }
			}

		public uint MaxEncoderDelay {
			get { throw new NotImplementedException(); }
			}

		public bool EncoderIntervalAvailable {
			get { throw new NotImplementedException(); }
			}

		public uint EncoderInterval {
			get { throw new NotImplementedException(); }
			set { throw new NotImplementedException(); }
			}

		public uint MaxEncoderInterval {
			get { throw new NotImplementedException(); }
			}

		public uint MinEncoderInterval {
			get { throw new NotImplementedException(); }
			}

		public uint ExternalInput {
			get { throw new NotImplementedException(); }
			set { throw new NotImplementedException(); }
			}

		public bool DetectExternalInputEdge {
			get { throw new NotImplementedException(); }
			set { throw new NotImplementedException(); }
			}

		public bool InvertExternalInput {
			get { throw new NotImplementedException(); }
			set { throw new NotImplementedException(); }
			}

		public bool TriggerErrorsAvailable {
			get { throw new NotImplementedException(); }
			}

		public uint TriggerErrors {
			get { throw new NotImplementedException(); }
			}

		public UnitInfo DelayUnitInfo {
			get { throw new NotImplementedException(); }
			}

		public TriggerSource[] GetAvailableSources() {
			throw new NotImplementedException();
			}

		public uint[] GetAvailableExternalInputs() {
			throw new NotImplementedException();
			}
		#endregion

		#region private Members
		unsafe private CDalraVex.ITriggerControl* m_control;
		#endregion
		}
	}
