using System.IO;
using Xunit;

namespace EltaVik.Tests
{
    [Collection("device")]
    public class T6Explore
    {
        [Fact]
        public void Explore()
        {
            string folder = File.Exists("/tmp/t6folder") ? File.ReadAllText("/tmp/t6folder").Trim() : null;
            var d = Phone.New(paid: true, folder: folder);
            var w = new StreamWriter("/tmp/t6out") { AutoFlush = true };
            d.Out = w;
            try {
                d.Launch();
                foreach (string l in File.ReadAllLines("/tmp/t6cmds")) { if (l.StartsWith("#")) { d.Do("quit"); d = Phone.New(paid: true, folder: l == "#new" ? null : d.DataFolder); d.Out = w; d.Launch(); } else { d.Do(l); var f = System.Windows.Input.FocusManager.GetFocusedElement() as System.Windows.FrameworkElement; w.WriteLine("FOCUS: " + (f == null ? "none" : f.GetType().Name + " " + f.Name)); } }
            } finally { w.Dispose(); }
        }
    }
}
