/*
 * Drives MainForm's acquisition views against a FakeBoard that plays a scripted board, and checks
 * the etdEnregistrement handshake on its own. Board builds the script: a state poll that turns
 * ready after a set number of answers, and 64-sample data blocks computed from a function of the
 * sample index. Acquire opens a view, starts it and keeps running the form's timer handler until
 * the view's etat_courbe flag drops, then hands back the points of its first curve. The tests
 * check the frames sent, when a board answer takes effect, and the time, spectrum and
 * constellation curves drawn.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using EtdApplication;
using solnerex;
using Xunit;
using ZedGraph;

namespace tests
{
    public class AcquisitionTests
    {
        // The board answers ACQ ETAT 0 'attente' times, then 1, and gives v(k) as sample k.
        private static FakeBoard Board(Func<int, double> v, int attente)
        {
            FakeBoard board = new FakeBoard();
            board.Answer = f =>
            {
                // Every missive is acknowledged so the link lets the next frame go; only the state
                // poll and the data requests need real answers.
                if (f.StartsWith("!")) return "!OK";
                // The lambda captures attente and counts it down on each poll: with 2 the board
                // answers 0, then 0, then 1 from then on.
                if (f == "?ACQ ETAT") return attente-- > 0 ? "!ACQ ETAT 0" : "!ACQ ETAT 1";
                // Characters 0 to 9 are "?ACQ DATA ", so this reads the first sample index asked
                // for, e.g. 64 from "?ACQ DATA 64".
                int i = int.Parse(f.Substring(10));
                // The "R" format with the invariant culture writes each value with a dot as
                // separator, so it parses back to the same double.
                return "!ACQ DATA " + i + " " + string.Join(" ", Enumerable.Range(i, 64).Select(k => v(k).ToString("R", CultureInfo.InvariantCulture)));
            };
            return board;
        }

        // Chooses the view, clicks Acquisition and runs the timer until the view has drawn.
        private static IPointList Acquire(MainForm form, string menu, string vue)
        {
            Ui.Call(form, menu);
            UserControl view = Ui.Get<UserControl>(form, vue);
            Ui.Call(view, "OnAcquisitionClick");
            // Fails the test if 15 s pass before etat_courbe clears; each loop pumps window events
            // and runs one timer tick.
            Assert.True(Ui.Until(() => !Ui.Get<bool>(view, "etat_courbe"), () => Ui.Call(form, "TimerEventProcessor")));
            Ui.Call(form, menu);
            return Ui.Get<ZedGraphControl>(view, "zedGraph").GraphPane.CurveList[0].Points;
        }

        [Fact]
        public void TimeCurveAsksAgainWhileRecordingThenDrawsTheRecord()
        {
            using (FakeBoard board = Board(k => k * 0.5, 2))
            using (MainForm form = Ui.Connected(board))
            {
                Ui.Call(form, "OnCourbeTemp");
                // Te is set on the view's NumericUpDown and reaches the board through OnAppliquer
                // as the ACQ TE missive.
                Ui.Get<NumericUpDown>(Ui.Get<AcquisitionControl>(form, "c_courbe_t"), "numTe").Value = 0.001M;
                Ui.Call(Ui.Get<AcquisitionControl>(form, "c_courbe_t"), "OnAppliquer");
                Assert.Equal("!ACQ TE 0.001", board.Next());
                // A second call to the menu handler toggles the view, as menuCAB does in
                // ViewTests, so Acquire's own call opens it afresh.
                Ui.Call(form, "OnCourbeTemp");
                IPointList p = Acquire(form, "OnCourbeTemp", "c_courbe_t");
                // 1024 samples arrive as 16 blocks of 64; sample 1023 sits at 1023 × 0.001 = 1.023
                // s and has the value 1023 × 0.5 = 511.5.
                Assert.Equal(1024, p.Count);
                Assert.Equal(1.023, p[1023].X, 6);
                Assert.Equal(511.5, p[1023].Y, 6);
                // Two ETAT 0 answers make the timer poll three times before the first data
                // request; later blocks are not checked here.
                Assert.Equal(new[] { "!ACQ START", "?ACQ ETAT", "?ACQ ETAT", "?ACQ ETAT", "?ACQ DATA 0" }, Enumerable.Range(0, 5).Select(i => board.Next()));
            }
        }

        [Fact]
        public void BoardAnswerChangesTheRecordOnlyOnTheWindowThread()
        {
            using (FakeBoard board = Board(k => k, 0))
            using (MainForm form = Ui.Connected(board))
            {
                form.Show();
                Ui.Call(form, "OnCourbeTemp");
                Ui.Call(Ui.Get<AcquisitionControl>(form, "c_courbe_t"), "OnAcquisitionClick");
                Assert.Equal("!ACQ START", board.Next());
                Ui.Call(form, "TimerEventProcessor");
                Assert.Equal("?ACQ ETAT", board.Next());
                // The board answers "!ACQ ETAT 1" at once; the sleep gives that answer time to
                // arrive while no window events are pumped.
                Thread.Sleep(300);
                etd_element e = form.FindEtd("etd_enregistrement");
                // Bit 0 is still set, so the answer has not yet changed the record.
                Assert.True(e.LitEtat(0));
                // Until pumps window events here without ticking the timer, and only then does bit
                // 0 clear.
                Assert.True(Ui.Until(() => !e.LitEtat(0)));
                Ui.Call(form, "OnConnect");
            }
        }

        [Fact]
        public void FftPeaksAtTheGbfFrequencyAndFollowsWindowAndScale()
        {
            // Te 0.0001 s: 1250 Hz falls on line 128.
            using (FakeBoard board = Board(k => Math.Sin(2 * Math.PI * 1250 * k * 0.0001), 0))
            using (MainForm form = Ui.Connected(board))
            {
                FftView fft = Ui.Get<FftView>(form, "c_fft");
                ((etdEnregistrement)form.FindEtd("etd_enregistrement")).Te = 0.0001f;
                fft.comboEchelle.SelectedIndex = 0;
                fft.comboWindow.SelectedIndex = 0;
                IPointList p = Acquire(form, "OnFFT", "c_fft");
                Assert.Equal(512, p.Count);
                Assert.Equal(1250, p[128].X, 6);
                Assert.Equal(1, p[128].Y, 3);
                Assert.Equal(0, p[129].Y, 3);

                fft.comboEchelle.SelectedIndex = 1;
                fft.comboWindow.SelectedIndex = 1;
                p = Acquire(form, "OnFFT", "c_fft");
                // In scale 1 the peak of amplitude 1 reads 0, as 20 × log10(1) does.
                Assert.Equal(0, p[128].Y, 1);
                // With window 1 the next line holds half the peak: 20 × log10(0.5) ≈ -6.02, which
                // matches -6.0 at one decimal.
                Assert.Equal(-6.0, p[129].Y, 1);
            }
        }

        [Fact]
        public void ConstellationDrawsEachSampleAgainstTheNext()
        {
            using (FakeBoard board = Board(k => k, 0))
            using (MainForm form = Ui.Connected(board))
            {
                IPointList p = Acquire(form, "OnConstellation", "c_const");
                // Each point pairs sample k with sample k + 1, so 1024 samples give 1023 points;
                // with v(k) = k the last is (1022, 1023).
                Assert.Equal(1023, p.Count);
                Assert.Equal(1022, p[1022].X);
                Assert.Equal(1023, p[1022].Y);
                // The constellation is drawn as separate points with no joining line.
                Assert.False(((LineItem)Ui.Get<ZedGraphControl>(Ui.Get<Constellation>(form, "c_const"), "zedGraph").GraphPane.CurveList[0]).Line.IsVisible);
            }
        }

        [Fact]
        public void RecordHandshakeFollowsTheBoardAnswers()
        {
            etdEnregistrement e = new etdEnregistrement();
            // Code 200 gives the start frame, without its "!" prefix, and sets bit 0.
            Assert.Equal("ACQ START", e.ConfEtd(200));
            Assert.True(e.LitEtat(0));
            // Asking for the state sets bit 1 until an ETAT answer is taken.
            Assert.Equal("ACQ ETAT", e.DemandConf(0));
            Assert.True(e.LitEtat(1));
            Assert.True(e.TraiteRecept("ACQ ETAT 0\r\n"));
            Assert.True(e.LitEtat(0));
            Assert.False(e.LitEtat(1));
            e.DemandConf(0);
            Assert.True(e.TraiteRecept("ACQ ETAT 1\r\n"));
            Assert.False(e.LitEtat(0));
            Assert.True(e.LitEtat(1));
            // Sixteen requests of 64 fetch the 1024 samples; bit 2 marks a block asked for and bit
            // 4 stays clear until the last block is in.
            for (int i = 0; i < 1024; i += 64)
            {
                Assert.False(e.LitEtat(4));
                Assert.Equal("ACQ DATA " + i, e.DemandConf(1));
                Assert.True(e.LitEtat(2));
                Assert.True(e.TraiteRecept("ACQ DATA " + i + " " + string.Join(" ", Enumerable.Range(i, 64)) + "\r\n"));
                Assert.False(e.LitEtat(2));
            }
            Assert.True(e.LitEtat(4));
            // Once bit 4 is set there is nothing more to ask, so DemandConf gives null.
            Assert.Null(e.DemandConf(1));
            Assert.Equal(1000, e.LitPoint(1000));
            // LitIQPoint(1, k) gives sample k + 1, the same pairing the constellation draws.
            Assert.Equal(1001, e.LitIQPoint(1, 1000));
            // A frequency frame is refused by the record element.
            Assert.False(e.TraiteRecept("FRQ MES 1 0.5\r\n"));
            // Libere clears the state-request and complete bits.
            e.Libere();
            Assert.False(e.LitEtat(1));
            Assert.False(e.LitEtat(4));
        }
    }
}
