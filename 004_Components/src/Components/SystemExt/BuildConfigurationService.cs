/*
 * Records whether this library was compiled with the DEBUG or RELEASE symbol. The static
 * constructor clears both flags and then calls two Conditional methods. Those calls exist only
 * when the symbol is defined where they are compiled, which is here in this class. The flags
 * therefore reflect this assembly's build and not the caller's.
 */
using System.Diagnostics;
using System.Runtime.CompilerServices;

namespace Components.SystemExt
{
	public class BuildConfigurationService
	{
		private static bool _isDebug;

		private static bool _isRelease;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public BuildConfigurationService()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool IsDebug()
		{
			return BuildConfigurationService._isDebug;
		}

		[MethodImpl(MethodImplOptions.NoInlining), Conditional("DEBUG")]
		private static void IsDebugConditional()
		{
			BuildConfigurationService._isDebug = true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool IsRelease()
		{
			return BuildConfigurationService._isRelease;
		}

		[MethodImpl(MethodImplOptions.NoInlining), Conditional("RELEASE")]
		private static void IsReleaseConditional()
		{
			BuildConfigurationService._isRelease = true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool IsDxDebugMode()
		{
			// Always returns false; the IsDebug result is discarded.
			BuildConfigurationService.IsDebug();
			return false;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		static BuildConfigurationService()
		{
			BuildConfigurationService._isDebug = false;
			BuildConfigurationService._isRelease = false;
			BuildConfigurationService.IsDebugConditional();
			BuildConfigurationService.IsReleaseConditional();
		}
	}
}
