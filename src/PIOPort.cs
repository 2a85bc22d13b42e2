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
		#endregion

		#region private Members
		unsafe private CDalraVex.IPIOPort* m_port;
		#endregion
		}
	}
