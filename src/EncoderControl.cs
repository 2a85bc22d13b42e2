/*
 * Wraps a native encoder-control pointer as IEncoderControl; construction stores the pointer, and
 * disposal only suppresses finalization.
 */
using System;
using System.Runtime.InteropServices; // for StructLayout
using DalraVex.Interfaces;

namespace DalraVex {
	internal class EncoderControl : IEncoderControl, IDisposable {
		#region Construction / Destruction
		/// <summary>
		/// There is no null check, so a null pointer is stored unchanged.
		/// </summary>
		unsafe internal EncoderControl(CDalraVex.IEncoderControl* control) {
			this.m_control = control;
			}
		#endregion
 
		#region IDisposable Members
		private void OnDispose() {
			}

		/// <summary>
		/// Virtual hook for subclasses that hold extra resources.
		/// </summary>
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)]bool disposing) {
			if (disposing) OnDispose();
			}
		
		public void Dispose() {
			Dispose(true);
			GC.SuppressFinalize(this);
			}

		#endregion

		#region Interface IEncoderControl Members
		unsafe public bool Available {
			get { return m_control->Available; }
			}

		unsafe public bool InvertDirection {
			get { return m_control->InvertDirection; }
			set { m_control->InvertDirection = value; }
			}

		unsafe public bool IgnoreDirection {
			get { return m_control->IgnoreDirection; }
			set { m_control->IgnoreDirection = value; }
			}

		unsafe public uint InputA {
			get { return m_control->InputA; }
			set { m_control->InputA = value; }
			}

		unsafe public uint InputB {
			get { return m_control->InputB; }
			set { m_control->InputB = value; }
			}

		unsafe public uint CurrentPosition {
			get { return m_control->CurrentPosition; }
			}

		unsafe public bool ResetAvailable {
			get { return m_control->ResetAvailable; }
			}

		unsafe public EncoderResetSource ResetSource {
			get { return (EncoderResetSource)m_control->ResetSource; }
			set { m_control->ResetSource = (int)value; }
			}

		unsafe public uint ResetExternalInput {
			get { return m_control->ResetExternalInput; }
			set { m_control->ResetExternalInput = value; }
			}

		unsafe public bool DetectResetExternalInputEdge {
			get { return m_control->DetectResetExternalInputEdge; }
			set { m_control->DetectResetExternalInputEdge = value; }
			}

		unsafe public bool InvertResetExternalInput {
			get { return m_control->InvertResetExternalInput; }
			set { m_control->InvertResetExternalInput = value; }
			}

		unsafe public void Reset() {
			m_control->Reset();
			}

		unsafe public uint[] GetAvailableInputsA() {
			return m_control->Camera->Inputs();
			}

		unsafe public uint[] GetAvailableInputsB() {
			return m_control->Camera->Inputs();
			}

		unsafe public EncoderResetSource[] GetAvailableResetSources() {
			return Array.ConvertAll(CDalraVex.IEncoderControl.ResetSources(), i => (EncoderResetSource)i);
			}

		unsafe public uint[] GetAvailableResetExternalInputs() {
			return m_control->Camera->Inputs();
			}
		#endregion

		#region private Members
		unsafe private CDalraVex.IEncoderControl* m_control;
		#endregion
		}
	}
