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
 
		#region IDisposable Members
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
		unsafe public bool Available {
			get { return m_sequencer->Camera->IsOpen(); }
			}

		unsafe public bool Enabled {
			get { return m_sequencer->Enabled; }
			set { m_sequencer->Enabled = value; }
			}

		public bool LoopAvailable {
			get { return Available; }
			}

		public int MaxPage {
			get { return CDalraVex.ISequencerControl.MaxPage; }
			}

		unsafe public bool Loop {
			get { return m_sequencer->Loop; }
			set { m_sequencer->Loop = value; }
			}

		unsafe public int Page {
			get { return m_sequencer->Page; }
			set { EltadorException.Check(m_sequencer->SetPage(0, value)); }
			}

		unsafe public int FirstPage {
			get { return m_sequencer->FirstPage; }
			set { EltadorException.Check(m_sequencer->SetPage(1, value)); }
			}

		unsafe public int LastPage {
			get { return m_sequencer->LastPage; }
			set { EltadorException.Check(m_sequencer->SetPage(2, value)); }
			}

		unsafe public SequencerSource ResetSource {
			get { return (SequencerSource)m_sequencer->ResetSource; }
			set { m_sequencer->ResetSource = (int)value; }
			}

		unsafe public uint ResetExternalInput {
			get { return m_sequencer->ResetExternalInput; }
			set { m_sequencer->ResetExternalInput = value; }
			}

		unsafe public bool DetectResetExternalInputEdge {
			get { return m_sequencer->DetectResetExternalInputEdge; }
			set { m_sequencer->DetectResetExternalInputEdge = value; }
			}

		unsafe public bool InvertResetExternalInput {
			get { return m_sequencer->InvertResetExternalInput; }
			set { m_sequencer->InvertResetExternalInput = value; }
			}

		unsafe public SequencerSource IncrementSource {
			get { return (SequencerSource)m_sequencer->IncrementSource; }
			set { m_sequencer->IncrementSource = (int)value; }
			}

		unsafe public uint IncrementExternalInput {
			get { return m_sequencer->IncrementExternalInput; }
			set { m_sequencer->IncrementExternalInput = value; }
			}

		unsafe public bool DetectIncrementExternalInputEdge {
			get { return m_sequencer->DetectIncrementExternalInputEdge; }
			set { m_sequencer->DetectIncrementExternalInputEdge = value; }
			}

		unsafe public bool InvertIncrementExternalInput {
			get { return m_sequencer->InvertIncrementExternalInput; }
			set { m_sequencer->InvertIncrementExternalInput = value; }
			}

		public SequencerSource[] GetAvailableResetSources() {
			return Array.ConvertAll(CDalraVex.ISequencerControl.Sources, s => (SequencerSource)s);
			}

		public SequencerSource[] GetAvailableIncrementSources() {
			return GetAvailableResetSources();
			}

		unsafe public uint[] GetAvailableResetExternalInputs() {
			return m_sequencer->Camera->Inputs();
			}

		public uint[] GetAvailableIncrementExternalInputs() {
			return GetAvailableResetExternalInputs();
			}

		unsafe public void SoftwareReset() {
			m_sequencer->SoftwareReset();
			}

		unsafe public void SoftwareIncrement() {
			m_sequencer->SoftwareIncrement();
			}
		#endregion

		#region private Members
		unsafe private CDalraVex.ISequencerControl* m_sequencer;
		#endregion
		}
	}
