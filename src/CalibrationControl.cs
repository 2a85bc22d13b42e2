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
		public bool Available {
			get { throw new NotImplementedException(); }
			}

		public bool DSNUAvailable {
			get { throw new NotImplementedException(); }
			}

		public bool PRNUAvailable {
			get { throw new NotImplementedException(); }
			}

		public double MaxPRNU {
			get { throw new NotImplementedException(); }
			}

		public double MinPRNU {
			get { throw new NotImplementedException(); }
			}

		public bool BlackLevelOffsetAvailable {
			get { throw new NotImplementedException(); }
			}

		public uint BlackLevelOffset {
			get { throw new NotImplementedException(); }
			set { throw new NotImplementedException(); }
			}

		public uint MaxBlackLevelOffset {
			get { throw new NotImplementedException(); }
			}

		public uint MinBlackLevelOffset {
			get { throw new NotImplementedException(); }
			}

		public bool AutoBlackLevelOffsetAvailable {
			get { throw new NotImplementedException(); }
			}

		public bool AutoBlackLevelOffset {
			get { throw new NotImplementedException(); }
			set { throw new NotImplementedException(); }
			}

		public bool InitAvailable {
			get { throw new NotImplementedException(); }
			}

		public bool ResetAvailable {
			get { throw new NotImplementedException(); }
			}

		public bool LoadSaveAvailable {
			get { throw new NotImplementedException(); }
			}

		public bool DefectPixelCorrectionAvailable {
			get { throw new NotImplementedException(); }
			}

		public bool DefectPixelCorrectionEnabled {
			get { throw new NotImplementedException(); }
			set { throw new NotImplementedException(); }
			}

		public void SetDSNU(ushort[] coeffs) {
			throw new NotImplementedException();
			}

		public ushort[] GetDSNU() {
			throw new NotImplementedException();
			}

		public void SetPRNU(double[] coeffs) {
			throw new NotImplementedException();
			}

		public double[] GetPRNU() {
			throw new NotImplementedException();
			}

		public void Init() {
			throw new NotImplementedException();
			}

		public void Reset() {
			throw new NotImplementedException();
			}

		public void SaveXml(String fileName) {
			throw new NotImplementedException();
			}

		public void LoadXml(String fileName) {
			throw new NotImplementedException();
			}

		public bool EraseAvailable {
			get { throw new NotImplementedException(); }
			}

		public ushort MaxFlashIndex {
			get { throw new NotImplementedException(); }
			}

		public void Save(ushort index) {
			throw new NotImplementedException();
			}

		public void Save() {
			throw new NotImplementedException();
			}

		public void Load(ushort index) {
			throw new NotImplementedException();
			}

		public void Load() {
			throw new NotImplementedException();
			}

		public void Erase(ushort index) {
			throw new NotImplementedException();
			}

		public void Erase() {
			throw new NotImplementedException();
			}
		#endregion

		#region private Members
		unsafe private CDalraVex.ICalibrationControl* m_control;
		#endregion
		}
	}
