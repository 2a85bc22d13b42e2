/*
 * Wraps a native IUserConfig pointer in a managed IUserConfig; the internal constructor stores the
 * pointer, and disposal leaves it untouched.
 */
using System;
using System.Runtime.InteropServices; // for StructLayout
using DalraVex.Interfaces;

namespace DalraVex {
	internal class UserConfig : IUserConfig, IDisposable {
		#region Construction / Destruction
		/// <summary>
		/// Only code in this assembly can call this, since the constructor is internal.
		/// </summary>
		unsafe internal UserConfig(CDalraVex.IUserConfig* control) {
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

		#region Interface IUserConfig Members
		unsafe public bool Available {
			get { return m_control->Camera->IsOpen(); }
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
		unsafe private CDalraVex.IUserConfig* m_control;
		#endregion
		}
	}
