/*
 * Holds a native profilometer control pointer behind IProfilometerControl; the class is public but
 * its constructor is internal, so outside code can use instances while only this assembly creates
 * them.
 */
using System;
using System.Runtime.InteropServices; // for StructLayout
using DalraVex.Interfaces;

namespace DalraVex {
	public class ProfilometerControl : IProfilometerControl, IDisposable {
		#region Construction / Destruction
		unsafe internal ProfilometerControl(CDalraVex.IProfilometerControl* control) {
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

		#region Interface IProfilometerControl Members
		public ushort MaxThreshold {
			get { throw new NotImplementedException(); }
			}

		public ushort MinThreshold {
			get { throw new NotImplementedException(); }
			}

		public ushort UpperThreshold {
			get { throw new NotImplementedException(); }
			set { throw new NotImplementedException(); }
			}

		public ushort LeftLowerThreshold {
			get { throw new NotImplementedException(); }
			set { throw new NotImplementedException(); }
			}

		public ushort RightLowerThreshold {
			get { throw new NotImplementedException(); }
			set { throw new NotImplementedException(); }
			}

		public ushort LowerThresholdSplitColumn {
			get { throw new NotImplementedException(); }
			set { throw new NotImplementedException(); }
			}

		public byte Precision {
			get { throw new NotImplementedException(); }
			set { throw new NotImplementedException(); }
			}

		public void SetThresholds(ushort leftLower, ushort rightLower, ushort upper) {
			throw new NotImplementedException();
			}

		public byte[] GetAvailablePrecisions() {
			throw new NotImplementedException();
			}
		#endregion

		#region private Members
		unsafe private CDalraVex.IProfilometerControl* m_control;
		#endregion
		}
	}
