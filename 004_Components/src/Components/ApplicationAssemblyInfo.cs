using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace Components
{
	public class ApplicationAssemblyInfo
	{
		public static string AssemblyDirectory
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return Path.GetDirectoryName(Assembly.GetEntryAssembly().Location);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public ApplicationAssemblyInfo()
		{
		}
	}
}
