/*
 * Computes points of a bevel-gear section from the fields of a tooth data entity, in a plane with
 * the apex at the origin. It returns either one chosen distance between those points or the
 * ordered outline they form. Both public methods go through the private overload: the length
 * method discards the outline, and the outline method passes a type that selects no length. The
 * entity is read anew on each call.
 */
using DataAccess.Entity.Project.Gear.Tooth;
using System;
using System.Runtime.CompilerServices;

namespace BusinessLogic.Project.Gear
{
  public class ToothItem
  {
    private ToothDataEntity _UnderlyingEntity;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public ToothItem(ToothDataEntity tooth)
    {
      UnderlyingEntity = tooth;
    }

    public ToothDataEntity UnderlyingEntity
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return _UnderlyingEntity;
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set
      {
        _UnderlyingEntity = value;
      }
    }

    /// <summary>
    /// Returns the distance for lengthType 1 to 4 and 0 for any other value; lengthType is never
    /// changed, although it is passed by reference.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public double CalculateFrontSideLength(ref int lengthType)
    {
      double[][] outline;
      return CalculateFrontSideLength(ref lengthType, out outline);
    }

    /// <summary>
    /// The section of the bevel blank whose sides CalculateFrontSideLength measures, as points
    /// (x the radius, y along the axis from the apex at the origin): from the axis at Y2 to
    /// innerDiameterRight, outerDiameterRight, tipLeft, outerDiameterLeft and the axis at Y1.
    /// </summary>
    public double[][] CalculateFrontSideOutline()
    {
      // 0 matches none of the length types, so only the outline is used and the length stays 0.
      var side = 0;
      double[][] outline;
      CalculateFrontSideLength(ref side, out outline);
      return outline;
    }

    private double CalculateFrontSideLength(ref int lengthType, out double[][] outline)
    {
      var length = default(double);
      var innerDiameterLeft = new double[2];
      var innerDiameterRight = new double[2];
      var dedendumDiameterLeft = new double[2];
      var dedendumDiameterRight = new double[2];
      var pitchCircleLeft = new double[2];
      var pitchCircleRight = new double[2];
      var outerDiameterLeft = new double[2];
      var outerDiameterRight = new double[2];
      var dedendumDiameter = new double[2];
      var tipLeft = new double[2];
      var workingDepth = new double[2];
      var tipHeight = new double[2];
      // A point on the line from the origin at angle Delta (radians) to the axis, at x = M / 2;
      // for example, M = 10 and Delta = π/4 give (5, 5). A Delta of 0 makes the tangent 0 and the
      // y value infinite.
      tipHeight[0] = UnderlyingEntity.M / 2d;
      tipHeight[1] = UnderlyingEntity.M / (2d * Math.Tan(UnderlyingEntity.Delta));
      workingDepth[0] = UnderlyingEntity.Dam / 2d;
      workingDepth[1] = tipHeight[1] - Math.Tan(UnderlyingEntity.Delta) * (UnderlyingEntity.Dam - UnderlyingEntity.M) / 2d;
      innerDiameterLeft[0] = 0d;
      innerDiameterLeft[1] = UnderlyingEntity.Y1;
      // pitchCircleLeft and pitchCircleRight lie on that same line, B / 2 before and B / 2 after
      // tipHeight, so they are B apart.
      pitchCircleLeft[0] = UnderlyingEntity.M / 2d - UnderlyingEntity.B / 2d * Math.Sin(UnderlyingEntity.Delta);
      pitchCircleLeft[1] = UnderlyingEntity.M / (2d * Math.Tan(UnderlyingEntity.Delta)) - UnderlyingEntity.B / 2d * Math.Cos(UnderlyingEntity.Delta);
      pitchCircleRight[0] = tipHeight[0] + UnderlyingEntity.B / 2d * Math.Sin(UnderlyingEntity.Delta);
      pitchCircleRight[1] = tipHeight[1] + UnderlyingEntity.B / 2d * Math.Cos(UnderlyingEntity.Delta);
      // Moves from pitchCircleRight along the perpendicular to that line, direction (cos Delta,
      // -sin Delta), until y reaches Y2; outerDiameterLeft does the same from pitchCircleLeft
      // until y reaches Y1.
      innerDiameterRight[0] = pitchCircleRight[0] - (UnderlyingEntity.Y2 - pitchCircleRight[1]) / Math.Tan(UnderlyingEntity.Delta);
      innerDiameterRight[1] = UnderlyingEntity.Y2;
      outerDiameterLeft[0] = pitchCircleLeft[0] - (UnderlyingEntity.Y1 - pitchCircleLeft[1]) / Math.Tan(UnderlyingEntity.Delta);
      outerDiameterLeft[1] = UnderlyingEntity.Y1;
      var d1 = Math.Sqrt(Math.Pow(pitchCircleLeft[0], 2d) + Math.Pow(pitchCircleLeft[1], 2d));
      var d2 = Math.Sqrt(Math.Pow(tipHeight[0], 2d) + Math.Pow(tipHeight[1], 2d));
      // d3 is the offset along the perpendicular at tipHeight's distance d2 from the origin. d4
      // and d5 scale it by the distances of pitchCircleLeft and pitchCircleRight, so tipLeft and
      // outerDiameterRight land on one line through the origin, provided both pitch points lie on
      // the same side of the origin as tipHeight.
      var d3 = (UnderlyingEntity.Dam - UnderlyingEntity.M) / (2d * Math.Cos(UnderlyingEntity.Delta));
      var d4 = d1 * d3 / d2;
      // Steps along (cos Delta, -sin Delta), the same perpendicular direction used for
      // innerDiameterRight; outerDiameterRight does the same.
      tipLeft[0] = pitchCircleLeft[0] + Math.Cos(UnderlyingEntity.Delta) * d4;
      tipLeft[1] = pitchCircleLeft[1] - Math.Sin(UnderlyingEntity.Delta) * d4;
      var d5 = Math.Sqrt(Math.Pow(pitchCircleRight[0], 2d) + Math.Pow(pitchCircleRight[1], 2d)) * d3 / d2;
      outerDiameterRight[0] = pitchCircleRight[0] + Math.Cos(UnderlyingEntity.Delta) * d5;
      outerDiameterRight[1] = pitchCircleRight[1] - Math.Sin(UnderlyingEntity.Delta) * d5;
      dedendumDiameter[0] = 0d;
      dedendumDiameter[1] = UnderlyingEntity.Y2;
      dedendumDiameterRight[0] = UnderlyingEntity.Dfi / 2d;
      dedendumDiameterRight[1] = pitchCircleLeft[1] + Math.Tan(UnderlyingEntity.Delta) * (pitchCircleLeft[0] - UnderlyingEntity.Dfi / 2d);
      dedendumDiameterLeft[0] = UnderlyingEntity.Dfe / 2d;
      dedendumDiameterLeft[1] = pitchCircleRight[1] + Math.Tan(UnderlyingEntity.Delta) * (pitchCircleRight[0] - UnderlyingEntity.Dfe / 2d);
      // Each branch computes the Euclidean distance between two points, and the values are
      // exclusive, so at most one branch runs: 1 is pitchCircleRight to innerDiameterRight, 2 is
      // outerDiameterRight to innerDiameterRight, and 3 is outerDiameterLeft to tipLeft.
      if (lengthType == 1)
      {
        length = Math.Sqrt(Math.Pow(pitchCircleRight[0] - innerDiameterRight[0], 2d) + Math.Pow(pitchCircleRight[1] - innerDiameterRight[1], 2d));
      }

      if (lengthType == 2)
      {
        length = Math.Sqrt(Math.Pow(outerDiameterRight[0] - innerDiameterRight[0], 2d) + Math.Pow(outerDiameterRight[1] - innerDiameterRight[1], 2d));
      }

      if (lengthType == 3)
      {
        length = Math.Sqrt(Math.Pow(outerDiameterLeft[0] - tipLeft[0], 2d) + Math.Pow(outerDiameterLeft[1] - tipLeft[1], 2d));
      }

      if (lengthType == 4)
      {
        // Distance of tipLeft from the origin; for example, tipLeft (3, 4) gives 5.
        length = Math.Sqrt(Math.Pow(tipLeft[0], 2d) + Math.Pow(tipLeft[1], 2d));
      }

      // The outline holds the local point arrays, created anew on each call, so a caller may
      // change them without affecting later calls.
      outline = new[] { dedendumDiameter, innerDiameterRight, outerDiameterRight, tipLeft, outerDiameterLeft, innerDiameterLeft };
      return length;
    }
  }
}
