/*
 * Wraps a native subsampling-mode control pointer behind ISubsamplingModeControl; code in this
 * assembly supplies the pointer, and disposal releases nothing.
 */
using System;
using System.Runtime.InteropServices; // for StructLayout
using DalraVex.Interfaces;

namespace DalraVex {
	internal class SubsamplingModeControl : ISubsamplingModeControl, IDisposable {
		#region Construction / Destruction
		/// <summary>
		/// The pointer is stored as given, with no null check and no copy of the native object.
		/// </summary>
		unsafe internal SubsamplingModeControl(CDalraVex.ISubsamplingModeControl* control) {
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

		#region Interface ISubsamplingModeControl Members
		unsafe public bool Available {
			get { return m_control->Available; }
			}

		unsafe public SubsamplingMode Mode {
			get { return (SubsamplingMode)m_control->Mode; }
			set { m_control->Mode = (int)value; }
			}

		unsafe public SubsamplingMode[] GetAvailableModes() {
			return Array.ConvertAll(m_control->Modes(), m => (SubsamplingMode)m);
			}
		#endregion

		#region private Members
		unsafe private CDalraVex.ISubsamplingModeControl* m_control;
		#endregion
		}
	}
