/*
 * Reports the running application's version, optionally marked with a debug postfix.
 * AssemblyVersion reads the entry assembly's version. When there is no entry assembly, it falls
 * back to the file version of the calling assembly. The text methods build on it and on
 * BuildConfigurationService.
 */
using System;
using System.Diagnostics;
using Microsoft.VisualBasic.ApplicationServices;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace Components.SystemExt
{
	public sealed class ApplicationVersionProvider
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		private ApplicationVersionProvider()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string AssemblyVersionText()
		{
			return ApplicationVersionProvider.AssemblyVersion().ToString();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Version AssemblyVersion()
		{
			Version result;
			Assembly entryAssembly = Assembly.GetEntryAssembly();
			if (entryAssembly == null)
			{
				// GetCallingAssembly names the assembly of the direct caller, which is this one
				// when reached through the text methods; NoInlining keeps that frame. A missing or
				// non-numeric file version makes the Version constructor throw.
				FileVersionInfo versionInfo = FileVersionInfo.GetVersionInfo(Assembly.GetCallingAssembly().Location);
				result = new Version(versionInfo.FileVersion);
			}
			else
			{
				AssemblyInfo assemblyInfo = new AssemblyInfo(entryAssembly);
				result = assemblyInfo.Version;
			}
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string GetVersionWithShortBuildConfigurationPostfix()
		{
			string versionText = ApplicationVersionProvider.AssemblyVersion().ToString();
			string buildConfigurationPostfixName = ApplicationVersionProvider.GetBuildConfigurationPostfixName();
			return versionText + buildConfigurationPostfixName;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static string GetBuildConfigurationPostfixName()
		{
			string result;
			if (BuildConfigurationService.IsDebug())
			{
				result = " -d";
			}
			else
			{
				result = string.Empty;
			}
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static string GetBuildConfigurationName()
		{
			string result;
			if (BuildConfigurationService.IsDebug())
			{
				result = "Debug";
			}
			else
			{
				result = "Release";
			}
			return result;
		}
	}
}
