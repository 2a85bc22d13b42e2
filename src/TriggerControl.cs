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
 
		#region IDisposable Members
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
		unsafe public bool Available {
			get { return m_control->Available; }
			}

		unsafe public bool Enabled {
			get { return m_control->Enabled; }
			set { m_control->Enabled = value; }
			}

		unsafe public TriggerSource Source {
			get { return (TriggerSource)m_control->Source; }
			set { EltadorException.Check(m_control->SetSource((int)value)); }
			}

		unsafe public bool DelayAvailable {
			get { return m_control->DelayAvailable; }
			}

		unsafe public uint Delay {
			get { return m_control->Delay; }
			set { m_control->Delay = value; }
			}

		unsafe public uint MaxDelay {
			get { return m_control->MaxDelay; }
			}

		unsafe public bool EncoderDelayAvailable {
			get { return m_control->EncoderDelayAvailable; }
			}

		unsafe public uint EncoderDelay {
			get { return m_control->EncoderDelay; }
			set { m_control->EncoderDelay = value; }
			}

		unsafe public uint MaxEncoderDelay {
			get { return m_control->MaxEncoderDelay; }
			}

		unsafe public bool EncoderIntervalAvailable {
			get { return m_control->EncoderIntervalAvailable; }
			}

		unsafe public uint EncoderInterval {
			get { return m_control->EncoderInterval; }
			set { m_control->EncoderInterval = value; }
			}

		unsafe public uint MaxEncoderInterval {
			get { return m_control->MaxEncoderInterval; }
			}

		unsafe public uint MinEncoderInterval {
			get { return m_control->MinEncoderInterval; }
			}

		unsafe public uint ExternalInput {
			get { return m_control->ExternalInput; }
			set { m_control->ExternalInput = value; }
			}

		unsafe public bool DetectExternalInputEdge {
			get { return m_control->DetectExternalInputEdge; }
			set { m_control->DetectExternalInputEdge = value; }
			}

		unsafe public bool InvertExternalInput {
			get { return m_control->InvertExternalInput; }
			set { m_control->InvertExternalInput = value; }
			}

		unsafe public bool TriggerErrorsAvailable {
			get { return m_control->TriggerErrorsAvailable; }
			}

		unsafe public uint TriggerErrors {
			get { return m_control->TriggerErrors; }
			}

		unsafe public UnitInfo DelayUnitInfo {
			get { return new UnitInfo(10, -6, 1, 1, "s", "1 us"); }
			}

		unsafe public TriggerSource[] GetAvailableSources() {
			return Array.ConvertAll(m_control->Sources(), i => (TriggerSource)i);
			}

		unsafe public uint[] GetAvailableExternalInputs() {
			return m_control->Camera->Inputs();
			}
		#endregion

		#region private Members
		unsafe private CDalraVex.ITriggerControl* m_control;
		#endregion
		}
	}
