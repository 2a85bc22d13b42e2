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
 
		#region IDisposable Members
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
		unsafe public bool Available {
			get { return m_control->Camera->IsOpen(); }
			}

		public bool DSNUAvailable {
			get { return Available; }
			}

		public bool PRNUAvailable {
			get { return Available; }
			}

		public double MaxPRNU {
			get { return CDalraVex.ICalibrationControl.MaxPRNU; }
			}

		public double MinPRNU {
			get { return CDalraVex.ICalibrationControl.MinPRNU; }
			}

		public bool BlackLevelOffsetAvailable {
			get { return Available; }
			}

		unsafe public uint BlackLevelOffset {
			get { return m_control->BlackLevelOffset; }
			set { EltadorException.Check(m_control->SetBlackLevelOffset(value)); }
			}

		public uint MaxBlackLevelOffset {
			get { return CDalraVex.ICalibrationControl.MaxBlackLevelOffset; }
			}

		public uint MinBlackLevelOffset {
			get { return CDalraVex.ICalibrationControl.MinBlackLevelOffset; }
			}

		public bool AutoBlackLevelOffsetAvailable {
			get { return Available; }
			}

		unsafe public bool AutoBlackLevelOffset {
			get { return m_control->AutoBlackLevelOffset; }
			set { m_control->AutoBlackLevelOffset = value; }
			}

		public bool InitAvailable {
			get { return Available; }
			}

		public bool ResetAvailable {
			get { return Available; }
			}

		public bool LoadSaveAvailable {
			get { return Available; }
			}

		public bool DefectPixelCorrectionAvailable {
			get { return Available; }
			}

		unsafe public bool DefectPixelCorrectionEnabled {
			get { return m_control->DefectPixelCorrectionEnabled; }
			set { m_control->DefectPixelCorrectionEnabled = value; }
			}

		unsafe public void SetDSNU(ushort[] coeffs) {
			EltadorException.Check(m_control->SetDSNU(coeffs));
			}

		unsafe public ushort[] GetDSNU() {
			return m_control->GetDSNU();
			}

		unsafe public void SetPRNU(double[] coeffs) {
			EltadorException.Check(m_control->SetPRNU(coeffs));
			}

		unsafe public double[] GetPRNU() {
			return m_control->GetPRNU();
			}

		unsafe public void Init() {
			m_control->Init();
			}

		unsafe public void Reset() {
			m_control->Reset();
			}

		unsafe public void SaveXml(String fileName) {
			EltadorException.Check(m_control->Persist(0, 0, fileName));
			}

		unsafe public void LoadXml(String fileName) {
			EltadorException.Check(m_control->Persist(1, 0, fileName));
			}

		public bool EraseAvailable {
			get { return Available; }
			}

		public ushort MaxFlashIndex {
			get { return CDalraVex.LiraCamera.MaxFlashIndex; }
			}

		unsafe public void Save(ushort index) {
			EltadorException.Check(m_control->Persist(2, index, null));
			}

		public void Save() {
			Save(0);
			}

		unsafe public void Load(ushort index) {
			EltadorException.Check(m_control->Persist(3, index, null));
			}

		public void Load() {
			Load(0);
			}

		unsafe public void Erase(ushort index) {
			EltadorException.Check(m_control->Persist(4, index, null));
			}

		public void Erase() {
			Erase(0);
			}
		#endregion

		#region private Members
		unsafe private CDalraVex.ICalibrationControl* m_control;
		#endregion
		}
	}
