/*
 * Checks MainForm's connect button against a FakeBoard and a port with no listener, and that
 * settings kept when the form closes come back in a new form.
 */
using System.Windows.Forms;
using EtdApplication;
using solnerex;
using Xunit;

namespace tests
{
    public class MainFormTests
    {
        [Fact]
        public void ConnectsReportsRefusalDisconnectsAndReconnects()
        {
            using (FakeBoard board = new FakeBoard())
            using (MainForm form = Ui.NewForm())
            {
                Settings1 conf = Ui.Get<Settings1>(form, "etd_conf");
                TextBox log = Ui.Get<TextBox>(form, "txtRecu");
                ToolStripButton bouton = Ui.Get<ToolStripButton>(form, "btConnect");
                // FreePort gives a port where nothing listens, so the first OnConnect is refused
                // and the error is logged.
                conf.Port = (uint)FakeBoard.FreePort();
                conf.type_con = 1;
                conf.AdresseIp = "127.0.0.1";
                Ui.Call(form, "OnConnect");
                Assert.Contains("--< Erreur sur l'objet Connexion >--", log.Text);

                conf.Port = (uint)board.Port;
                // The same handler connects when disconnected and disconnects when connected,
                // changing the button text each time.
                Ui.Call(form, "OnConnect");
                Assert.Contains("--< Connexion Ouverte >--", log.Text);
                Assert.Equal("Déconnecter", bouton.Text);
                Ui.Call(form, "menuGbf");
                Assert.Equal("!GBF ON", board.Next());
                // The sent-data log line appears only after further window events, so Until pumps
                // them until it shows.
                Assert.True(Ui.Until(() => log.Text.Contains("--< Données Envoyées >--")));

                Ui.Call(form, "OnConnect");
                Assert.EndsWith("--< Connexion Fermée >--", log.Text);
                Assert.Equal("Connecter", bouton.Text);

                Ui.Call(form, "OnConnect");
                Assert.Equal("Déconnecter", bouton.Text);
                // With the GBF view left open from before, these two calls are expected to send
                // one GBF ON, over a second connection.
                Ui.Call(form, "menuGbf");
                Ui.Call(form, "menuGbf");
                Assert.Equal("!GBF ON", board.Next());
                Assert.Equal(2, board.Connections);
                Ui.Call(form, "OnConnect");
            }
        }

        [Fact]
        public void SettingsSavedAtCloseComeBackAtNextStart()
        {
            MainForm form = Ui.NewForm();
            Settings1 conf = Ui.Get<Settings1>(form, "etd_conf");
            conf.type_con = 1;
            conf.Port = 2345;
            ((etdGbf)form.FindEtd("etd_gbf")).Frequence = 1234;
            // The FFT window choice is kept with the settings, as are the connection type, the
            // port and the GBF frequency.
            Ui.Get<FftView>(form, "c_fft").comboWindow.SelectedIndex = 2;
            // The form is shown and then closed, the path on which these values are saved.
            form.Show();
            form.Close();

            using (MainForm next = Ui.NewForm())
            {
                conf = Ui.Get<Settings1>(next, "etd_conf");
                Assert.Equal(1u, conf.type_con);
                Assert.Equal(2345u, conf.Port);
                Assert.Equal(1234f, ((etdGbf)next.FindEtd("etd_gbf")).Frequence);
                Assert.Equal(2, Ui.Get<FftView>(next, "c_fft").comboWindow.SelectedIndex);
            }
            // Resets the stored settings so later tests start from the defaults rather than these
            // values.
            new Settings1().Reset();
        }
    }
}
