/*
 * Holds a native strobe-control pointer behind the IStrobeControl interface, taking it at
 * construction from code in this assembly.
 */
using System;
using System.Runtime.InteropServices; // for StructLayout
using DalraVex.Interfaces;

namespace DalraVex {
	internal class StrobeControl : IStrobeControl, IDisposable {
		#region Construction / Destruction
		unsafe internal StrobeControl(CDalraVex.IStrobeControl* control) {
			this.m_control = control;
			}
		#endregion
 
		#region IDisposable Membrs
		private void OnDispose() {
			}

		/// <summary>
		/// Virtual so subclasses can extend cleanup; OnDispose is empty, so neither branch releases
		/// the stored pointer.
		/// </summary>
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)]bool disposing) {
			if (disposing) OnDispose();
			}
		
		public void Dispose() {
			Dispose(true);
			GC.SuppressFinalize(this);
			}

		#endregion

		#region Interface IStrobeControl Members
		public bool Available {
			get { throw new NotImplementedException(); }
			}

		public uint MaxStartDelay {
			get { throw new NotImplementedException(); }
			}

		public uint StartDelay {
			get { throw new NotImplementedException(); }
			set { throw new NotImplementedException(); }
			}

		public uint MaxEndDelay {
			get { throw new NotImplementedException(); }
			}

		public uint EndDelay {
			get { throw new NotImplementedException(); }
			set { throw new NotImplementedException(); }
			}

		public UnitInfo DelayUnitInfo {
			get { throw new NotImplementedException(); }
			}
		#endregion

		#region private Members
		unsafe private CDalraVex.IStrobeControl* m_control;
		#endregion
		}
	}
