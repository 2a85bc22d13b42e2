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
 
		#region IDisposable Members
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
		unsafe public bool Available {
			get { return m_control->Camera->IsOpen(); }
			}

		unsafe public bool Overrun {
			get { return m_control->Overrun; }
			}

		public bool OverrunAvailable {
			get { return Available; }
			}

		public uint RxFIFOSize {
			get { return CDalraVex.IUARTControl.RxFIFOSize; }
			}

		unsafe public uint RxFIFOLevel {
			get { return m_control->RxFIFOLevel; }
			}

		public bool BaudRateAvailable {
			get { return Available; }
			}

		unsafe public uint BaudRate {
			get { return m_control->BaudRate; }
			set { EltadorException.Check(m_control->SetBaudRate(value)); }
			}

		public float HighResBaudRate {
			get { return BaudRate; }
			}

		public uint MaxBaudRate {
			get { return CDalraVex.IUARTControl.MaxBaudRate; }
			}

		public uint MinBaudRate {
			get { return CDalraVex.IUARTControl.MinBaudRate; }
			}

		public bool InputPortSelectionAvailable {
			get { return Available; }
			}

		unsafe public uint InputPort {
			get { return m_control->InputPort; }
			set { m_control->InputPort = value; }
			}

		public bool TxFIFOEmptyAvailable {
			get { return Available; }
			}

		unsafe public bool TxFIFOEmpty {
			get { return m_control->TxFIFOEmpty; }
			}

		public uint TxFIFOSize {
			get { return CDalraVex.IUARTControl.TxFIFOSize; }
			}

		unsafe public void Reset() {
			m_control->Reset();
			}

		unsafe public void Send(byte[] data) {
			m_control->Send(data);
			}

		unsafe public byte[] Read(UInt32 length) {
			return m_control->Read(length);
			}

		public uint[] GetAvailableInputPorts() {
			return (uint[])CDalraVex.IUARTControl.InputPorts.Clone();
			}
		#endregion

		#region private Members
		unsafe private CDalraVex.IUARTControl* m_control;
		#endregion
		}
	}
