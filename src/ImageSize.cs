/*
 * Stores an image width and height as two unsigned 16-bit values with sequential layout, so width
 * precedes height in memory.
 */
using System.Runtime.InteropServices; // for StructLayout

namespace DalraVex {
	/// <summary>
	/// Structure containing the width and height of an image.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct ImageSize {
		#region Construction
		/// <summary>
		/// Both dimensions accept 0 to 65535, and nothing rejects a zero size.
		/// </summary>
		public ImageSize(ushort width, ushort height) {
			m_width = width;
			m_height = height;
			}
		#endregion

		#region public Properties
		/// <summary>
		/// The image's width in pixel.
		/// </summary>
		public ushort Width {
			get {
				return m_width;
				}
			set {
				m_width = value;
				}
			}
		/// <summary>
		/// The image's height in pixel.
		/// </summary>
		public ushort Height {
			get {
				return m_height;
				}
			set {
				m_height = value;
				}
			}
		#endregion

		#region private Members
		private ushort	m_width;
		private ushort	m_height;
		#endregion
		}
	}
