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
				m_pLine = line;
				}

			#region private Methods
			unsafe private void OnDispose() {
				// Deletes the native line only once: the pointer is cleared after delete, so a
				// second Dispose finds null and does nothing.
				if (m_pLine != null) {
					NativeModule.delete(m_pLine);
					m_pLine = null;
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

		/// <summary>
		/// Keeps its own copy of the native chunk data, so it outlives the frame it came with.
		/// </summary>
		unsafe internal ChunkData(CDalraVex.ChunkData* chunk) {
			m_pChunkData = chunk == null ? null : CDalraVex.ChunkData.Copy(chunk);
			}

		unsafe internal ChunkData(ChunkData source) : this(source.m_pChunkData) {
			}

		unsafe private void _InitLines() {
			m_Lines = new Line[m_pChunkData == null ? 0 : m_pChunkData->LineCount];
			for (int i = 0; i < m_Lines.Length; i++) m_Lines[i] = new Line(CDalraVex.ChunkData.GetLine(m_pChunkData, i));
			}

		unsafe private void OnDispose() {
			if (m_Lines != null) foreach (Line line in m_Lines) line.Dispose();
			NativeModule.delete(m_pChunkData);
			m_pChunkData = null;
			}

		public ChunkData.Line[] Lines {
			get {
				if (m_Lines == null) _InitLines();
				return m_Lines;
				}
			}

		#region IDisposable Members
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
		private ChunkData.Line[] m_Lines;
		#endregion
		}
	}
