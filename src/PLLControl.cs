/*
 * Presents a native PLL control through IPLLControl, keeping the raw pointer it receives from code
 * in this assembly.
 */
using System;
using System.Runtime.InteropServices; // for StructLayout
using DalraVex.Interfaces;

namespace DalraVex {
	internal class PLLControl : IPLLControl, IDisposable {
		#region Construction / Destruction
		unsafe internal PLLControl(CDalraVex.IPLLControl* control) {
			this.m_control = control;
			}
		#endregion
 
		#region IDisposable Membrs
		private void OnDispose() {
			}

		/// <summary>
		/// With disposing false nothing runs; with true the empty OnDispose runs, so the pointer is
		/// kept.
		/// </summary>
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)]bool disposing) {
			if (disposing) OnDispose();
			}
		
		public void Dispose() {
			Dispose(true);
			GC.SuppressFinalize(this);
			}

		#endregion

		#region Interface IPLLControl Members
		public bool Available {
			get { throw new NotImplementedException(); }
			}

		public PLLSource Source {
			get { throw new NotImplementedException(); }
			set { throw new NotImplementedException(); }
			}

		public uint ExternalInput {
			get { throw new NotImplementedException(); }
			set { throw new NotImplementedException(); }
			}

		public uint Multiplier {
			get { throw new NotImplementedException(); }
			set { throw new NotImplementedException(); }
			}

		public uint MaxMultiplier {
			get { throw new NotImplementedException(); }
			}

		public uint MinMultiplier {
			get { throw new NotImplementedException(); }
			}

		public uint Divisor {
			get { throw new NotImplementedException(); }
			set { throw new NotImplementedException(); }
			}

		public uint MaxDivisor {
			get { throw new NotImplementedException(); }
			}

		public uint MinDivisor {
			get { throw new NotImplementedException(); }
			}

		public bool Locked {
			get { throw new NotImplementedException(); }
			}

		public PLLSource[] GetAvailableSources() {
			throw new NotImplementedException();
			}

		public uint[] GetAvailableExternalInputs() {
			throw new NotImplementedException();
			}
		#endregion

		#region private Members
		unsafe private CDalraVex.IPLLControl* m_control;
		#endregion
		}
	}
