/*
 * Wraps the camera's basic native trigger as IBasicTriggerManager; the pointer is stored at
 * construction, and Dispose leaves the native object untouched.
 */
using System;
using System.Runtime.InteropServices; // for StructLayout
using DalraVex.Interfaces;

namespace DalraVex {
	internal class BasicTriggerManager : IBasicTriggerManager, IDisposable {
		#region Construction / Destruction
		unsafe internal BasicTriggerManager(CDalraVex.ITriggerControl* control) {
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

		#region Interface IBasicTriggerManager Members
		public bool Available {
			get { throw new NotImplementedException(); }
			}

		public bool Enabled {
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

		public bool InvertExternalInput {
			get { throw new NotImplementedException(); }
			set { throw new NotImplementedException(); }
			}

		public uint Mode {
			get { throw new NotImplementedException(); }
			set { throw new NotImplementedException(); }
			}

		public TriggerSource Source {
			get { throw new NotImplementedException(); }
			set { throw new NotImplementedException(); }
			}

		public uint ExternalInput {
			get { throw new NotImplementedException(); }
			set { throw new NotImplementedException(); }
			}

		public uint[] GetAvailableModes() {
			throw new NotImplementedException();
			}

		public TriggerSource[] GetAvailableSources() {
			throw new NotImplementedException();
			}

		public uint[] GetAvailableExternalInputs() {
			throw new NotImplementedException();
			}

		public void SoftwareTrigger() {
			throw new NotImplementedException();
			}
		#endregion

		#region private Members
		unsafe private CDalraVex.ITriggerControl* m_control;
		#endregion
		}
	}
