/*
 * Presents a native sequencer through ISequencerControl, keeping the pointer passed in at
 * construction in m_sequencer.
 */
using System;
using System.Runtime.InteropServices; // for StructLayout
using DalraVex.Interfaces;

namespace DalraVex {
	internal class SequencerControl : ISequencerControl, IDisposable {
		#region Construction / Destruction
		/// <summary>
		/// No validation is done, so a null pointer is accepted and stored.
		/// </summary>
		unsafe internal SequencerControl(CDalraVex.ISequencerControl* sequencer) {
			this.m_sequencer = sequencer;
			}
		#endregion
 
		#region IDisposable Membrs
		private void OnDispose() {
			}

		/// <summary>
		/// Disposing true runs the empty OnDispose and false does nothing, so m_sequencer is never
		/// cleared.
		/// </summary>
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)]bool disposing) {
			if (disposing) OnDispose();
			}
		
		public void Dispose() {
			Dispose(true);
			GC.SuppressFinalize(this);
			}

		#endregion

		#region Interface ISequencerControl Members
		#endregion

		#region private Members
		unsafe private CDalraVex.ISequencerControl* m_sequencer;
		#endregion
		}
	}
