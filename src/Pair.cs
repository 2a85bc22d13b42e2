/*
 * Holds two values of independent types in public, freely writable fields.
 */
namespace DalraVex {
	/// <summary>
	/// Simple class to hold an ordered pair. 
	/// </summary>
	public class Pair<T, U> {
		public T First;
		public U Second;

		public	Pair(T first, U second) {
			First = first;
			Second = second;
		}
	}
}
