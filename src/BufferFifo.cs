/*
 * Keeps a native buffer FIFO pointer in a public disposable type that only code in this assembly
 * can construct.
 */
using System;
using System.Runtime.InteropServices; // for StructLayout

using DalraVex.Interfaces;

namespace DalraVex {
	public class BufferFifo : IDisposable {
		#region Construction / Destruction
		unsafe internal BufferFifo(CDalraVex.BufferFifo* obj) {
			m_obj = obj;
			}
		#endregion
 
		#region IDisposable Members
		private void OnDispose() {
			}

		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)]bool disposing) {
			if (disposing) OnDispose();
			}
		
		/// <summary>
		/// Dispose(true) reaches the empty OnDispose, so the FIFO pointer is not released here.
		/// </summary>
		public void Dispose() {
			Dispose(true);
			GC.SuppressFinalize(this);
			}

		#endregion

		#region private Members
		unsafe CDalraVex.BufferFifo* m_obj;
		#endregion
		}
	}
