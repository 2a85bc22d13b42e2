/*
 * Wraps the camera's basic native trigger as IBasicTriggerManager; the pointer is stored at
 * construction, and Dispose leaves the native object untouched.
 */
using System;
using System.Runtime.InteropServices; // for StructLayout
using DalraVex.Interfaces;

namespace DalraVex {
	/// <summary>
	/// Each member forwards to the native trigger control. External inputs and the software trigger
	/// go on to the camera that the control points to. No state is kept besides the pointer.
	/// </summary>
	internal class BasicTriggerManager : IBasicTriggerManager, IDisposable {
		#region Construction / Destruction
		/// <summary>
		/// The pointer must stay valid for as long as this object is used. LiraCamera passes the
		/// address of a trigger field inside its own native device.
		/// </summary>
		unsafe internal BasicTriggerManager(CDalraVex.ITriggerControl* control) {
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

		#region Interface IBasicTriggerManager Members
		unsafe public bool Available {
			get { return m_control->Available; }
			}

		unsafe public bool Enabled {
			get { return m_control->Enabled; }
			set { m_control->Enabled = value; }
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

		unsafe public bool InvertExternalInput {
			get { return m_control->InvertExternalInput; }
			set { m_control->InvertExternalInput = value; }
			}

		unsafe public uint Mode {
			get { return m_control->Mode; }
			set { m_control->Mode = value; }
			}

		unsafe public TriggerSource Source {
			get { return (TriggerSource)m_control->Source; }
			// Source is the only setter here that goes through a native call returning a status. A
			// rejected source throws EltadorException, while the other setters assign the field
			// directly.
			set { EltadorException.Check(m_control->SetSource((int)value)); }
			}

		unsafe public uint ExternalInput {
			get { return m_control->ExternalInput; }
			set { m_control->ExternalInput = value; }
			}

		unsafe public uint[] GetAvailableModes() {
			// The mode list comes from a static native call, not from m_control, so it is the same
			// for any control.
			return CDalraVex.ITriggerControl.Modes();
			}

		unsafe public TriggerSource[] GetAvailableSources() {
			// Native source numbers are cast one by one to TriggerSource. A number with no named
			// member still passes through as that number.
			return Array.ConvertAll(m_control->Sources(), i => (TriggerSource)i);
			}

		unsafe public uint[] GetAvailableExternalInputs() {
			// Inputs and the software trigger are reached through the control's Camera pointer,
			// not through the control itself.
			return m_control->Camera->Inputs();
			}

		unsafe public void SoftwareTrigger() {
			m_control->Camera->SoftwareTrigger();
			}
		#endregion

		#region private Members
		/// <summary>
		/// Set once in the constructor and dereferenced by every member without a null check.
		/// </summary>
		unsafe private CDalraVex.ITriggerControl* m_control;
		#endregion
		}
	}
