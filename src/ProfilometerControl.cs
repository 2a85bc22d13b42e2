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
 
		#region IDisposable Members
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
			get { return CDalraVex.IProfilometerControl.MaxThreshold; }
			}

		public ushort MinThreshold {
			get { return CDalraVex.IProfilometerControl.MinThreshold; }
			}

		unsafe public ushort UpperThreshold {
			get { return m_control->UpperThreshold; }
			set { SetThresholds(LeftLowerThreshold, RightLowerThreshold, value); }
			}

		unsafe public ushort LeftLowerThreshold {
			get { return m_control->LeftLowerThreshold; }
			set { SetThresholds(value, RightLowerThreshold, UpperThreshold); }
			}

		unsafe public ushort RightLowerThreshold {
			get { return m_control->RightLowerThreshold; }
			set { SetThresholds(LeftLowerThreshold, value, UpperThreshold); }
			}

		unsafe public ushort LowerThresholdSplitColumn {
			get { return m_control->LowerThresholdSplitColumn; }
			set { m_control->LowerThresholdSplitColumn = value; }
			}

		unsafe public byte Precision {
			get { return m_control->Precision; }
			set { EltadorException.Check(m_control->SetPrecision(value)); }
			}

		unsafe public void SetThresholds(ushort leftLower, ushort rightLower, ushort upper) {
			EltadorException.Check(m_control->SetThresholds(leftLower, rightLower, upper));
			}

		public byte[] GetAvailablePrecisions() {
			return (byte[])CDalraVex.IProfilometerControl.Precisions.Clone();
			}
		#endregion

		#region private Members
		unsafe private CDalraVex.IProfilometerControl* m_control;
		#endregion
		}
	}
