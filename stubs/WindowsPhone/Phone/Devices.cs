// Stand-in of the Windows Phone platform: launchers and tasks, Marketplace license, device info, network, vibration,
// XNA (title files, sound, media player), and PhoneHost, the device's side of the stand-in. What a launcher, a sound
// or the vibration would do is reported to the device, which prints it.
using System;
using System.Globalization;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows;

[assembly: InternalsVisibleTo("Phone")]

namespace Microsoft.Phone
{
    // The device that runs the app sets these; the platform's stand-in reports and asks through them.
    public static class PhoneHost
    {
        // Where the app's isolated storage lives (the device sets it; none: nothing is kept).
        public static string DataFolder { get; set; }

        // Receives what launchers, tasks, sounds and vibration would do (to the console when no device listens).
        public static Action<string> Reporter;

        public static void Report(string line)
        {
            if (Reporter != null) Reporter(line); else Console.WriteLine(line);
        }

        // Shows a message box (text, caption) and answers OK (true) or Cancel (false).
        public static Func<string, string, bool> AskMessageBox;

        // The phone's clock for DispatcherTimer; the device moves it.
        public static DateTime Now { get; internal set; } = DateTime.Now;

        // Asynchronous service calls started on the UI thread whose completion has not been posted yet.
        public static int PendingServiceCalls { get { return Deployment.Current.Dispatcher.Context.Pending; } }
    }
}

namespace Microsoft.Phone.Tasks
{
    using Microsoft.Phone;

    public sealed class EmailComposeTask
    {
        public string To { get; set; }
        public string Subject { get; set; }
        public string Body { get; set; }
        public void Show() { PhoneHost.Report("e-mail to " + To + ", subject \"" + Subject + "\":\n" + Body); }
    }

    [Flags]
    public enum MediaPlaybackControls { None = 0, Pause = 1, Stop = 2, Seek = 4, FastForward = 8, Rewind = 16, Skip = 32, All = 63 }

    public sealed class MediaPlayerLauncher
    {
        public Uri Media { get; set; }
        public MediaPlaybackControls Controls { get; set; }
        public void Show() { PhoneHost.Report("video " + (Media == null ? "" : Media.OriginalString) + " (controls: " + Controls + ")"); }
    }

    public sealed class MarketplaceDetailTask
    {
        public void Show() { PhoneHost.Report("marketplace: details of this app (buy it)"); }
    }
}

namespace Microsoft.Phone.Marketplace
{
    public sealed class LicenseInformation
    {
        // The app is not bought on this phone.
        public bool IsTrial() { return true; }
    }
}

namespace Microsoft.Phone.Info
{
    public static class DeviceExtendedProperties
    {
        public static object GetValue(string propertyName)
        {
            object v;
            if (!TryGetValue(propertyName, out v)) throw new ArgumentOutOfRangeException("propertyName");
            return v;
        }

        public static bool TryGetValue(string propertyName, out object propertyValue)
        {
            propertyValue = propertyName == "DeviceName" ? "Phone stand-in" : null;
            return propertyValue != null;
        }
    }
}

namespace Microsoft.Phone.Net.NetworkInformation
{
    public enum NetworkInterfaceType { None = 0, Ethernet = 6, Wireless80211 = 71, MobileBroadbandGsm = 145, MobileBroadbandCdma = 146 }

    public static class NetworkInterface
    {
        public static bool GetIsNetworkAvailable() { return System.Net.NetworkInformation.NetworkInterface.GetIsNetworkAvailable(); }
        public static NetworkInterfaceType NetworkInterfaceType { get { return GetIsNetworkAvailable() ? NetworkInterfaceType.Wireless80211 : NetworkInterfaceType.None; } }
    }
}

namespace Microsoft.Devices
{
    using Microsoft.Phone;

    public sealed class VibrateController
    {
        VibrateController() { }
        public static VibrateController Default { get; } = new VibrateController();
        public void Start(TimeSpan duration) { PhoneHost.Report("vibrate " + duration.TotalMilliseconds + " ms"); }
    }
}

namespace Microsoft.Xna.Framework
{
    public struct Vector2
    {
        public float X, Y;
        public Vector2(float x, float y) { X = x; Y = y; }
    }

    public static class TitleContainer
    {
        // A file installed with the app (beside its assembly).
        public static Stream OpenStream(string name) { return File.OpenRead(Path.Combine(Application.AppFolder, name.TrimStart('/'))); }
    }

    public static class FrameworkDispatcher
    {
        public static void Update() { }
    }
}

namespace Microsoft.Xna.Framework.Audio
{
    using Microsoft.Phone;

    public sealed class SoundEffect
    {
        readonly string _name;

        SoundEffect(string name, TimeSpan duration) { _name = name; Duration = duration; }

        public TimeSpan Duration { get; private set; }

        // Reads a PCM RIFF/WAVE stream, as XNA does.
        public static SoundEffect FromStream(Stream stream)
        {
            var r = new BinaryReader(stream);
            if (new string(r.ReadChars(4)) != "RIFF") throw new InvalidOperationException("Not a RIFF/WAVE stream.");
            r.ReadInt32();
            if (new string(r.ReadChars(4)) != "WAVE") throw new InvalidOperationException("Not a RIFF/WAVE stream.");
            int byteRate = 0;
            for (;;)
            {
                string id = new string(r.ReadChars(4));
                int size = r.ReadInt32();
                if (id == "data")
                {
                    if (byteRate <= 0) throw new InvalidOperationException("The WAVE stream has no format chunk.");
                    var fs = stream as FileStream;
                    return new SoundEffect(fs != null ? Path.GetFileName(fs.Name) : "sound", TimeSpan.FromSeconds((double)size / byteRate));
                }
                byte[] chunk = r.ReadBytes(size + (size & 1));
                if (id == "fmt ")
                {
                    if (BitConverter.ToInt16(chunk, 0) != 1) throw new InvalidOperationException("Only PCM WAVE data is supported.");
                    byteRate = BitConverter.ToInt32(chunk, 8);
                }
            }
        }

        public bool Play()
        {
            PhoneHost.Report("sound " + _name + " (" + Duration.TotalSeconds.ToString("0.##", CultureInfo.InvariantCulture) + " s)");
            return true;
        }
    }
}

namespace Microsoft.Xna.Framework.Media
{
    public enum MediaState { Stopped, Playing, Paused }

    public static class MediaPlayer
    {
        // What the phone's music player does (the device can set it).
        public static MediaState State { get; internal set; }
        public static bool IsMuted { get; set; }
    }
}
