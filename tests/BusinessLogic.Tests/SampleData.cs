using System;
using System.IO;

namespace BusinessLogic.Tests
{
    /// <summary>
    /// The sample data shipped with the program (004_Components/data), copied beside the tests.
    /// </summary>
    public static class SampleData
    {
        public static string File(string name) => Path.Combine(AppContext.BaseDirectory, "data", name);
    }
}
