/*
 * Exposes a native buffer as a sequence of bytes: the nested Enumerator walks indices 0 to Size
 * minus 1 and reads each byte through the buffer's indexer. Both generic and non-generic
 * enumeration create a fresh Enumerator bound to this buffer.
 */
using System;
using System.Collections.Generic; // for generic collections
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

using DalraVex.Interfaces;

namespace DalraVex {
	public partial class BufferPtr : IEnumerable<byte>, IDisposable {
		#region Nested classes
		public class Enumerator : IEnumerator<byte> {
			#region Construction/Destruction
			internal Enumerator(BufferPtr buffer) {
				m_buffer = buffer;
				// Starts before the first byte, so Current is only meaningful after a MoveNext
				// that returned true.
				m_index = -1;
				}
			#endregion

			#region IDisposable Members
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
				// Example: with Size 3, calls return true for indices 0, 1 and 2, then false,
				// leaving the index at 2; with Size 0 the first call returns false.
				if (m_index + 1 >= m_buffer.Size) return false;
				m_index++;
				return true;
				}

			public virtual byte Current {
				// Reads the buffer anew on every access instead of caching the byte.
				get { return m_buffer[m_index]; }
				}

			Object System.Collections.IEnumerator.Current {
				get { return Current; }
				}

			public virtual void Reset() {
				m_index = -1;
				}

			BufferPtr					m_buffer;
			int							m_index;
			#endregion
			#endregion
			}
		#endregion
		#region Construction / Destruction
		unsafe internal BufferPtr(CDalraVex.BufferPtr* buffer) {
			m_ppBuffer = m_buffer = buffer;
			}

		~BufferPtr() {
			Dispose(false);
			}

		private void OnDispose() {
			if (_ChunkData != null) _ChunkData.Dispose();
			OnFinalize();
			}

		unsafe private void OnFinalize() {
			NativeModule.delete(m_buffer);
			m_ppBuffer = m_buffer = null;
			}
		#endregion

		#region public Members
		unsafe public uint Size {
			get { return m_buffer->Size; }
			}

		unsafe public byte this[int index] {
			get { return m_buffer->Data[index]; }
			}

		unsafe public ChunkData ChunkData {
			get {
				if (_ChunkData == null) _ChunkData = new ChunkData((CDalraVex.ChunkData*)m_buffer->Chunk);
				return _ChunkData;
				}
			}

		/// <summary>
		/// Mono8 and Raw8 give an 8 bpp grey bitmap, as do Mono16 and Raw16 from their high byte; RGB24
		/// and BGR24 give 24 bpp, BGRA32 32 bpp ARGB; the rows are read in the buffer's line order.
		/// </summary>
		unsafe public Bitmap ToBitmap() {
			CDalraVex.BufferPtr* b = m_buffer;
			int w = b->Width, h = b->Height, cc = b->ColorCoding, bpp = CDalraVex.LiraCamera.Bpp(cc);
			PixelFormat format = bpp == 4 ? PixelFormat.Format32bppArgb : bpp == 3 ? PixelFormat.Format24bppRgb : PixelFormat.Format8bppIndexed;
			Bitmap bmp = new Bitmap(w, h, format);
			if (bpp <= 2) {
				ColorPalette palette = bmp.Palette;
				for (int i = 0; i < 256; i++) palette.Entries[i] = Color.FromArgb(i, i, i);
				bmp.Palette = palette;
				}
			BitmapData data = bmp.LockBits(new Rectangle(0, 0, w, h), ImageLockMode.WriteOnly, format);
			for (int y = 0; y < h; y++) {
				byte* src = b->Data + (b->LineOrder == (int)LineOrder.BottomToTop ? h - 1 - y : y) * w * bpp, dst = (byte*)data.Scan0 + y * data.Stride;
				if (bpp == 2)
					for (int x = 0; x < w; x++) dst[x] = src[2 * x + 1];
				else Buffer.MemoryCopy(src, dst, w * bpp, w * bpp);
				if (cc == (byte)ColorCoding.RGB24)
					for (int x = 0; x < w * 3; x += 3) { dst[x] = src[x + 2]; dst[x + 2] = src[x]; }
				}
			bmp.UnlockBits(data);
			return bmp;
			}

		/// <summary>
		/// Copies the image and then its chunk data (ImageLength bytes).
		/// </summary>
		unsafe public void ToBitmap(byte[] buffer) {
			ToArray(buffer);
			if (m_buffer->ChunkSize > 0) Marshal.Copy((IntPtr)m_buffer->Chunk, buffer, (int)m_buffer->Size, (int)m_buffer->ChunkSize);
			}

		public byte[] ToBitmapData() {
			return ToArray();
			}

		public void ToBitmapData(byte[] buffer) {
			ToArray(buffer);
			}

		public byte[] ToArray() {
			byte[] buffer = new byte[Size];
			ToArray(buffer);
			return buffer;
			}

		unsafe public void ToArray(byte[] buffer) {
			Marshal.Copy((IntPtr)m_buffer->Data, buffer, 0, (int)m_buffer->Size);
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
		#region IDisposable Members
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
