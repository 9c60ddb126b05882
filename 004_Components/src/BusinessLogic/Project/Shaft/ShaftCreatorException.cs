/*
 * Defines an ApplicationException subtype whose constructors pass a message, with or without an
 * inner exception, straight to ApplicationException.
 */
using System;
using System.Runtime.CompilerServices;

namespace BusinessLogic.Project.Shaft
{
  public class ShaftCreatorException : ApplicationException
  {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public ShaftCreatorException(string message, Exception innerEx) : base(message, innerEx)
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public ShaftCreatorException(string message) : base(message)
    {
    }
  }
}
