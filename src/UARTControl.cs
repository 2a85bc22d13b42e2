/*
 * Presents a native UART control through IUARTControl, holding the raw pointer passed to its
 * internal constructor.
 */
using System;
using System.Runtime.InteropServices; // for StructLayout
using DalraVex.Interfaces;

namespace DalraVex {
	internal class UARTControl : IUARTControl, IDisposable {
		#region Construction / Destruction
		unsafe internal UARTControl(CDalraVex.IUARTControl* control) {
			this.m_control = control;
			}
		#endregion
 
		#region IDisposable Membrs
		private void OnDispose() {
			}

		/// <summary>
		/// Only the disposing path calls OnDispose, whose body is empty, so the stored pointer
		/// survives disposal.
		/// </summary>
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)]bool disposing) {
			if (disposing) OnDispose();
			}
		
		public void Dispose() {
			Dispose(true);
			GC.SuppressFinalize(this);
			}

		#endregion

		#region Interface IUARTControl Members
		public bool Available {
			get { throw new NotImplementedException(); }
			}

		public bool Overrun {
			get { throw new NotImplementedException(); }
			}

		public bool OverrunAvailable {
			get { throw new NotImplementedException(); }
			}

		public uint RxFIFOSize {
			get { throw new NotImplementedException(); }
			}

		public uint RxFIFOLevel {
			get { throw new NotImplementedException(); }
			}

		public bool BaudRateAvailable {
			get { throw new NotImplementedException(); }
			}

		public uint BaudRate {
			get { throw new NotImplementedException(); }
			set { throw new NotImplementedException(); }
			}

		public float HighResBaudRate {
			get { throw new NotImplementedException(); }
			}

		public uint MaxBaudRate {
			get { throw new NotImplementedException(); }
			}

		public uint MinBaudRate {
			get { throw new NotImplementedException(); }
			}

		public bool InputPortSelectionAvailable {
			get { throw new NotImplementedException(); }
			}

		public uint InputPort {
			get { throw new NotImplementedException(); }
			set { throw new NotImplementedException(); }
			}

		public bool TxFIFOEmptyAvailable {
			get { throw new NotImplementedException(); }
			}

		public bool TxFIFOEmpty {
			get { throw new NotImplementedException(); }
			}

		public uint TxFIFOSize {
			get { throw new NotImplementedException(); }
			}

		public void Reset() {
			throw new NotImplementedException();
			}

		public void Send(byte[] data) {
			throw new NotImplementedException();
			}

		public byte[] Read(UInt32 length) {
			throw new NotImplementedException();
			}

		public uint[] GetAvailableInputPorts() {
			throw new NotImplementedException();
			}
		#endregion

		#region private Members
		unsafe private CDalraVex.IUARTControl* m_control;
		#endregion
		}
	}
