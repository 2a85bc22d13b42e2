/*
 * Describes one video mode by its id, maximum image size and supported color codings; the values
 * sit in internal fields that code in this assembly fills, and public properties expose them for
 * reading only.
 */
using System;
using System.Runtime.InteropServices; // for StructLayout
using System.Collections.ObjectModel; // for ReadOnlyCollection

namespace DalraVex {
	/// <summary>
	/// Structure describing the features of a certain video mode.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]	
	public struct VideoModeDescriptor {
		/// <summary>
		/// Current video mode id.
		/// </summary>
		public	byte VideoMode {
			get {
				return _VideoMode;
				}
			}
		/// <summary>
		/// A constant collection of all color codings which can be processed
		/// by the current video mode.
		/// </summary>
		public ReadOnlyCollection<ColorCoding> ColorCodingArray {
			get {
				// Wraps the stored array without copying, so later writes to it show through; if
				// the array was never set, Array.AsReadOnly throws ArgumentNullException.
				return Array.AsReadOnly(_ColorCodingArray);
				}
			}
		/// <summary>
		/// Horizontal resolution of the currently set video mode.
		/// </summary>
		public ushort MaxImageSizeX {
			get {
				return _MaxImageSizeX;
				}
			}
		/// <summary>
		/// Vertical resolution of the currently set video mode.
		/// </summary>
		public ushort MaxImageSizeY {
			get {
				return _MaxImageSizeY;
				}
			}

		public override string ToString() {
			// Example: mode 3 with 640 by 480 gives "Mode 3 (640 x 480)".
			return "Mode " + VideoMode.ToString() + " (" + MaxImageSizeX + " x " + MaxImageSizeY + ")";
			}

		internal byte				_VideoMode;
		internal ushort				_MaxImageSizeX;
		internal ushort				_MaxImageSizeY;
		internal ColorCoding[]		_ColorCodingArray;
		}
	}
