/*
 * Reads command-line style arguments into a project type, a data file name and an INI file name.
 * Each flag takes the following argument as its value, but the loop does not skip that value, so
 * it is also examined as a possible flag. If no data file name ends up set, the project type is
 * reset to Undefined.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;

namespace BusinessLogic.Project
{
  public class ProjectStartParameterParser
  {
    private ProjectTypeEnum _ProjectType;
    private string _KissIniFullFileName;
    private string _DataFullFileName;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public ProjectStartParameterParser(string[] parameter)
    {
      ProjectType = ProjectTypeEnum.Undefined;
      // Enumerable.Count throws ArgumentNullException for a null array; an empty array skips the
      // loop and leaves the type Undefined.
      int lastIndex = Enumerable.Count(parameter) - 1;
      for (int i = 0; i <= lastIndex; i += 1)
      {
        string argument = parameter[i];
        string nextArgument = ""; bool existsNext = i < Enumerable.Count(parameter) - 1;
        if (existsNext)
        {
          nextArgument = parameter[i + 1];
        }

        // Flags match case-insensitively. A later -gear or -shaft overrides the type, and one with
        // no following argument keeps the earlier file name, so "-gear a.dat -shaft" gives
        // ShaftProject with a.dat.
        if (string.Equals(argument, "-gear", StringComparison.CurrentCultureIgnoreCase))
        {
          ProjectType = ProjectTypeEnum.GearProject;
          if (existsNext)
          {
            DataFullFileName = nextArgument;
          }
        }

        if (string.Equals(argument, "-shaft", StringComparison.CurrentCultureIgnoreCase))
        {
          ProjectType = ProjectTypeEnum.ShaftProject;
          if (existsNext)
          {
            DataFullFileName = nextArgument;
          }
        }

        if (string.Equals(argument, "-kissini", StringComparison.CurrentCultureIgnoreCase))
        {
          // A value without a backslash is ignored and leaves KissIniFullFileName as it was.
          if (existsNext && nextArgument.Contains(@"\"))
          {
            KissIniFullFileName = nextArgument;
          }
        }
      }

      // "-gear" alone sets GearProject, but with no file name this resets it to Undefined.
      if (string.IsNullOrWhiteSpace(DataFullFileName))
      {
        ProjectType = ProjectTypeEnum.Undefined;
      }
    }

    public ProjectTypeEnum ProjectType
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return _ProjectType;
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set
      {
        _ProjectType = value;
      }
    }

    public string KissIniFullFileName
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return _KissIniFullFileName;
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set
      {
        _KissIniFullFileName = value;
      }
    }

    public string DataFullFileName
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return _DataFullFileName;
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set
      {
        _DataFullFileName = value;
      }
    }
  }
}
