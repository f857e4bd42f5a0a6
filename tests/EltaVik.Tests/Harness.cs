using System;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace EltaVik.Tests
{
    /// <summary>Runs the service stand-in on the app's endpoint (127.0.0.1:18731) for the tests that need it.</summary>
    public sealed class Service : IDisposable
    {
        Process _process;

        public Service() { Start(); }

        public void Start()
        {
            string root = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(root, "EltaVik.sln"))) root = Path.GetDirectoryName(root.TrimEnd('/'));
            string exe = Path.Combine(root, "stubs/PTService/bin/Debug/net48/PTService.exe");
            _process = Process.Start(new ProcessStartInfo("mono", "\"" + exe + "\" --port 18731") { UseShellExecute = false, RedirectStandardOutput = true });
            for (int i = 0; i < 100; i++)
            {
                try { using (new TcpClient("127.0.0.1", 18731)) return; }
                catch (SocketException) { Thread.Sleep(100); }
            }
            throw new InvalidOperationException("PTService did not start");
        }

        public void Stop()
        {
            if (_process == null) return;
            _process.Kill();
            _process.WaitForExit();
            _process = null;
        }

        public void Dispose() { Stop(); }
    }

    [CollectionDefinition("device")]
    public class DeviceCollection : ICollectionFixture<Service> { }

    public static class Phone
    {
        /// <summary>A device on a fresh data folder; paid sets Helper's cached trial flag, as only tests may.</summary>
        public static global::Phone.Device New(bool paid = false, string folder = null)
        {
            // a new launch of the app: no view model or tracker of an earlier one stays in memory
            EltaVik.ViewModel.ViewModelLocator.Cleanup();
            App.Tracker = null;
            typeof(Helper).GetField("_isTrial", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, paid ? (bool?)false : null);
            return new global::Phone.Device(folder ?? Path.Combine(Path.GetTempPath(), "eltavik-test-" + Guid.NewGuid().ToString("N")));
        }

        /// <summary>A paid first launch through the disclaimer and a new beginner profile (the taps come before it is
        /// created) to the help view that creating it leads to.</summary>
        public static global::Phone.Device Created(string email = null, string password = "pw", params string[] taps)
        {
            var d = New(paid: true);
            d.Launch();
            d.Do("tap I Accept", "tap OK", "type txtEmail " + (email ?? Guid.NewGuid().ToString("N") + "@test.example"), "type txtPassword " + password, "tap Male", "tap Beginner");
            d.Do(taps);
            d.Do("tap Create Profile", "tap OK");
            return d;
        }
    }
}
