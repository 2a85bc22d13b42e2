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
 
		#region IDisposable Membrs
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
		public bool Available {
			get { throw new NotImplementedException(); }
			}

		public bool Enabled {
			get { throw new NotImplementedException(); }
			set { throw new NotImplementedException(); }
			}

		public LineDelayDirection Direction {
			get { throw new NotImplementedException(); }
			set { throw new NotImplementedException(); }
			}
		#endregion

		#region private Members
		unsafe private CDalraVex.ILineDelayControl* m_control;
		#endregion
		}
	}
