/*
 * Checks the frames each view sends over the link, and the elements' settings round trip. Serie
 * reads ConfEtd from a start code upward until null: code 0 upward gives the parameter frames,
 * code 100 upward the start frame. Choosing a view from the menu sends its start frame,
 * OnAppliquer sends its parameters in order, and choosing another view takes the previous one off
 * the form.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using EtdApplication;
using solnerex;
using Xunit;

namespace tests
{
    public class ViewTests
    {
        private static List<string> Serie(etd_element el, int debut)
        {
            List<string> l = new List<string>();
            // debut++ passes the current code and then steps on, so the loop asks 0, 1, 2 and so
            // on and stops at the first null, which is not added.
            for (string s; (s = el.ConfEtd(debut++)) != null; ) l.Add(s);
            return l;
        }

        [Fact]
        public void ChosenViewSendsItsStartThenAppliesItsParameters()
        {
            using (FakeBoard board = new FakeBoard())
            using (MainForm form = Ui.Connected(board))
            {
                Ui.Call(form, "menuGbf");
                Assert.Equal("!GBF ON", board.Next());
                GbfControl gbf = Ui.Get<GbfControl>(form, "c_gbf");
                Ui.Get<ComboBox>(gbf, "comboForme").SelectedIndex = 1;
                Ui.Get<NumericUpDown>(gbf, "numFreq").Value = 2000.5M;
                Ui.Get<NumericUpDown>(gbf, "numAmpl").Value = 2.5M;
                Ui.Call(gbf, "OnAppliquer");
                // Decimals are kept: 2000.5 goes out as "2000.5".
                Assert.Equal(new[] { "!GBF FORME 1", "!GBF FREQ 2000.5", "!GBF AMPL 2.5" }, new[] { board.Next(), board.Next(), board.Next() });

                Ui.Call(form, "menuBB");
                Assert.Equal("!BB ON", board.Next());
                modBBControl bb = Ui.Get<modBBControl>(form, "c_modbb");
                // Opening the BB view takes the GBF view off the form.
                Assert.DoesNotContain(gbf, form.Controls.Cast<Control>());
                Ui.Get<ComboBox>(bb, "comboCode").SelectedIndex = 3;
                Ui.Get<NumericUpDown>(bb, "numDebit").Value = 4800;
                Ui.Call(bb, "OnAppliquer");
                Assert.Equal(new[] { "!BB CODE 3", "!BB DEBIT 4800" }, new[] { board.Next(), board.Next() });

                Ui.Call(form, "menuLB");
                Assert.Equal("!LB ON", board.Next());
                modLBControl lb = Ui.Get<modLBControl>(form, "c_modlb");
                Ui.Get<ComboBox>(lb, "comboMod").SelectedIndex = 2;
                Ui.Get<NumericUpDown>(lb, "numPorteuse").Value = 25000;
                Ui.Call(lb, "OnAppliquer");
                Assert.Equal(new[] { "!LB MOD 2", "!LB PORT 25000" }, new[] { board.Next(), board.Next() });

                Ui.Call(form, "menuCAB");
                defCablageControl cab = Ui.Get<defCablageControl>(form, "c_defcab");
                // The cabling view sends no start frame: the first frame after menuCAB is its
                // applied parameter.
                Assert.Contains(cab, form.Controls.Cast<Control>());
                CheckedListBox defauts = Ui.Get<CheckedListBox>(cab, "listDefaut");
                defauts.SetItemChecked(0, true);
                defauts.SetItemChecked(2, true);
                Ui.Call(cab, "OnAppliquer");
                // Checked items 0 and 2 add up as bits, 1 + 4 = 5.
                Assert.Equal("!CAB DEF 5", board.Next());
                Ui.Call(form, "menuCAB");
                // A second menuCAB takes the view away again and sends nothing within 300 ms.
                Assert.DoesNotContain(cab, form.Controls.Cast<Control>());
                Assert.Null(board.Next(300));
            }
        }

        [Fact]
        public void ElementSeriesEndInNullAndParametersGoThroughSettings()
        {
            etdGbf gbf = new etdGbf { Forme = 2, Frequence = 0.5f, Amplitude = 3 };
            etdModBB bb = new etdModBB { Code = 1, Debit = 9600 };
            etdModLb lb = new etdModLb { Modulation = 1, Porteuse = 1500 };
            etdDefCab cab = new etdDefCab { Defaut = 10 };
            Settings1 conf = new Settings1();
            foreach (etd_element el in new etd_element[] { gbf, bb, lb, cab }) el.SaveEtdConf(conf);
            gbf = new etdGbf(); bb = new etdModBB(); lb = new etdModLb(); cab = new etdDefCab();
            // Fresh elements read the values back from conf, so the series below come from the
            // settings and not from the first objects.
            foreach (etd_element el in new etd_element[] { gbf, bb, lb, cab }) el.LitEtdConf(conf);

            Assert.Equal(new[] { "GBF FORME 2", "GBF FREQ 0.5", "GBF AMPL 3" }, Serie(gbf, 0));
            Assert.Equal(new[] { "GBF ON" }, Serie(gbf, 100));
            Assert.Equal(new[] { "BB CODE 1", "BB DEBIT 9600" }, Serie(bb, 0));
            Assert.Equal(new[] { "BB ON" }, Serie(bb, 100));
            Assert.Equal(new[] { "LB MOD 1", "LB PORT 1500" }, Serie(lb, 0));
            Assert.Equal(new[] { "LB ON" }, Serie(lb, 100));
            Assert.Equal(new[] { "CAB DEF 10" }, Serie(cab, 0));
            // The cabling element has no start frame, which matches menuCAB sending none.
            Assert.Empty(Serie(cab, 100));
        }
    }
}
