/*
 * Defines an ApplicationException subtype whose two constructors pass a message, with or without
 * an inner exception, straight to the base class.
 */
using System;
using System.Runtime.CompilerServices;

namespace BusinessLogic.Project.Gear
{
  public class GearCreatorException : ApplicationException
  {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public GearCreatorException(string message, Exception innerEx) : base(message, innerEx)
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public GearCreatorException(string message) : base(message)
    {
    }
  }
}
