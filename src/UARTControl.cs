/*
 * Presents a native UART control through IUARTControl, holding the raw pointer passed to its
 * internal constructor.
 */
using System;
using System.Runtime.InteropServices; // for StructLayout
using DalraVex.Interfaces;

namespace DalraVex {
	internal class UARTControl : IUARTControl, IDisposable {
		#region Construction / Destruction
		unsafe internal UARTControl(CDalraVex.IUARTControl* control) {
			this.m_control = control;
			}
		#endregion
 
		#region IDisposable Membrs
		private void OnDispose() {
			}

		/// <summary>
		/// Only the disposing path calls OnDispose, whose body is empty, so the stored pointer
		/// survives disposal.
		/// </summary>
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)]bool disposing) {
			if (disposing) OnDispose();
			}
		
		public void Dispose() {
			Dispose(true);
			GC.SuppressFinalize(this);
			}

		#endregion

		#region Interface IUARTControl Members
		#endregion

		#region private Members
		unsafe private CDalraVex.IUARTControl* m_control;
		#endregion
		}
	}
