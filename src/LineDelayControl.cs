/*
 * Wraps a native line-delay control pointer as ILineDelayControl; it is created from within this
 * assembly and holds the pointer for its lifetime.
 */
using System;
using System.Runtime.InteropServices; // for StructLayout
using DalraVex.Interfaces;

namespace DalraVex {
	internal class LineDelayControl : ILineDelayControl, IDisposable {
		#region Construction / Destruction
		unsafe internal LineDelayControl(CDalraVex.ILineDelayControl* control) {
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
		/// Runs disposing cleanup, then suppresses finalization; calling it again has no further
		/// effect.
		/// </summary>
		public void Dispose() {
			Dispose(true);
			GC.SuppressFinalize(this);
			}

		#endregion

		#region Interface ILineDelayControl Members
		unsafe public bool Available {
			get { return m_control->Available; }
			}

		unsafe public bool Enabled {
			get { return m_control->Enabled; }
			set { m_control->Enabled = value; }
			}

		unsafe public LineDelayDirection Direction {
			get { return (LineDelayDirection)m_control->Direction; }
			set { m_control->Direction = (int)value; }
			}
		#endregion

		#region private Members
		unsafe private CDalraVex.ILineDelayControl* m_control;
		#endregion
		}
	}
