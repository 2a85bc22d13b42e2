/*
 * Holds per-image chunk data as a native pointer plus an array of Line wrappers; the array is
 * built on the first read of Lines and cached afterwards.
 */
using System;
using System.Runtime.InteropServices; // for StructLayout

using DalraVex.Interfaces;

namespace DalraVex {
	public partial class ChunkData : IDisposable {
		#region Nested classes
		public class Line : IDisposable {
			unsafe internal Line(CDalraVex.ChunkData.Line* line) {
				throw new NotImplementedException();
				}

			#region private Methods
			unsafe private void OnDispose() {
				// Deletes the native line only once: the pointer is cleared after delete, so a
				// second Dispose finds null and does nothing.
				if (m_pLine != null) {
					unsafe {
						CDalraVex.ChunkData.Line* ptr = m_pLine;
						NativeModule.delete(ptr);
						m_pLine = null;
						}
					}
				}

			protected virtual void Dispose([MarshalAs(UnmanagedType.U1)]bool disposing) {
				if (disposing) OnDispose();
			}
			
			public void Dispose() {
				Dispose(true);
				GC.SuppressFinalize(this);
				}
			#endregion
			#region private Members
			unsafe private CDalraVex.ChunkData.Line* m_pLine;
			#endregion
			}
		#endregion

		internal ChunkData(ChunkData source) {
			throw new NotImplementedException();
			}

		private void _InitLines() {
			throw new NotImplementedException();
			}

		private void OnDispose() {
			throw new NotImplementedException();
			}

		public ChunkData.Line[] Lines {
			get {
				if (m_pLines == null) _InitLines();
				return m_pLines;
				}
			}

		#region IDisposable Membrs
		/// <summary>
		/// Disposing false does nothing; the disposing path delegates to OnDispose.
		/// </summary>
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)]bool disposing) {
			if (disposing) OnDispose();
			}

		public void Dispose() {
			Dispose(true);
			GC.SuppressFinalize(this);
			}
		#endregion
		#region private Members
		unsafe private CDalraVex.ChunkData* m_pChunkData;
		private ChunkData.Line[] m_pLines;
		#endregion
		}
	}
