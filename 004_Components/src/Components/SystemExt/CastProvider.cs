/*
 * Copies any Array, multidimensional ones included, into a flat typed array, casting each element
 * in enumeration order.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;

namespace Components.SystemExt
{
	public class CastProvider
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static TA[] CastArrayTo<TA>(Array srcArray)
		{
			return srcArray.Cast<TA>().ToArray<TA>();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public CastProvider()
		{
		}
	}
}
