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
            var w = new StringWriter();
            d.Out = w;
            try {
                d.Launch();
                foreach (string l in File.ReadAllLines("/tmp/t6cmds")) { if (l == "#relaunch") { d.Do("quit"); d = Phone.New(paid: true, folder: d.DataFolder); d.Out = w; d.Launch(); } else d.Do(l); }
            } finally { File.WriteAllText("/tmp/t6out", w.ToString()); }
        }
    }
}
