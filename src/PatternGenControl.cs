/*
 * Adapts a native pattern-generator control pointer to IPatternGenControl; the pointer is captured
 * once at construction and never reassigned here.
 */
using System;
using System.Runtime.InteropServices; // for StructLayout
using DalraVex.Interfaces;

namespace DalraVex {
	internal class PatternGenControl : IPatternGenControl, IDisposable {
		#region Construction / Destruction
		unsafe internal PatternGenControl(CDalraVex.IPatternGenControl* control) {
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
		/// Runs the disposing path, then tells the garbage collector to skip finalization for this
		/// object.
		/// </summary>
		public void Dispose() {
			Dispose(true);
			GC.SuppressFinalize(this);
			}

		#endregion

		#region Interface IPatternGenControl Members
		unsafe public bool Available {
			get { return m_control->Available; }
			}

		unsafe public bool Enabled {
			get { return m_control->Enabled; }
			set { m_control->Enabled = value; }
			}
		#endregion

		#region private Members
		unsafe private CDalraVex.IPatternGenControl* m_control;
		#endregion
		}
	}
