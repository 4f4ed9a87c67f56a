using System;
using System.Diagnostics;
using System.IO;
using System.Linq;

namespace ControllerTests
{
    /// <summary>
    /// Runs a built program from the test folder under mono, as a user does.
    /// </summary>
    internal static class ProgramRunner
    {
        /// <summary>
        /// Built programs and fixture libraries are expected beside the test assembly.
        /// </summary>
        public static readonly string Folder = AppDomain.CurrentDomain.BaseDirectory;

        public static (int ExitCode, string Output, string Error) Run(string program, params string[] args)
        {
            // Quoting each argument keeps a path with spaces as one argument.
            var start = new ProcessStartInfo("mono", string.Join(" ", new[] { Path.Combine(Folder, program) }.Concat(args).Select(arg => "\"" + arg + "\"")))
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
            };
            using (var process = Process.Start(start))
            {
                // Reading stderr in the background while stdout drains keeps either pipe from
                // filling and stalling the child.
                var error = process.StandardError.ReadToEndAsync();
                var output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                return (process.ExitCode, output, error.Result);
            }
        }
    }
}
