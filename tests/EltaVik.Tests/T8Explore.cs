using System;
using System.IO;
using Xunit;

namespace EltaVik.Tests
{
    [Collection("device")]
    public class T8Explore
    {
        readonly Service _svc;
        System.Net.Sockets.TcpListener _l; int _n;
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
                    else if (l.StartsWith("#ev ")) { var svc = typeof(WebServiceHelper).GetField("_service", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(App.Services); var f = svc.GetType().GetField(l.Substring(4), System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance); var del = (Delegate)f.GetValue(svc); w.WriteLine("(handlers " + (del == null ? 0 : del.GetInvocationList().Length) + ")"); }
                    else if (l == "#listen") { _svc.Stop(); _l = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 18731); _l.Server.SetSocketOption(System.Net.Sockets.SocketOptionLevel.Socket, System.Net.Sockets.SocketOptionName.ReuseAddress, true); _l.Start(); var ll = _l; new System.Threading.Thread(() => { try { for (;;) using (var c = ll.AcceptTcpClient()) { System.Threading.Interlocked.Increment(ref _n); var n = c.GetStream(); n.Read(new byte[65536], 0, 65536); var r = System.Text.Encoding.ASCII.GetBytes("HTTP/1.1 500 Failed\r\nConnection: close\r\nContent-Length: 0\r\n\r\n"); n.Write(r, 0, r.Length); while (n.Read(new byte[1024], 0, 1024) > 0) { } } } catch (Exception) { } }) { IsBackground = true }.Start(); }
                    else if (l == "#unlisten") { _l.Stop(); w.WriteLine("(attempts " + _n + ")"); _n = 0; _svc.Start(); }
                    else if (l == "#spy") { var svc = (EltaVik.PTService.ServiceSoapClient)typeof(WebServiceHelper).GetField("_service", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(App.Services); svc.InsertUserHistoryArrayCompleted += (o, e) => w.WriteLine("(spy state " + e.UserState + " error " + (e.Error == null ? "-" : e.Error.ToString().Substring(0, Math.Min(e.Error.ToString().Length, 1500))) + ")"); }
                    else if (l == "#wrap") { var svc = typeof(WebServiceHelper).GetField("_service", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(App.Services); var f = svc.GetType().GetField("InsertUserHistoryArrayCompleted", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance); var del = (Delegate)f.GetValue(svc); EventHandler<EltaVik.PTService.InsertUserHistoryArrayCompletedEventArgs> chain = null; int i = 0; foreach (EventHandler<EltaVik.PTService.InsertUserHistoryArrayCompletedEventArgs> h in del.GetInvocationList()) { int k = ++i; var hh = h; chain += (o, e) => { w.WriteLine("(h" + k + " state " + e.UserState + " err " + (e.Error != null) + ")"); try { hh(o, e); } catch (Exception x) { w.WriteLine("(h" + k + " threw " + x.GetType().Name + ")"); throw; } w.WriteLine("(h" + k + " done)"); }; } f.SetValue(svc, chain); }
                    else d.Do(l);
                }
            } finally { File.WriteAllText("/tmp/t8out", w.ToString()); _svc.Stop(); _svc.Start(); }
        }
    }
}
