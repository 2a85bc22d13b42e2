/*
 * Wraps unit metadata for an image in properties that have only getters over private fields, so
 * outside code can read a unit's values but not change them, and the text form is handed out as a
 * separate string.
 */
using System;
using DalraVex.Interfaces;

namespace DalraVex {
	/// <summary>
	/// Structure holding meta information about different units in an image.
	/// </summary>
	public class UnitInfo {
		/// <summary>
		/// No property has a setter, so only code inside this class can assign these fields.
		/// </summary>
		private byte _Base;
		private int _Exponent;
		private float _Multiplier;
		private double _Factor;
		private string _Unit;
		private string _String;

		internal UnitInfo(byte unitBase, int exponent, float multiplier, double factor, string unit, string text) {
			_Base = unitBase;
			_Exponent = exponent;
			_Multiplier = multiplier;
			_Factor = factor;
			_Unit = unit;
			_String = text;
			}

		/// <summary>
		/// Base of the unit.
		/// </summary>
		/// <remarks>
		/// Usually decimal base is used, but for memory, e.g. binary might be needed.
		/// </remarks>
		public byte Base { get { return _Base; } }
		/// <summary>
		/// Exponent of the unit in order set `Unit = Factor * Base ^ Exponent`.
		/// </summary>
		public int Exponent { get { return _Exponent; } }

		/// <summary>
		/// Multiplier of the current unit.
		/// </summary>
		public float Multiplier { get { return _Multiplier; } }

		/// <summary>
		/// Factor to multiply Base and Exponent in order to set 'Unit'.
		/// </summary>
		public double Factor { get { return _Factor; } }

		/// <summary>
		/// The unit itself.
		/// </summary>
		public string Unit { get { return _Unit; } }

		/// <summary>
		/// String format of the object.
		/// </summary>
		/// <returns>
		/// String format of the object.
		/// </returns>
		public override string ToString() {
			// String.Copy returns a new string instance equal to the stored one rather than the
			// same reference.
			return String.Copy(_String);
			}
		}
	}
