/*
 * Holds the text of the application close confirmation, a header and a question, as static
 * settable strings. The static constructor fills in English defaults before first use. Any caller
 * may overwrite them, for example to switch language, and every later reader then sees the new
 * text.
 */
using System.Runtime.CompilerServices;

namespace Components.Globalization
{
	public class ComponentLanguageResources
	{
		private static string _CloseRequestDescription;

		public static string CloseRequestDescription
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return ComponentLanguageResources._CloseRequestDescription;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				ComponentLanguageResources._CloseRequestDescription = value;
			}
		}

		private static string _CloseRequestHeader;

		public static string CloseRequestHeader
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return ComponentLanguageResources._CloseRequestHeader;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				ComponentLanguageResources._CloseRequestHeader = value;
			}
		}

		/// <summary>
		/// Runs once before the first access to either property, so the getters never return null
		/// unless a caller assigns null.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		static ComponentLanguageResources()
		{
			ComponentLanguageResources.CloseRequestDescription = "Do you really want to close Application?";
			ComponentLanguageResources.CloseRequestHeader = "Close Application?";
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public ComponentLanguageResources()
		{
		}
	}
}
