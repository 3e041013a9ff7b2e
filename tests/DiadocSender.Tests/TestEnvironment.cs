using System;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace System.Runtime.CompilerServices
{
    [AttributeUsage(AttributeTargets.Method, Inherited = false)]
    internal sealed class ModuleInitializerAttribute : Attribute { }
}

namespace DiadocSender.Tests
{
    /// <summary>
    /// Gives the test run folders of its own before any program class is touched: the settings
    /// (ApplicationData), the working folder (Personal) and the service stand-in's state.
    /// </summary>
    internal static class TestEnvironment
    {
        public static readonly string Root = Path.Combine(Path.GetTempPath(), "DiadocSenderTests-" + Guid.NewGuid().ToString("N"));

        [ModuleInitializer]
        internal static void Init()
        {
            Directory.CreateDirectory(Root);
            foreach (var (variable, folder) in new[] { ("XDG_CONFIG_HOME", "config"), ("HOME", "home"), ("DIADOC_STANDIN_DIR", "service") })
            {
                var path = Path.Combine(Root, folder);
                Directory.CreateDirectory(path);
                Environment.SetEnvironmentVariable(variable, path);
            }
            Directory.CreateDirectory(Path.Combine(Root, "config", ".mono", "certs", "My"));
        }

        /// <summary>A new empty folder under the run's root.</summary>
        public static DirectoryInfo NewFolder(string name) =>
            Directory.CreateDirectory(Path.Combine(Root, name + "-" + Guid.NewGuid().ToString("N").Substring(0, 8)));

        private static readonly FieldInfo InvokeControl =
            typeof(WindowsFormsSynchronizationContext).GetField("invoke_control", BindingFlags.NonPublic | BindingFlags.Static);

        /// <summary>
        /// Mono's WindowsFormsSynchronizationContext posts every continuation to one control made
        /// on the thread that first created a control, and xunit runs tests on varying threads:
        /// a test that pumps messages while awaiting makes that control anew on its own thread.
        /// </summary>
        public static void MarshalToThisThread()
        {
            var control = (Control)InvokeControl?.GetValue(null);
            if (control == null || !control.InvokeRequired)
                return;
            var own = new Control();
            own.CreateControl();
            InvokeControl.SetValue(null, own);
        }
    }
}
