// Board stand-in: a plain stand-in for the teaching board's device, for running the program
// without the hardware. It is not the board. It listens on 127.0.0.1 (port from the first
// argument, default 2000), serves one connection at a time, answers every missive with !OK,
// keeps the last value of each "MODULE KEY" missive and computes its answers from them.
// FRQ MES models a first-order low-pass with a fixed cut-off fc = 1000 Hz.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace board
{
    class Board
    {
        const double CutOffHz = 1000.0;
        const int Samples = 1024;

        static readonly CultureInfo Inv = CultureInfo.InvariantCulture;
        static readonly Dictionary<string, string> values = new Dictionary<string, string>();
        static DateTime? acqStart;

        static void Main(string[] args)
        {
            Console.SetOut(new System.IO.StreamWriter(Console.OpenStandardOutput()) { AutoFlush = true });
            int port = args.Length > 0 ? int.Parse(args[0], Inv) : 2000;
            var listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Console.WriteLine("board stand-in listening on 127.0.0.1:" + port);
            while (true)
            {
                using (TcpClient client = listener.AcceptTcpClient())
                {
                    Console.WriteLine("connected");
                    try { Serve(client.GetStream()); }
                    catch (Exception e) { Console.WriteLine("connection error: " + e.Message); }
                    Console.WriteLine("disconnected");
                }
            }
        }

        static void Serve(NetworkStream stream)
        {
            var pending = new StringBuilder();
            var buffer = new byte[4096];
            int n;
            while ((n = stream.Read(buffer, 0, buffer.Length)) > 0)
            {
                pending.Append(Encoding.ASCII.GetString(buffer, 0, n));
                string all = pending.ToString();
                int nl;
                while ((nl = all.IndexOf('\n')) >= 0)
                {
                    string frame = all.Substring(0, nl).Replace("\r", "").Replace("\0", "");
                    all = all.Substring(nl + 1);
                    if (frame.Length == 0)
                        continue;
                    Console.WriteLine("<- " + frame);
                    string reply = Answer(frame);
                    Console.WriteLine("-> " + reply);
                    byte[] bytes = Encoding.ASCII.GetBytes(reply + "\r\n");
                    stream.Write(bytes, 0, bytes.Length);
                }
                pending.Clear().Append(all);
            }
        }

        static string Answer(string frame)
        {
            try
            {
                string text = frame.Substring(1);
                string[] w = text.Split(' ');
                if (frame[0] == '!')
                    return Missive(w);
                if (frame[0] == '?')
                    return Request(text, w);
            }
            catch (FormatException) { }
            catch (OverflowException) { }
            return "!E0";
        }

        static string Missive(string[] w)
        {
            if (w.Length == 2 && w[0].Length > 0 && w[1].Length > 0)
            {
                if (w[0] == "ACQ" && w[1] == "START")
                    acqStart = DateTime.UtcNow;
                values[w[0] + " " + w[1]] = "";
                return "!OK";
            }
            if (w.Length == 3 && w[0].Length > 0 && w[1].Length > 0)
            {
                double.Parse(w[2], NumberStyles.Float, Inv);
                values[w[0] + " " + w[1]] = w[2];
                return "!OK";
            }
            return "!E0";
        }

        static string Request(string text, string[] w)
        {
            if (text == "VER")
                return "!VER 1.0";
            if (text == "ACQ ETAT")
            {
                bool done = acqStart.HasValue
                    && (DateTime.UtcNow - acqStart.Value).TotalSeconds >= Samples * Get("ACQ TE", 0.0001);
                return "!ACQ ETAT " + (done ? "1" : "0");
            }
            if (w.Length == 3 && w[0] == "ACQ" && w[1] == "DATA")
            {
                int i = int.Parse(w[2], NumberStyles.Integer, Inv);
                double te = Get("ACQ TE", 0.0001);
                var sb = new StringBuilder("!" + text);
                for (int k = i; k < i + 64; k++)
                    sb.Append(' ').Append(Gbf(k * te).ToString("R", Inv));
                return sb.ToString();
            }
            if (text == "FRQ MES")
            {
                double ve = Get("GBF AMPL", 1.0);
                double r = Get("FRQ F", 1000.0) / CutOffHz;
                double vs = ve / Math.Sqrt(1.0 + r * r);
                return "!FRQ MES " + ve.ToString("R", Inv) + " " + vs.ToString("R", Inv);
            }
            return "!E0";
        }

        // GBF signal at time t: form 0 sine, 1 square, 2 triangle.
        static double Gbf(double t)
        {
            double a = Get("GBF AMPL", 1.0);
            double f = Get("GBF FREQ", 1000.0);
            int form = (int)Get("GBF FORME", 0);
            double phase = f * t - Math.Floor(f * t);
            if (form == 1)
                return phase < 0.5 ? a : -a;
            if (form == 2)
                return phase < 0.5 ? -a + 4 * a * phase : 3 * a - 4 * a * phase;
            return a * Math.Sin(2 * Math.PI * f * t);
        }

        static double Get(string key, double fallback)
        {
            string v;
            return values.TryGetValue(key, out v) && v.Length > 0 ? double.Parse(v, NumberStyles.Float, Inv) : fallback;
        }
    }
}
