using System;
using System.IO;
using Xunit;

namespace EltaVik.Tests
{
    [Collection("device")]
    public class T8Explore
    {
        readonly Service _svc;
        public T8Explore(Service svc) { _svc = svc; }

        [Fact]
        public void Explore()
        {
            bool paid = !File.Exists("/tmp/t8trial");
            var d = Phone.New(paid: paid);
            var w = new StringWriter();
            d.Out = w;
            try {
                d.Launch();
                foreach (string l in File.ReadAllLines("/tmp/t8cmds"))
                {
                    if (l == "#relaunch") { if (!d.IsClosed) d.Do("quit"); d = Phone.New(paid: paid, folder: d.DataFolder); d.Out = w; d.Launch(); }
                    else if (l == "#music") d.MusicPlaying = true;
                    else if (l == "#stop") _svc.Stop();
                    else if (l == "#start") _svc.Start();
                    else if (l == "#expire") { var s = App.Settings.WorkoutState; s.Expiry = DateTime.Now.AddMinutes(-1); App.Settings.Save(); w.WriteLine("(expired)"); }
                    else if (l == "#queue") w.WriteLine("(queue: " + (App.Settings.HistoryQueue == null ? "null" : App.Settings.HistoryQueue.Count.ToString()) + ", state: " + (App.Settings.WorkoutState != null) + ")");
                    else if (l == "#acct") { var a = App.Settings.Account; w.WriteLine("(acct " + a.Email + " id " + a.Id + " eq " + (EltaVik.ViewModel.ViewModelLocator.ProfileStatic.Equipment == null) + " ex " + (EltaVik.ViewModel.ViewModelLocator.ProfileStatic.ExperienceLevels == null) + ")"); }
                    else d.Do(l);
                }
            } finally { File.WriteAllText("/tmp/t8out", w.ToString()); _svc.Stop(); _svc.Start(); }
        }
    }
}
