/*
 * Carries the outcome of a geometry selection as five independent settable properties: the
 * selected item name, whether a result exists, two cancellation flags and a message.
 */
using System.Runtime.CompilerServices;

namespace BusinessLogic.Project.Gear
{
  public class GeometrySelectionResult
  {
    private string _SelectedItemName;
    /// <summary>
    /// Starts false, as do both cancel flags, while the name and the message start null.
    /// </summary>
    private bool _HasResult;
    /// <summary>
    /// No property is checked against another, so HasResult and both cancel flags can all be true
    /// together; which combinations are valid is left to the code that fills and reads the object.
    /// </summary>
    private bool _CanceledByUser;
    private bool _CanceledByProgram;
    private string _Message;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public GeometrySelectionResult()
    {
    }

    public string SelectedItemName
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return _SelectedItemName;
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set
      {
        _SelectedItemName = value;
      }
    }

    public bool HasResult
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return _HasResult;
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set
      {
        _HasResult = value;
      }
    }

    public bool CanceledByUser
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return _CanceledByUser;
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set
      {
        _CanceledByUser = value;
      }
    }

    public bool CanceledByProgram
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return _CanceledByProgram;
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set
      {
        _CanceledByProgram = value;
      }
    }

    public string Message
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return _Message;
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set
      {
        _Message = value;
      }
    }
  }
}
