/*
 * Bundles language resources with three callbacks, one for status updates, one for user messages
 * and one for logged events, behind settable properties that apply no checks.
 */
using BusinessLogic.Common.Globalization;
using System;
using System.Runtime.CompilerServices;

namespace BusinessLogic.Project.Shaft
{
  public class ShaftCreatorParameter
  {
    /// <summary>
    /// Nothing is set by the constructor, so every property reads null until assigned, and code
    /// that invokes a callback must allow for that.
    /// </summary>
    private LanguageResources _Language;
    /// <summary>
    /// Receives an integer and a text; the integer's meaning is fixed only by the code that invokes
    /// it.
    /// </summary>
    private Action<int, string> _StatusUpdate;
    private Action<string> _UserMessage;
    /// <summary>
    /// Receives a text together with an Exception, the same pair the creator exception constructor
    /// takes.
    /// </summary>
    private Action<string, Exception> _LogEvent;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public ShaftCreatorParameter()
    {
    }

    public LanguageResources Language
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return _Language;
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set
      {
        _Language = value;
      }
    }

    public Action<int, string> StatusUpdate
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return _StatusUpdate;
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set
      {
        _StatusUpdate = value;
      }
    }

    public Action<string> UserMessage
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return _UserMessage;
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set
      {
        _UserMessage = value;
      }
    }

    public Action<string, Exception> LogEvent
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return _LogEvent;
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set
      {
        _LogEvent = value;
      }
    }
  }
}
