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
		#endregion

		#region private Members
		unsafe private CDalraVex.ITriggerControl* m_control;
		#endregion
		}
	}
