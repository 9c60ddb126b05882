namespace Microsoft.Expression.BlendSDK
{
    internal static class RuntimeVersion
    {
        /// <summary>
        /// Runtime version reported for the bundled Blend SDK assemblies.
        /// </summary>
        public const string AssemblyVersion = "4.5.0.0";
    }
    internal static class VersionConstants
    {
        /// <summary>
        /// The parts must agree with AssemblyFileVersion below, which joins them as
        /// Major.Minor.Build.Revision.
        /// </summary>
        public const string Major = "3";
        public const string Minor = "0";
        public const string Build = "40218";
        public const string Revision = "0";
        public const string AssemblyVersion = "3.0.0.0";
        public const string AssemblyFileVersion = "3.0.40218.0";
    }
}
