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
		public bool Available {
			get { throw new NotImplementedException(); }
			}

		public uint NumberOfLuts {
			get { throw new NotImplementedException(); }
			}

		public uint NumberOfChannels {
			get { throw new NotImplementedException(); }
			}

		public uint LutLength {
			get { throw new NotImplementedException(); }
			}

		public uint LutLenght {
			get { throw new NotImplementedException(); }
			}

		public uint LutWidth {
			get { throw new NotImplementedException(); }
			}

		public bool VolatileAvailable {
			get { throw new NotImplementedException(); }
			}

		public bool LutWritable(uint index) {
			throw new NotImplementedException();
			}

		public void Write(uint index, uint[] red, uint[] green, uint[] blue) {
			throw new NotImplementedException();
			}

		public void Write(uint index, uint[] data) {
			throw new NotImplementedException();
			}

		public void Write(uint index, float[] red, float[] green, float[] blue) {
			throw new NotImplementedException();
			}

		public void Write(uint index, float[] data) {
			throw new NotImplementedException();
			}

		public void Write(uint index, string filename) {
			throw new NotImplementedException();
			}

		public void VolatileWrite(uint[] red, uint[] green, uint[] blue) {
			throw new NotImplementedException();
			}

		public void VolatileWrite(uint[] data) {
			throw new NotImplementedException();
			}

		public void VolatileWrite(float[] red, float[] green, float[] blue) {
			throw new NotImplementedException();
			}

		public void VolatileWrite(float[] data) {
			throw new NotImplementedException();
			}
		#endregion

		#region private Members
		unsafe private CDalraVex.IUserLutControl* m_control;
		#endregion
		}
	}
