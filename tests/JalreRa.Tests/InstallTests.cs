/*
 * Runs the host executable's install mode as a separate mono process against the class fixture's
 * server, and checks how it fails when no display is available. The test copies the executable
 * into a fresh temporary folder and writes a config beside it with the fixture's server name and
 * fixed credentials. It points MONO_PATH at the test output folder and drops DISPLAY. It then
 * collects standard error and the exit code, and asserts exit code 1 and both error messages.
 */
using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace JalreRa.Tests
{
    /// <summary>The stand-in with no databases yet.</summary>
    public class EmptyServerFixture : SqlServerFixture
    {
        public EmptyServerFixture() : base(false)
        {
        }
    }

    public class InstallTests : IClassFixture<EmptyServerFixture>
    {
        private readonly EmptyServerFixture _fx;

        public InstallTests(EmptyServerFixture fx)
        {
            _fx = fx;
        }

        [Fact]
        public void InstallWithoutADisplayReportsTheFailedUpdaterAndFails()
        {
            // The start with its .config pointing at the stand-in; its assemblies are found beside the tests.
            string bin = AppDomain.CurrentDomain.BaseDirectory, start = Path.Combine(Path.GetTempPath(), "jalrera_install_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(start);
            File.Copy(Path.Combine(bin, "JalreRaHost.exe"), Path.Combine(start, "JalreRaHost.exe"));
            File.WriteAllText(Path.Combine(start, "JalreRaHost.exe.config"), "<configuration><appSettings><add key=\"SqlServer\" value=\"" + _fx.Server +
                "\" /><add key=\"UserId\" value=\"jtuser\" /><add key=\"Password\" value=\"jtpass\" /></appSettings></configuration>");
            var psi = new ProcessStartInfo("mono", "\"" + Path.Combine(start, "JalreRaHost.exe") + "\" /install") { UseShellExecute = false, RedirectStandardError = true, RedirectStandardOutput = true };
            psi.EnvironmentVariables["MONO_PATH"] = bin;
            // Without DISPLAY the install cannot open a display, which is the failure the
            // assertions on standard error look for.
            psi.EnvironmentVariables.Remove("DISPLAY");

            string errors;
            int exitCode;
            using (Process install = Process.Start(psi))
            {
                // Standard output is drained but its result is never used, so the child cannot
                // stall on a full output pipe while standard error is collected.
                install.StandardOutput.ReadToEndAsync();
                var errorText = install.StandardError.ReadToEndAsync();
                if (!install.WaitForExit(120000))
                    install.Kill();   // a start that hangs fails the test instead of holding the run
                install.WaitForExit();
                errors = errorText.Result;
                exitCode = install.ExitCode;
            }
            // The folder is removed before the assertions run, so a failed assertion does not
            // leave it behind.
            Directory.Delete(start, true);

            Assert.Equal(1, exitCode);
            Assert.Contains("Could not open display", errors);
            Assert.Contains("Install failed at MelveZo's database updater for company TX", errors);
        }
    }
}
