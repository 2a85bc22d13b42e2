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
 
		#region IDisposable Membrs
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
		public bool Available {
			get { throw new NotImplementedException(); }
			}

		public bool InvertDirection {
			get { throw new NotImplementedException(); }
			set { throw new NotImplementedException(); }
			}

		public bool IgnoreDirection {
			get { throw new NotImplementedException(); }
			set { throw new NotImplementedException(); }
			}

		public uint InputA {
			get { throw new NotImplementedException(); }
			set { throw new NotImplementedException(); }
			}

		public uint InputB {
			get { throw new NotImplementedException(); }
			set { throw new NotImplementedException(); }
			}

		public uint CurrentPosition {
			get { throw new NotImplementedException(); }
			}

		public bool ResetAvailable {
			get { throw new NotImplementedException(); }
			}

		public EncoderResetSource ResetSource {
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

		public void Reset() {
			throw new NotImplementedException();
			}

		public uint[] GetAvailableInputsA() {
			throw new NotImplementedException();
			}

		public uint[] GetAvailableInputsB() {
			throw new NotImplementedException();
			}

		public EncoderResetSource[] GetAvailableResetSources() {
			throw new NotImplementedException();
			}

		public uint[] GetAvailableResetExternalInputs() {
			throw new NotImplementedException();
			}
		#endregion

		#region private Members
		unsafe private CDalraVex.IEncoderControl* m_control;
		#endregion
		}
	}
