/*
 * Exposes a native buffer as a sequence of bytes: the nested Enumerator walks indices 0 to Size
 * minus 1 and reads each byte through the buffer's indexer. Both generic and non-generic
 * enumeration create a fresh Enumerator bound to this buffer.
 */
using System;
using System.Collections.Generic; // for Generable collections
using System.Runtime.InteropServices;

using DalraVex.Interfaces;

namespace DalraVex {
	public partial class BufferPtr : IEnumerable<byte>, IDisposable {
		#region Nested classes
		public class Enumerator : IEnumerator<byte> {
			#region Construction/Destruction
			internal Enumerator(BufferPtr pBuffer) {
				m_pBuffer = pBuffer;
				// Starts before the first byte, so Current is only meaningful after a MoveNext
				// that returned true.
				m_index = -1;
				}
			#endregion

			#region IDisposable Membrs
			private void OnDispose() {
				}

			private void OnFinalize() {
				}

			protected virtual void Dispose([MarshalAs(UnmanagedType.U1)]bool disposing) {
				if (disposing) OnDispose();
				else OnFinalize();
				}
			
			public void Dispose() {
				Dispose(true);
				GC.SuppressFinalize(this);
				}
			#region private Members
			[return: MarshalAs(UnmanagedType.U1)]
			public virtual bool MoveNext() {
				int index = m_index;
				// Example: with Size 3, calls return true for indices 0, 1 and 2, then false,
				// leaving the index at 2; with Size 0 the first call returns false.
				if (index + 1 >= m_pBuffer.Size) return false;
				m_index = index + 1;
				return true;
				}

			public virtual byte Current {
				// Reads the buffer anew on every access instead of caching the byte.
				get { return m_pBuffer[m_index]; }
				}

			Object System.Collections.IEnumerator.Current {
				get { return Current; }
				}

			public virtual void Reset() {
				m_index = -1;
				}

			BufferPtr					m_pBuffer;
			int							m_index;
			#endregion
			#endregion
			}
		#endregion
		#region Construction / Destruction
		unsafe internal BufferPtr(CDalraVex.BufferPtr* buffer) {
			throw new NotImplementedException();
			}

		private void OnDispose() {
			throw new NotImplementedException();
			}

		private void OnFinalize() {
			throw new NotImplementedException();
			}
		#endregion

		#region public Members
		public uint Size {
			get { throw new NotImplementedException(); }
			}

		public byte this[int index] {
			get { throw new NotImplementedException(); }
			}

		public ChunkData ChunkData {
			get { throw new NotImplementedException(); }
			}

		public System.Drawing.Bitmap ToBitmap() {
			throw new NotImplementedException();
			}

		public void ToBitmap(byte[] buffer) {
			throw new NotImplementedException();
			}

		public byte[] ToBitmapData() {
			throw new NotImplementedException();
			}

		public void ToBitmapData(byte[] buffer) {
			throw new NotImplementedException();
			}

		public byte[] ToArray() {
			throw new NotImplementedException();
			}

		public void ToArray(byte[] buffer) {
			throw new NotImplementedException();
			}
		#endregion

		#region IEnumerable Members
		public virtual IEnumerator<byte> GetEnumerator() {
			return new Enumerator(this);
			}

		public virtual System.Collections.IEnumerator GetEnumeratorObj() {
			return new Enumerator(this);
			}

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
			// Routed through the virtual GetEnumeratorObj so a subclass can change non-generic
			// enumeration too.
			return this.GetEnumeratorObj();
			}
		#endregion
		#region IDisposable Membrs
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)]bool disposing) {
			if (disposing) OnDispose();
			else OnFinalize();
			}

		public void Dispose() {
			Dispose(true);
			GC.SuppressFinalize(this);
			}
		#endregion
		#region private Members
		unsafe private CDalraVex.BufferPtr* m_ppBuffer;
		unsafe private CDalraVex.BufferPtr* m_buffer;
		private byte[] _RawChunkData;
		private ChunkData _ChunkData;
		#endregion
		}
	}
