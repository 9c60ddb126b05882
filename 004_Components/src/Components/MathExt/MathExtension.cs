/*
 * Numeric helpers for comparing, rounding, clamping and listing doubles, all as stateless static
 * methods. Comparisons work on the absolute difference, and Round extends Math.Round to negative
 * digit counts. GetValuesByDefinedRange builds an evenly stepped list in either direction, with a
 * tolerance at the end.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

namespace Components.MathExt
{
	public sealed class MathExtension
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		private MathExtension()
		{
		}

		/// <summary>
		/// The difference of two doubles is either zero or at least double.Epsilon, so this holds
		/// only for exactly equal values; NaN and equal infinities give false.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool IsEqual(double valueA, double valueB)
		{
			return Math.Abs(valueA - valueB) < double.Epsilon;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool IsEqual(double valueA, double valueB, double epsilon)
		{
			return Math.Abs(valueA - valueB) < epsilon;
		}

		/// <summary>
		/// Two nulls count as equal and one null as unequal; two values follow the same exact
		/// comparison as IsEqual.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool IsEqualsNullable(double? value, double? valueToCompare)
		{
			bool result;
			if (value.HasValue)
			{
				if (valueToCompare.HasValue && Math.Abs(value.Value - valueToCompare.Value) < double.Epsilon)
				{
					result = true;
				}
				else
				{
					result = false;
				}
			}
			else
			{
				bool hasValue = valueToCompare.HasValue;
				if (hasValue)
				{
					result = false;
				}
				else
				{
					result = true;
				}
			}
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool IsZero(double value)
		{
			bool result;
			if (Math.Abs(value) < double.Epsilon)
			{
				result = true;
			}
			else
			{
				result = false;
			}
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static double Round(double value, int digits)
		{
			// Digits are clamped to ±15 because Math.Round accepts at most 15. Negative digits
			// round to the left of the point: Round(1234.5, -2) divides by 100 to get 12.345,
			// rounds that to 12 and gives 1200.
			if (digits > 15)
			{
				digits = 15;
			}
			else
			{
				if (digits < -15)
				{
					digits = -15;
				}
			}
			double result;
			if (digits >= 0)
			{
				result = Math.Round(value, digits, MidpointRounding.AwayFromZero);
			}
			else
			{
				double factor = Math.Pow(10.0, Math.Abs(digits));
				result = Math.Round(value / factor, 0, MidpointRounding.AwayFromZero) * factor;
			}
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static double MinMax(double min, double max, double value)
		{
			double result;
			// min is tested first, so if min exceeds max, values below min return min and all
			// other values return max.
			if (value < min)
			{
				result = min;
			}
			else
			{
				if (value > max)
				{
					result = max;
				}
				else
				{
					result = value;
				}
			}
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static int MinMax(int min, int max, int value)
		{
			int result;
			if (value < min)
			{
				result = min;
			}
			else
			{
				if (value > max)
				{
					result = max;
				}
				else
				{
					result = value;
				}
			}
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static double Min(params double[] value)
		{
			return value.Min();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static double Max(params double[] value)
		{
			return value.Max();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static List<double> GetValuesByDefinedRange(double rangeStart, double rangeEnd, double increment, double precision = 0.0001)
		{
			List<double> list = new List<double>();
			if (rangeStart < rangeEnd && increment > 0.0)
			{
				// The tolerance lets the end value in despite drift from repeated addition: 0 to 1
				// by 0.25 gives 0, 0.25, 0.5, 0.75, 1. Equal start and end, or a rising range with
				// a non-positive step, give an empty list.
				for (double rangeValue = rangeStart; rangeValue - rangeEnd <= precision; rangeValue += increment)
				{
					list.Add(rangeValue);
				}
			}
			else
			{
				if (rangeStart > rangeEnd && increment != 0.0)
				{
					if (increment > 0.0)
					{
						// A falling range always steps down whatever the sign of the step, so 1 to
						// 0 by 0.5 gives 1, 0.5, 0.
						increment *= -1.0;
					}
					for (double rangeValue = rangeStart; rangeEnd - rangeValue <= precision; rangeValue += increment)
					{
						list.Add(rangeValue);
					}
				}
			}
			return list;
		}
	}
}
