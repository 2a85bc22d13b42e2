/*
 * Models a pixel color coding as a value type over a private enum, so only the named codes 0 to 17
 * and an Undefined sentinel can exist. Byte values enter through the public constructor or the
 * explicit cast, both of which reject anything at or above NumberOfValues, and leave through the
 * explicit byte cast. Equality compares the wrapped enum only, and the obsolete aliases are copies
 * of their replacements, so they compare equal.
 */
using System;
using System.Runtime.InteropServices; // for StructLayout

namespace DalraVex {
	/// <summary>
	/// Enumeration containing the color coding.
	/// </summary>
	public struct ColorCoding {
		#region Construction
		/// <summary>
		/// Initializes the ColorCoding object with a value.
		/// </summary>
		/// <param name="value">Desired enumeration value.</param>
		public ColorCoding(byte value) {
			// Accepts 0 through 17: a value of 4 becomes RGB24, while 18 or more throws
			// ArgumentOutOfRangeException with the limit in its message.
			if (value < (int)_IntegralType.NumberOfValues) _Enum = (_IntegralType)value;
			else throw new ArgumentOutOfRangeException("value", "Value must be lower than " + ((byte)_IntegralType.NumberOfValues).ToString() + ".");
			}

		/// <summary>
		/// Private so the sentinel NumberOfValues can be wrapped for Undefined without passing the
		/// public range check.
		/// </summary>
		private ColorCoding(_IntegralType value) {
			_Enum = value;
			}
		#endregion

		#region Conversions
		/// <summary>
		/// Explicit conversion from byte to ColorCoding.
		/// </summary>
		/// <param name="value">Value to convert</param>
		/// <returns>ColorCoding structure</returns>
		public static explicit operator ColorCoding(byte value) {
			// The struct has one field, so assigning _Enum fully initialises rv before it is
			// returned.
			ColorCoding rv;
			
			if (value < (int)_IntegralType.NumberOfValues) {
				rv._Enum = (_IntegralType)value;
				return rv;
				}
			else throw new ArgumentOutOfRangeException("value", "Value must be lower than " + ((byte)_IntegralType.NumberOfValues).ToString() + ".");
			}
		/// <summary>
		/// Explicit conversion from ColorCoding to byte,
		/// </summary>
		/// <param name="value">Object to convert.</param>
		/// <returns>Underlying value.</returns>
		public static explicit operator byte(ColorCoding value) {
			// Undefined converts to 18, which both byte-to-ColorCoding paths reject if it is fed
			// back in.
			return (byte) value._Enum;
			}
		#endregion
		/// <summary>
		/// Overloads the `==` operator for ColorCoding objects. 
		/// </summary>
		/// <param name="first">First object to compare.</param>
		/// <param name="second">Second object to compare.</param>
		/// <returns>`true` if both objects are equal else `false`.</returns>
		public static bool operator ==(ColorCoding first, ColorCoding second) {
			// Example: RGB8 == RGB24 is true because the static constructor assigned RGB8 a copy
			// of RGB24.
			return first._Enum == second._Enum;
			}

		/// <summary>
		/// Dummy.
		/// </summary>
		/// <returns>Hash code.</returns>
		public override int GetHashCode() {
			return base.GetHashCode();
			}
			
		/// <summary>
		/// Overloads the `!=` operator for ColorCoding objects. 
		/// </summary>
		/// <param name="first">First object to compare.</param>
		/// <param name="second">Second object to compare.</param>
		/// <returns>`true` if both objects are unequal else `false`.</returns>
		public static bool operator !=(ColorCoding first, ColorCoding second) {
			// Defined through == so the two operators always agree.
			return !(first == second);
			}

		#region Enumeration
		/// <summary>
		/// The numeric values here are the byte values the casts accept and return; NumberOfValues
		/// is a count, not a coding, and doubles as the Undefined marker.
		/// </summary>
		private enum _IntegralType {
			Mono8				= 0,
			YUV411				= 1,
			YUV422				= 2,
			YUV444				= 3,
			RGB24				= 4,
			Mono16				= 5,
			RGB48				= 6,
			SignedMono8			= 7,
			SignedRGB48			= 8,
			Raw8				= 9,
			Raw16				= 10,
			Mono12				= 11,
			Raw12				= 12,
			Float32				= 13,
			BGR24				= 14,
			BGRA32				= 15,
			ARGB32				= 16,
			RGB24Planar			= 17,
			NumberOfValues		= 18
			}
		/// <summary>
		/// Zero in a default-initialised struct, so default(ColorCoding) equals Mono8.
		/// </summary>
		private _IntegralType _Enum;
		#endregion
		#region Enumeration members
		public static readonly ColorCoding Mono8;
		public static readonly ColorCoding YUV411;
		public static readonly ColorCoding YUV422;
		public static readonly ColorCoding YUV444;
		public static readonly ColorCoding RGB24;
		public static readonly ColorCoding Mono16;
		public static readonly ColorCoding RGB48;
		public static readonly ColorCoding SignedMono8;
		public static readonly ColorCoding SignedRGB48;
		public static readonly ColorCoding Raw8;
		public static readonly ColorCoding Raw16;
		public static readonly ColorCoding Mono12;
		public static readonly ColorCoding Raw12;
		public static readonly ColorCoding Float32;
		public static readonly ColorCoding BGR24;
		public static readonly ColorCoding BGRA32;
		public static readonly ColorCoding ARGB32;
		public static readonly ColorCoding RGB24Planar;
		[Obsolete("Please use RGB24 instead.")]
		public static readonly ColorCoding RGB8;
		[Obsolete("Please use BGR24 instead.")]
		public static readonly ColorCoding BGR8;
		[Obsolete("Please use BGRA32 instead.")]
		public static readonly ColorCoding BGRA8;
		public static readonly ColorCoding Undefined;
		#endregion

		/// <summary>
		/// Fills every public static field once, before first use of the type; the aliases must be
		/// assigned after the fields they copy, or they would stay at their default, which equals
		/// Mono8.
		/// </summary>
		static	ColorCoding() {
			Mono8				= new ColorCoding(_IntegralType.Mono8);
			YUV411				= new ColorCoding(_IntegralType.YUV411);
			YUV422				= new ColorCoding(_IntegralType.YUV422);
			YUV444				= new ColorCoding(_IntegralType.YUV444);
			RGB24				= new ColorCoding(_IntegralType.RGB24);
			Mono16				= new ColorCoding(_IntegralType.Mono16);
			RGB48				= new ColorCoding(_IntegralType.RGB48);
			SignedMono8			= new ColorCoding(_IntegralType.SignedMono8);
			SignedRGB48			= new ColorCoding(_IntegralType.SignedRGB48);
			Raw8				= new ColorCoding(_IntegralType.Raw8);
			Raw16				= new ColorCoding(_IntegralType.Raw16);
			Mono12				= new ColorCoding(_IntegralType.Mono12);
			Raw12				= new ColorCoding(_IntegralType.Raw12);
			Float32				= new ColorCoding(_IntegralType.Float32);
			BGR24				= new ColorCoding(_IntegralType.BGR24);
			BGRA32				= new ColorCoding(_IntegralType.BGRA32);
			ARGB32				= new ColorCoding(_IntegralType.ARGB32);
			RGB24Planar			= new ColorCoding(_IntegralType.RGB24Planar);
			RGB8				= RGB24;
			BGR8				= BGR24;
			BGRA8				= BGRA32;
			Undefined			= new ColorCoding(_IntegralType.NumberOfValues);
			}
		}
	}
