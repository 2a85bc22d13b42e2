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
 
		#region IDisposable Members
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
		unsafe public bool Available {
			get { return m_control->Camera->IsOpen(); }
			}

		public uint NumberOfLuts {
			get { return CDalraVex.IUserLutControl.NumberOfLuts; }
			}

		unsafe public uint NumberOfChannels {
			get { return m_control->NumberOfChannels; }
			}

		public uint LutLength {
			get { return CDalraVex.IUserLutControl.LutLength; }
			}

		public uint LutLenght {
			get { return LutLength; }
			}

		public uint LutWidth {
			get { return CDalraVex.IUserLutControl.LutWidth; }
			}

		public bool VolatileAvailable {
			get { return Available; }
			}

		unsafe public bool LutWritable(uint index) {
			return m_control->LutWritable(index);
			}

		unsafe public void Write(uint index, uint[] red, uint[] green, uint[] blue) {
			EltadorException.Check(m_control->Write(index, red, green, blue));
			}

		public void Write(uint index, uint[] data) {
			Write(index, data, data, data);
			}

		public void Write(uint index, float[] red, float[] green, float[] blue) {
			Write(index, U(red), U(green), U(blue));
			}

		public void Write(uint index, float[] data) {
			Write(index, data, data, data);
			}

		unsafe public void Write(uint index, string filename) {
			EltadorException.Check(m_control->Write(index, filename));
			}

		unsafe public void VolatileWrite(uint[] red, uint[] green, uint[] blue) {
			EltadorException.Check(m_control->Write(-1, red, green, blue));
			}

		public void VolatileWrite(uint[] data) {
			VolatileWrite(data, data, data);
			}

		public void VolatileWrite(float[] red, float[] green, float[] blue) {
			VolatileWrite(U(red), U(green), U(blue));
			}

		public void VolatileWrite(float[] data) {
			VolatileWrite(data, data, data);
			}
		#endregion

		#region private Members
		unsafe private CDalraVex.IUserLutControl* m_control;

		/// <summary>LUT values from 0 to 1 as the camera's integers; others become a value it refuses.</summary>
		private static uint[] U(float[] values) {
			return values == null ? null : Array.ConvertAll(values, v => v >= 0 && v <= 1 ? (uint)Math.Round(v * ((1 << (int)CDalraVex.IUserLutControl.LutWidth) - 1)) : uint.MaxValue);
			}
		#endregion
		}
	}
