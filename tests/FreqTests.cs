/*
 * Checks the frequency sweep through MainForm against a FakeBoard whose measure answer depends on
 * the last frequency sent, and on etdFreq alone, step by step. An answer "FRQ MES 2 x" reads as a
 * gain of 20 × log10(x / 2) dB, as the -6.02 dB for "2 1" in the second test shows. Tolerance
 * compares the drawn values relatively.
 */
using System;
using System.Globalization;
using System.Windows.Forms;
using EtdApplication;
using Xunit;
using ZedGraph;

namespace tests
{
    public class FreqTests
    {
        [Fact]
        public void SweepDrawsTheGainsTheBoardMeasuredAndClosesTheProgressWindow()
        {
            using (FakeBoard board = new FakeBoard())
            using (MainForm form = Ui.Connected(board))
            {
                // vs = ve * f / 1000: gain -20 dB at 100 Hz, 0 at 1 kHz, +20 at 10 kHz
                double f = 0;
                board.Answer = t =>
                {
                    // The frequency comes from the last "!FRQ F" missive, whose first 7 characters
                    // are cut off.
                    if (t.StartsWith("!FRQ F ")) f = double.Parse(t.Substring(7), CultureInfo.InvariantCulture);
                    // Input 2 and output 2f/1000: at 100 Hz the output is 0.2 and the gain 20 ×
                    // log10(0.1) = -20 dB.
                    return t == "?FRQ MES" ? "!FRQ MES 2 " + (2 * f / 1000).ToString("R", CultureInfo.InvariantCulture) : "!OK";
                };
                Ui.Call(form, "OnEtudeFreq");
                Assert.Equal("!FRQ ON", board.Next());
                etudeFreqControl vue = Ui.Get<etudeFreqControl>(form, "c_freq");
                Ui.Get<NumericUpDown>(vue, "numFMin").Value = 100;
                Ui.Get<NumericUpDown>(vue, "numFMax").Value = 10000;
                Ui.Get<NumericUpDown>(vue, "numNbPoint").Value = 3;
                Ui.Call(vue, "OnAppliquer");
                // The transfer window's progress bar counts one step per point.
                Assert.Equal(3, Ui.Get<TransfertFreq>(form, "d_tranfert").progressBar1.Maximum);
                Action tick = () => Ui.Call(form, "TimerEventProcessor");
                // The sweep moves on only when the timer handler runs; d_tranfert becomes null
                // once the sweep ends.
                Assert.True(Ui.Until(() => Ui.Get<TransfertFreq>(form, "d_tranfert") == null, tick));

                IPointList p = Ui.Get<ZedGraphControl>(vue, "zedGraph").GraphPane.CurveList[0].Points;
                Assert.Equal(3, p.Count);
                // Three points from 100 Hz to 10 kHz fall a factor of 10 apart.
                Assert.Equal(new[] { 100.0, 1000, 10000 }, new[] { p[0].X, p[1].X, p[2].X }, new Tolerance());
                Assert.Equal(new[] { -20.0, 0, 20 }, new[] { p[0].Y, p[1].Y, p[2].Y }, new Tolerance());
                Assert.Equal(new[] { "!FRQ F 100", "?FRQ MES", "!FRQ F 1000", "?FRQ MES", "!FRQ F 10000", "?FRQ MES" },
                    new[] { board.Next(), board.Next(), board.Next(), board.Next(), board.Next(), board.Next() });

                // Applying again empties this same point list at once and refills it, so p still
                // follows the drawn curve.
                Ui.Call(vue, "OnAppliquer");
                Assert.Equal(0, p.Count);
                Assert.True(Ui.Until(() => Ui.Get<TransfertFreq>(form, "d_tranfert") == null, tick));
                Assert.Equal(3, p.Count);
            }
        }

        [Fact]
        public void SweepStepsInOrderAndTheLastPointEndsIt()
        {
            etdFreq e = new etdFreq { FMin = 10, FMax = 1000, NB_POINT = 3 };
            Assert.Equal("FRQ ON", e.ConfEtd(100));
            // Only code 100 gives a frame; 101 and 0 give null.
            Assert.Null(e.ConfEtd(101));
            Assert.Null(e.ConfEtd(0));
            e.InitFreq();
            for (int i = 0; i < 3; i++)
            {
                // Bit 0 stays set while steps remain; LitInt(0) is the step and LitInt(1) moves
                // through 0, 2, 3 and 4 as the frequency is sent, the measure asked and the answer
                // taken.
                Assert.True(e.LitEtat(0));
                Assert.Equal(i, e.LitInt(0));
                Assert.Equal(0, e.LitInt(1));
                // With FMin 10 and FMax 1000 the steps are 10, 100 and 1000 Hz.
                Assert.Equal("FRQ F " + Math.Pow(10, i + 1), e.ConfEtd(10));
                Assert.Null(e.ConfEtd(11));
                Assert.Equal(2, e.LitInt(1));
                Assert.Equal("FRQ MES", e.DemandConf(0));
                Assert.Equal(3, e.LitInt(1));
                // An acquisition frame is refused; only the measure frame is taken.
                Assert.False(e.TraiteRecept("ACQ ETAT 1\r\n"));
                Assert.True(e.TraiteRecept("FRQ MES 2 1\r\n"));
                Assert.Equal(4, e.LitInt(1));
                Assert.Equal(-6.02, e.LitPoint(2, i), 2);
                e.IncPas();
            }
            Assert.False(e.LitEtat(0));
        }
    }

    class Tolerance : System.Collections.Generic.IEqualityComparer<double>
    {
        /// <summary>
        /// Within a thousandth of a, or within 0.001 when |a| is below 1: a = 10000 allows ±10, a =
        /// 0 allows ±0.001.
        /// </summary>
        public bool Equals(double a, double b) { return Math.Abs(a - b) < 1e-3 * Math.Max(1, Math.Abs(a)); }
        /// <summary>
        /// A constant hash keeps values that Equals finds equal from being told apart by hash.
        /// </summary>
        public int GetHashCode(double d) { return 0; }
    }
}
