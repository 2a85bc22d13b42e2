/*
 * Exposes a native calibration control through ICalibrationControl by storing the pointer handed
 * to its internal constructor.
 */
using System;
using System.Runtime.InteropServices; // for StructLayout
using DalraVex.Interfaces;

namespace DalraVex {
	internal class CalibrationControl : ICalibrationControl, IDisposable {
		#region Construction / Destruction
		unsafe internal CalibrationControl(CDalraVex.ICalibrationControl* control) {
			this.m_control = control;
			}
		#endregion
 
		#region IDisposable Membrs
		private void OnDispose() {
			}

		/// <summary>
		/// Virtual so a subclass can add cleanup; the base version frees nothing because OnDispose
		/// is empty.
		/// </summary>
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)]bool disposing) {
			if (disposing) OnDispose();
			}
		
		public void Dispose() {
			Dispose(true);
			GC.SuppressFinalize(this);
			}

		#endregion

		#region Interface ICalibrationControl Members
		#endregion

		#region private Members
		unsafe private CDalraVex.ICalibrationControl* m_control;
		#endregion
		}
	}
