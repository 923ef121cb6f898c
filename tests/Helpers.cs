// Test helpers: a board played on a 127.0.0.1 TcpListener, and access to MainForm's private parts.
using System;
using System.Collections.Concurrent;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using EtdApplication;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace tests
{
    public sealed class FakeBoard : IDisposable
    {
        private readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        private Socket client;
        public readonly BlockingCollection<string> Frames = new BlockingCollection<string>();
        // Given a received frame ("!GBF ON", "?ACQ ETAT"), returns the answer without CR LF, or null.
        public Func<string, string> Answer = f => f.StartsWith("!") ? "!OK" : null;
        public int Connections;
        public string Raw = "";

        public FakeBoard()
        {
            listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        public int Port { get { return ((IPEndPoint)listener.LocalEndpoint).Port; } }

        // A port on 127.0.0.1 where nothing listens.
        public static int FreePort()
        {
            TcpListener free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            int port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            return port;
        }

        private void Serve()
        {
            try
            {
                while (true)
                {
                    client = listener.AcceptSocket();
                    Connections++;
                    string pending = "";
                    byte[] buf = new byte[4096];
                    int n;
                    while ((n = client.Receive(buf)) > 0)
                    {
                        pending += Encoding.ASCII.GetString(buf, 0, n);
                        Raw += Encoding.ASCII.GetString(buf, 0, n);
                        int end;
                        while ((end = pending.IndexOf('\n')) >= 0)
                        {
                            string frame = pending.Substring(0, end).Trim('\0', '\r');
                            pending = pending.Substring(end + 1);
                            Frames.Add(frame);
                            string reply = Answer(frame);
                            if (reply != null) Send(reply + "\r\n");
                        }
                    }
                    client.Close();
                }
            }
            catch (Exception) { }
        }

        public void Send(string text)
        {
            client.Send(Encoding.ASCII.GetBytes(text));
        }

        public string Next(int ms = 5000)
        {
            string s;
            return Frames.TryTake(out s, ms) ? s : null;
        }

        public void Drop()
        {
            client.Shutdown(SocketShutdown.Both);
        }

        public void Dispose()
        {
            listener.Stop();
            if (client != null) client.Close();
        }
    }

    public static class Ui
    {
        const BindingFlags All = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

        public static T Get<T>(object o, string field)
        {
            return (T)o.GetType().GetField(field, All).GetValue(o);
        }

        public static void Call(object o, string method)
        {
            o.GetType().GetMethod(method, All).Invoke(o, new object[] { null, EventArgs.Empty });
        }

        // Under Xvfb, Mono fails now and then to open the display when a form is the first to ask
        // for it, never when the message loop is.
        public static MainForm NewForm()
        {
            Application.DoEvents();
            return new MainForm();
        }

        // A MainForm connected over TCP to the board, as Configurer > Connexion then Connecter do.
        public static MainForm Connected(FakeBoard board)
        {
            MainForm form = NewForm();
            Settings1 conf = Get<Settings1>(form, "etd_conf");
            conf.type_con = 1;
            conf.AdresseIp = "127.0.0.1";
            conf.Port = (uint)board.Port;
            Call(form, "OnConnect");
            return form;
        }

        // Pumps the form's events and, when tick is given, runs it as the timer would, until cond holds.
        public static bool Until(Func<bool> cond, Action tick = null, int ms = 15000)
        {
            DateTime end = DateTime.Now.AddMilliseconds(ms);
            while (!cond())
            {
                if (DateTime.Now > end) return false;
                Application.DoEvents();
                if (tick != null) tick();
                Thread.Sleep(20);
            }
            return true;
        }
    }
}
