/*
 * Presents a native PLL control through IPLLControl, keeping the raw pointer it receives from code
 * in this assembly.
 */
using System;
using System.Runtime.InteropServices; // for StructLayout
using DalraVex.Interfaces;

namespace DalraVex {
	internal class PLLControl : IPLLControl, IDisposable {
		#region Construction / Destruction
		unsafe internal PLLControl(CDalraVex.IPLLControl* control) {
			this.m_control = control;
			}
		#endregion
 
		#region IDisposable Members
		private void OnDispose() {
			}

		/// <summary>
		/// With disposing false nothing runs; with true the empty OnDispose runs, so the pointer is
		/// kept.
		/// </summary>
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)]bool disposing) {
			if (disposing) OnDispose();
			}
		
		public void Dispose() {
			Dispose(true);
			GC.SuppressFinalize(this);
			}

		#endregion

		#region Interface IPLLControl Members
		unsafe public bool Available {
			get { return m_control->Available; }
			}

		unsafe public PLLSource Source {
			get { return (PLLSource)m_control->Source; }
			set { m_control->Source = (int)value; }
			}

		unsafe public uint ExternalInput {
			get { return m_control->ExternalInput; }
			set { m_control->ExternalInput = value; }
			}

		unsafe public uint Multiplier {
			get { return m_control->Multiplier; }
			set { m_control->Multiplier = value; }
			}

		unsafe public uint MaxMultiplier {
			get { return m_control->MaxMultiplier; }
			}

		unsafe public uint MinMultiplier {
			get { return m_control->MinMultiplier; }
			}

		unsafe public uint Divisor {
			get { return m_control->Divisor; }
			set { m_control->Divisor = value; }
			}

		unsafe public uint MaxDivisor {
			get { return m_control->MaxDivisor; }
			}

		unsafe public uint MinDivisor {
			get { return m_control->MinDivisor; }
			}

		unsafe public bool Locked {
			get { return m_control->Locked; }
			}

		unsafe public PLLSource[] GetAvailableSources() {
			return Array.ConvertAll(CDalraVex.IPLLControl.Sources(), i => (PLLSource)i);
			}

		unsafe public uint[] GetAvailableExternalInputs() {
			return m_control->Camera->Inputs();
			}
		#endregion

		#region private Members
		unsafe private CDalraVex.IPLLControl* m_control;
		#endregion
		}
	}
