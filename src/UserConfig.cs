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

		#region Interface IUserConfig Members
		public bool Available {
			get { throw new NotImplementedException(); }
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
		unsafe private CDalraVex.IUserConfig* m_control;
		#endregion
		}
	}
