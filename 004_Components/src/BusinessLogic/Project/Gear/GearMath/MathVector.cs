/*
 * Supplies small vector helpers over plain double arrays: component-wise differences, a 3D length,
 * unit vector and dot product, 2D and 3D parametric points, and an exact comparison of two 2D
 * points. No array method checks lengths; each reads a fixed number of leading elements and throws
 * IndexOutOfRangeException when an array is shorter. The methods share no state.
 */
using DataAccess.Entity.Project.Gear.Tooth;
using System;
using System.Runtime.CompilerServices;
using Microsoft.VisualBasic.CompilerServices;

namespace BusinessLogic.Project.Gear.GearMath
{
  public class MathVector
  {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public MathVector()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public double[] VectorSubtractionVar(ref object[] a, ref object[] b)
    {
      var result = new double[3]; int index = 0; int lastIndex = 2;
      do
      {
        // Subtracts the first three elements with Visual Basic late-bound arithmetic and converts
        // each result to double; for example, {5, 2, 1} minus {1, 1, 1} gives {4, 1, 0}.
        result[index] = Conversions.ToDouble(Operators.SubtractObject(a[index], b[index])); index += 1;
      }
      while (index <= lastIndex)
        ;

      return result;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public double[] GetVectorDif2D(ref double[] arrVector1, ref double[] arrVector2)
    {
      return new[] { arrVector1[0] - arrVector2[0], arrVector1[1] - arrVector2[1] };
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public double GetVectorLength(ref double[] arrVector)
    {
      // Always reads three components, so a two-element array such as the one from GetVectorDif2D
      // cannot be passed here.
      return Math.Sqrt(Math.Pow(arrVector[0], 2d) + Math.Pow(arrVector[1], 2d) + Math.Pow(arrVector[2], 2d));
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public double[] GetPointOnLine(ref double[] arrOrtsvektor, double dblparam, ref double[] arrRichtungsvector)
    {
      // Adds dblparam times the direction to the base point in 2D: base {1, 2}, direction {4, 0}
      // and dblparam 0.5 give {3, 2}.
      return new[] { arrOrtsvektor[0] + dblparam * arrRichtungsvector[0], arrOrtsvektor[1] + dblparam * arrRichtungsvector[1] };
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public double[] Get3DCoords(ref double[] arr, double lambda, double mue)
    {
      var result = new double[3]; int index = 0; int lastIndex = 2;
      do
      {
        // arr packs a point in elements 0 to 2 and two directions in 3 to 5 and 6 to 8, so it
        // needs nine values.
        result[index] = arr[index] + lambda * arr[index + 3] + mue * arr[index + 6]; index += 1;
      }
      while (index <= lastIndex)
        ;

      return result;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public double[] GetNormVector3D(ref double[] arrVector)
    {
      // Divides each component by the length, recomputed for each one; a zero vector gives NaN
      // components.
      return new[] { arrVector[0] / GetVectorLength(ref arrVector), arrVector[1] / GetVectorLength(ref arrVector), arrVector[2] / GetVectorLength(ref arrVector) };
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public double GetScalarProduct(ref double[] a1, ref double[] a2)
    {
      return a1[0] * a2[0] + a1[1] * a2[1] + a1[2] * a2[2];
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public bool ComparePointVector(Point2DEntity p1, Point2DEntity p2)
    {
      bool arePointsEqual = default;
      bool result = false;
      if (p1 is null | p2 is null)
      {
        arePointsEqual = false;
      }
      else
      {
        // Compares H and V with exact equality, so values that differ only by rounding count as
        // different points.
        if (p1.H == p2.H & p1.V == p2.V)
        {
          result = true;
        }

        arePointsEqual = result;
      }

      return arePointsEqual;
    }
  }
}
