using System;
using System.Diagnostics;
using System.Reflection;
using Xunit;

namespace Renlaza.Tests
{
    /// <summary>
    /// Runs a test's steps in a process of their own, started from this assembly as a program:
    /// the configurator writes its connection strings into the config of the program that runs it
    /// (Application.ExecutablePath), which here is this one's, not the test host's.
    /// </summary>
    public static class Host
    {
        public static int Main(string[] args)
        {
            int split = args[0].LastIndexOf('.');
            try
            {
                Type.GetType(args[0].Substring(0, split), true).GetMethod(args[0].Substring(split + 1), BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).Invoke(null, null);
                return 0;
            }
            catch (TargetInvocationException e)
            {
                Console.WriteLine(e.InnerException);
                return 1;
            }
        }

        /// <summary>Runs the static method of the type in its own process.</summary>
        public static void Run(Type type, string method)
        {
            ProcessStartInfo start = new ProcessStartInfo("mono", "\"" + new Uri(Assembly.GetExecutingAssembly().CodeBase).LocalPath + "\" " + type.FullName + "." + method)
            {
                UseShellExecute = false,
                RedirectStandardOutput = true
            };
            using (Process process = Process.Start(start))
            {
                string output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                Assert.True(process.ExitCode == 0, output);
            }
        }
    }
}
