using System;
using System.IO;

// Test classes run one after another: Mono 6.8 with MONO_IOMAP=all can crash when several
// threads map paths at once.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace System.Runtime.CompilerServices
{
    [AttributeUsage(AttributeTargets.Method)]
    sealed class ModuleInitializerAttribute : Attribute
    {
    }
}

namespace Tests
{
    static class ScratchHome
    {
        /// <summary>
        /// Before any test runs: a scratch home for the per-user files, which Mono places under
        /// XDG_DATA_HOME (LocalApplicationData).
        /// </summary>
        [System.Runtime.CompilerServices.ModuleInitializer]
        internal static void Set()
        {
            string home = Path.Combine(Path.GetTempPath(), "home-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(home);
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", home);
        }
    }
}
