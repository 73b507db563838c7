/*
 * Copies one-dimensional arrays item by item through ICloneable, with a variant that returns null
 * for a null source and one that returns an empty array, both sharing one private copy loop. Also
 * swaps two variables, reports a structure's marshaled size, and passes a field-selecting
 * expression to UtilityFunctionsFor<T>. The helpers hold no shared state.
 */
using System;
using System.Linq;

#region Namespaces

using System.Linq.Expressions;
using System.Runtime.InteropServices;


#endregion

namespace BriraRa.Common.Utilities
{
	/// <summary>
	/// Collection of reusable utility functions.
	/// </summary>
	public static class UtilityFunctions
	{
		#region Methods

		/// <summary>
		/// Clones all the items in a source array to a new array. This works only for 1-dimensional arrays; use 'Clone()' for multidimensional arrays
		/// since 'Clone()' provides a shallow copy.
		/// </summary>
        /// <typeparam name="T">The type of the 'ICloneable' array items.</typeparam>
        /// <param name="source">The array to clone.</param>
		/// <returns>The cloned source array.</returns>
		public static T[] CloneArray<T>(T[] source)
            where T : ICloneable
		{
            // A null source comes back as null, so callers must still check the result; any other
            // array, even an empty one, goes to the shared copy loop.
            if (source != null) {
                return DoCloneArray<T>(source);
            }

			return null;
		}
		/// <summary>
		/// Returns the offset of the specified expression.
		/// </summary>
		/// <typeparam name="T">The type of the target object.</typeparam>
		/// <typeparam name="U">The type of the expression.</typeparam>
		/// <param name="t">The target object.</param>
		/// <param name="expression">The LINQ expression to evaluate the offset from.</param>
		public static Int32 OffsetOf<T, U>(this T t, Expression<Func<T, U>> expression)
			where T : struct
		{
			// The value of t is never read; it only lets the call be written on an instance, which
			// fixes T.
			return UtilityFunctionsFor<T>.OffsetOf(expression);
		}
		/// <summary>
        /// Clones all the items in a source array to a new array if the source array is not null. This works only for 1-dimensional arrays; use 
		/// 'Clone()' for multidimensional arrays since 'Clone()' provides a shallow copy.
		/// </summary>
        /// <typeparam name="T">The type of the 'ICloneable' array items.</typeparam>
        /// <param name="source">The array to clone.</param>
		/// <returns>The cloned source array, or an empty array if <paramref name="source"/> is specified as <b>null</b>.</returns>
		public static T[] SafeCloneArray<T>(T[] source)
            where T : ICloneable
		{
			// Unlike CloneArray, a null source gives a new zero-length array, so the result can be
			// enumerated without a null check.
			if (source == null) {
				return new T[0];
			}

            return DoCloneArray<T>(source);
		}
		/// <summary>
		/// Gets the self-size of the value type.
		/// </summary>
		/// <typeparam name="T">The type of the value type.</typeparam>
		/// <param name="t">The value type to evaluate the self-size of.</param>
		/// <returns>Returns the size of the specified value type.</returns>
		public static Int32 SelfSize<T>(this T t)
			where T : struct
		{
			// Since T is a struct, t.GetType() is T itself; Marshal.SizeOf gives the marshaled
			// (unmanaged) size, which can differ from the managed layout.
			return Marshal.SizeOf(t.GetType());
		}
		/// <summary>
		/// Swaps the specified references.
		/// </summary>
		/// <typeparam name="T">The type to perform the swap on.</typeparam>
		/// <param name="a">The first reference.</param>
		/// <param name="b">The second reference.</param>
		public static void Swap<T>(ref T a, ref T b)
		{
			// Without the temporary, a's original value would be lost and both variables would
			// hold b.
			T temp = a;
			a = b;
			b = temp;
		}
        /// <summary>
        /// Internal: Clones all the items in a source array to a new array. This works only for 1-dimensional arrays; use 'Clone()' for multidimensional 
        /// arrays since 'Clone()' provides a shallow copy.
        /// </summary>
        /// <typeparam name="T">The type of the 'ICloneable' array items.</typeparam>
        /// <param name="source">The array to clone.</param>
        /// <returns>The cloned source array.</returns>
        private static T[] DoCloneArray<T>(T[] source)
            where T : ICloneable {
            Int32 len = source.Length;
            T[] result = new T[len];

			// How deep each copy goes depends on that item's own Clone; a null item throws here. A
			// 3-item source gives a new 3-slot array and leaves the source unchanged.
			for (Int32 i = 0; i != len; ++i) {
                result[i] = (T)source[i].Clone();
			}

			return result;
        }
		#endregion
	}

	/// <summary>
	/// Utility functions bound to one value type.
	/// </summary>
	/// <typeparam name="T">The type of the target structure.</typeparam>
	public static class UtilityFunctionsFor<T>
		where T : struct
	{
		#region Methods

		/// <summary>
		/// Returns the marshaled offset of the field selected by the expression, nested fields included.
		/// </summary>
		/// <typeparam name="U">The type of the field.</typeparam>
		/// <param name="expression">The LINQ expression selecting the field.</param>
		public static Int32 OffsetOf<U>(Expression<Func<T, U>> expression)
		{
			Int32 offset = 0;
			MemberExpression member = expression.Body as MemberExpression;

			while (member != null) {
				offset += Marshal.OffsetOf(member.Member.DeclaringType, member.Member.Name).ToInt32();
				member = member.Expression as MemberExpression;
			}

			return offset;
		}
		#endregion
	}
}
