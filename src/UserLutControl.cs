/*
 * Holds a native user LUT control pointer as an IUserLutControl; the internal constructor sets it,
 * and it stays unchanged through disposal.
 */
using System;
using System.Runtime.InteropServices; // for StructLayout
using DalraVex.Interfaces;

namespace DalraVex {
	internal class UserLutControl : IUserLutControl, IDisposable {
		#region Construction / Destruction
		unsafe internal UserLutControl(CDalraVex.IUserLutControl* control) {
			this.m_control = control;
			}
		#endregion
 
		#region IDisposable Membrs
		private void OnDispose() {
			}

		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)]bool disposing) {
			if (disposing) OnDispose();
			}
		
		/// <summary>
		/// Calls the virtual Dispose(bool) with true, then suppresses finalization so the runtime
		/// skips any finalizer.
		/// </summary>
		public void Dispose() {
			Dispose(true);
			GC.SuppressFinalize(this);
			}

		#endregion

		#region Interface IUserLutControl Members
		#endregion

		#region private Members
		unsafe private CDalraVex.IUserLutControl* m_control;
		#endregion
		}
	}
