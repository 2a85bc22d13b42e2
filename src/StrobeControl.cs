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
 
		#region IDisposable Members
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
		unsafe public bool Available {
			get { return m_control->Available; }
			}

		unsafe public uint MaxStartDelay {
			get { return m_control->MaxStartDelay; }
			}

		unsafe public uint StartDelay {
			get { return m_control->StartDelay; }
			set { m_control->StartDelay = value; }
			}

		unsafe public uint MaxEndDelay {
			get { return m_control->MaxEndDelay; }
			}

		unsafe public uint EndDelay {
			get { return m_control->EndDelay; }
			set { m_control->EndDelay = value; }
			}

		unsafe public UnitInfo DelayUnitInfo {
			get { return new UnitInfo(10, -6, 1, 1, "s", "1 us"); }
			}
		#endregion

		#region private Members
		unsafe private CDalraVex.IStrobeControl* m_control;
		#endregion
		}
	}
