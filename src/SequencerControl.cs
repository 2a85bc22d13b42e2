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
		public bool Available {
			get { throw new NotImplementedException(); }
			}

		public bool Enabled {
			get { throw new NotImplementedException(); }
			set { throw new NotImplementedException(); }
			}

		public bool LoopAvailable {
			get { throw new NotImplementedException(); }
			}

		public int MaxPage {
			get { throw new NotImplementedException(); }
			}

		public bool Loop {
			get { throw new NotImplementedException(); }
			set { throw new NotImplementedException(); }
			}

		public int Page {
			get { throw new NotImplementedException(); }
			set { throw new NotImplementedException(); }
			}

		public int FirstPage {
			get { throw new NotImplementedException(); }
			set { throw new NotImplementedException(); }
			}

		public int LastPage {
			get { throw new NotImplementedException(); }
			set { throw new NotImplementedException(); }
			}

		public SequencerSource ResetSource {
			get { throw new NotImplementedException(); }
			set { throw new NotImplementedException(); }
			}

		public uint ResetExternalInput {
			get { throw new NotImplementedException(); }
			set { throw new NotImplementedException(); }
			}

		public bool DetectResetExternalInputEdge {
			get { throw new NotImplementedException(); }
			set { throw new NotImplementedException(); }
			}

		public bool InvertResetExternalInput {
			get { throw new NotImplementedException(); }
			set { throw new NotImplementedException(); }
			}

		public SequencerSource IncrementSource {
			get { throw new NotImplementedException(); }
			set { throw new NotImplementedException(); }
			}

		public uint IncrementExternalInput {
			get { throw new NotImplementedException(); }
			set { throw new NotImplementedException(); }
			}

		public bool DetectIncrementExternalInputEdge {
			get { throw new NotImplementedException(); }
			set { throw new NotImplementedException(); }
			}

		public bool InvertIncrementExternalInput {
			get { throw new NotImplementedException(); }
			set { throw new NotImplementedException(); }
			}

		public SequencerSource[] GetAvailableResetSources() {
			throw new NotImplementedException();
			}

		public SequencerSource[] GetAvailableIncrementSources() {
			throw new NotImplementedException();
			}

		public uint[] GetAvailableResetExternalInputs() {
			throw new NotImplementedException();
			}

		public uint[] GetAvailableIncrementExternalInputs() {
			throw new NotImplementedException();
			}

		public void SoftwareReset() {
			throw new NotImplementedException();
			}

		public void SoftwareIncrement() {
			throw new NotImplementedException();
			}
		#endregion

		#region private Members
		unsafe private CDalraVex.ISequencerControl* m_sequencer;
		#endregion
		}
	}
