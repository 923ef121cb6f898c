/*
 * Runs the main window of a bench program that talks to a device over a didacom link, either TCP
 * or a serial port, and lets the user pick one study at a time from the menu or the toolbar.
 * Picking a study sets el_current, shows that study's panel and, for some studies, sends its start
 * strings. Panel events then send more strings built by the element's ConfEtd. A 50 ms timer polls
 * el_current's state flags to send requests and copy received samples into the curve, FFT,
 * constellation or frequency view. Incoming frames are moved to the window thread and offered to
 * the elements in list order. Element settings are loaded at start and saved on close.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Lanroza.CSharp.Net.Sockets;
using ZedGraph;
using solnerex;

namespace EtdApplication
{
	/// <summary>
	/// The form owns the single didacom link, the list of study elements and one instance of each
	/// study panel. el_current is the state that ties them together, and it is read by the timer,
	/// the panel events and the configuration senders.
	/// </summary>
	public class MainForm : Form
	{
		/// <summary>
		/// Persisted settings: link type, IP address, ports, FFT view choices, and whatever each
		/// element writes through SaveEtdConf.
		/// </summary>
		private Settings1 etd_conf;

		/// <summary>
		/// Created once in the constructor and reused for every connect and disconnect; its events
		/// feed the log box and OnTraiteRecept.
		/// </summary>
		private solnerex.didacom Connection = null;

		/// <summary>
		/// Each panel is built once and only added to or removed from Controls when its study is
		/// toggled, so its state survives between selections.
		/// </summary>
		private GbfControl c_gbf = null;
		private modBBControl c_modbb = null;
		private modLBControl c_modlb = null;
		private defCablageControl c_defcab = null;
		private AcquisitionControl c_courbe_t = null;
		private etudeFreqControl c_freq = null;
		private Constellation c_const = null;
		private FftView c_fft = null;

		/// <summary>
		/// Searched by name in FindEtd and offered every received frame in this order.
		/// </summary>
		private List<etd_element> list_etd;
		/// <summary>
		/// Element of the study on screen, or null when none is selected; every sender and the
		/// timer check it before use. The temporal curve, FFT and constellation all share the
		/// etd_enregistrement element.
		/// </summary>
		private etd_element el_current = null;

		/// <summary>
		/// With the usings in place this resolves to the Windows Forms timer, so its ticks run on
		/// the window thread, alongside the menu handlers.
		/// </summary>
		private Timer timer;
		/// <summary>
		/// Progress window of a frequency sweep: opened by OnAppliqueParam and closed by the timer
		/// once the element's flag 0 drops.
		/// </summary>
		private TransfertFreq d_tranfert = null;

		/// <summary>
		/// Designer container released in Dispose; the controls declared below are created in
		/// InitializeComponent.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.MenuStrip menuStrip1;
		private System.Windows.Forms.ToolStripMenuItem fichierToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem quitterToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem choisirToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem gBFToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem configurerToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem adresseIPToolStripMenuItem;
		private System.Windows.Forms.StatusStrip statusStrip1;
		private System.Windows.Forms.ToolStripMenuItem menumodBB;
		private System.Windows.Forms.TextBox txtRecu;
		private System.Windows.Forms.ToolStripMenuItem menuModLB;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
		private System.Windows.Forms.ToolStripMenuItem menuCablage;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
		private System.Windows.Forms.ToolStripMenuItem menucourbeTemporelle;
		private System.Windows.Forms.ToolStripMenuItem menuFreq;
		private System.Windows.Forms.ToolStripMenuItem menuConstellation;
		private System.Windows.Forms.ToolStripMenuItem menuFFT;
		private System.Windows.Forms.ToolStripMenuItem configurationImpressionToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
		private System.Windows.Forms.ToolStripButton btConnect;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripButton toolbtGbf;
		private System.Windows.Forms.ToolStripButton toolbtModBB;
		private System.Windows.Forms.ToolStripButton toolbtLB;
		private System.Windows.Forms.ToolStripButton toolbtCab;
		private System.Windows.Forms.ToolStripButton toolbtTemp;
		private System.Windows.Forms.ToolStripButton toolFFT;
		private System.Windows.Forms.ToolStripButton toolbtFreq;
		private System.Windows.Forms.ToolStripButton toolbtconst;
		private System.Windows.Forms.ToolStrip toolStrip1;

		//==========================================================
		// Constructeur d'objet MainForm
		//----------------------------------------------------------
		public MainForm()
		{
			//
			// Cette option variable est necessaire pour obtenir
			// le contrôle des thread .
			//
			Control.CheckForIllegalCrossThreadCalls = false;

			//
			// recuperation du parametre de configuration
			//
			etd_conf = new Settings1();
			// Stored values must be in etd_conf before LoadSetting and the FFT combo indices below
			// read them.
			etd_conf.Reload();
			// Must run before the link handlers are attached, since those handlers write to
			// txtRecu and btConnect.
			InitializeComponent();
			//
			// Création de l'objet didacom
			//
			Connection = new solnerex.didacom();
			// Each link handler re-posts itself to the window thread when it is raised from
			// another thread.
			Connection.OnConnectionClosed += new EventHandler(this.ConnexionFermee);
			Connection.OnConnectionEtablished += new EventHandler(this.ConnexionOuverte);
			Connection.OnDataArrival += new EventHandler(this.ArriveeDonnees);
			Connection.OnSendComplete += new EventHandler(this.DonneeEnvoyer);
			Connection.OnErrorDetectedEvent += new TcpClient.ErreurHandler(this.ErreurSurConnexion);
			Connection.OnTraiteRecept += new didacom.On_TraiteRecept(OnTraiteRecept);

			//
			// Création d'une "timer"
			//
			timer = new Timer();
			timer.Tick += new System.EventHandler(TimerEventProcessor);
			// A 50 ms interval polls the selected study about 20 times a second.
			timer.Interval = 50;
			timer.Start();

			//
			// Creation de liste des elements etudies
			//
			list_etd = new List<etd_element>();
			// Order matters: OnTraiteRecept stops at the first element that accepts a frame, and
			// FindEtd returns the first name match.
			list_etd.Add(new etdGbf());
			list_etd.Add(new etdModBB());
			list_etd.Add(new etdModLb());
			list_etd.Add(new etdDefCab());
			list_etd.Add(new etdEnregistrement());
			list_etd.Add(new etdFreq());
			list_etd.Add(new etdConstellation());

			//
			// recuperation du parametre de configuration
			//
			this.LoadSetting();


			//
			// Creation des controles
			//

			c_gbf = new GbfControl();
			// Panels that edit parameters raise OnAppliqueParam, which sends the element's full
			// parameter set. The acquisition panels (temporal curve, constellation, FFT) raise
			// OnAcquisition, which starts one capture through OnStartCmd.
			c_gbf.OnAppliqueParam += new EventHandler(this.OnAppliqueParam);
			c_modbb = new modBBControl();
			c_modbb.OnAppliqueParam += new EventHandler(this.OnAppliqueParam);
			c_modlb = new modLBControl();
			c_modlb.OnAppliqueParam += new EventHandler(this.OnAppliqueParam);
			c_defcab = new defCablageControl();
			c_defcab.OnAppliqueParam += new EventHandler(this.OnAppliqueParam);
			c_courbe_t = new AcquisitionControl();
			c_courbe_t.OnAppliqueParam += new EventHandler(this.OnAppliqueParam);
			c_courbe_t.OnAcquisition += new EventHandler(this.OnStartCmd);
			c_freq = new etudeFreqControl();
			c_freq.OnAppliqueParam += new EventHandler(this.OnAppliqueParam);
			c_const = new Constellation();
			c_const.OnAcquisition += new EventHandler(this.OnStartCmd);

			c_fft = new FftView();
			// The indices are stored as uint and cast to int here; CloseApp writes them back.
			c_fft.comboEchelle.SelectedIndex = (int)etd_conf.Echelle_FFT;
			c_fft.comboWindow.SelectedIndex = (int)etd_conf.Window_FFT;
			c_fft.OnAcquisition += new EventHandler(this.OnStartCmd);
		}
		//==========================================================
		// Recherche ET initialise l'element donne en parametre
		//----------------------------------------------------------
		public etd_element FindEtd(string name)
		{
			// Linear search: the first element whose Name matches wins. With no match the result
			// is null, so the caller's el_current is null, and Init_Etd and the timer then skip
			// it.
			etd_element el = null;

			foreach (etd_element el_c in list_etd) if (el_c.Name == name) { el = el_c; break; }
			return el;
		}
		//==========================================================
		// Envoi du message du debut du montage
		//----------------------------------------------------------
		public void SendMissive(string s_mis)
		{
			// Does nothing when no link object exists; unlike Init_Etd, it does not check
			// IsConnect.
			if (Connection != null) { Connection.SendMissive(s_mis); }
		}
		//==========================================================
		// on choisi le GBF
		//----------------------------------------------------------
		private void menuGbf(object sender, System.EventArgs e)
		{
			// Turns off every other study, along with its toolbar twin and its panel, so at most
			// one study panel is shown and menu and toolbar checks stay in step; every study
			// handler opens with this same block.
			if (menumodBB.Checked) { menumodBB.Checked = false; toolbtModBB.Checked = false; this.Controls.Remove(c_modbb); }
			if (menuModLB.Checked) { menuModLB.Checked = false; toolbtLB.Checked = false; this.Controls.Remove(c_modlb); }
			if (menuCablage.Checked) { menuCablage.Checked = false; toolbtCab.Checked = false; this.Controls.Remove(c_defcab); }
			if (menucourbeTemporelle.Checked) { menucourbeTemporelle.Checked = false; toolbtTemp.Checked = false; this.Controls.Remove(c_courbe_t); }
			if (menuFreq.Checked) { menuFreq.Checked = false; toolbtFreq.Checked = false; this.Controls.Remove(c_freq); }
			if (menuConstellation.Checked) { menuConstellation.Checked = false; toolbtconst.Checked = false; this.Controls.Remove(c_const); }
			if (menuFFT.Checked) { menuFFT.Checked = false; toolFFT.Checked = false; this.Controls.Remove(c_fft); }

			// Toggle: the first click selects GBF, and a second click on the same item deselects
			// it and clears el_current.
			if (gBFToolStripMenuItem.Checked == false)
			{
				el_current = FindEtd("etd_gbf");
				// InitParam gets the element before the panel is shown. Init_Etd comes last
				// because it reads el_current.
				c_gbf.InitParam(el_current);
				this.Controls.Add(c_gbf);
				gBFToolStripMenuItem.Checked = true;
				toolbtGbf.Checked = true;
				Init_Etd();
			}
			else
			{
				el_current = null;
				this.Controls.Remove(c_gbf);
				gBFToolStripMenuItem.Checked = false;
				toolbtGbf.Checked = false;
			}
		}
		/// <summary>
		/// Same toggle pattern as menuGbf, for the etd_mod_bb element, including the Init_Etd start
		/// strings.
		/// </summary>
		private void menuBB(object sender, System.EventArgs e)
		{
			if (gBFToolStripMenuItem.Checked) { gBFToolStripMenuItem.Checked = false; toolbtGbf.Checked = false; this.Controls.Remove(c_gbf); }
			if (menuModLB.Checked) { menuModLB.Checked = false; toolbtLB.Checked = false; this.Controls.Remove(c_modlb); }
			if (menuCablage.Checked) { menuCablage.Checked = false; toolbtCab.Checked = false; this.Controls.Remove(c_defcab); }
			if (menucourbeTemporelle.Checked) { menucourbeTemporelle.Checked = false; toolbtTemp.Checked = false; this.Controls.Remove(c_courbe_t); }
			if (menuFreq.Checked) { menuFreq.Checked = false; toolbtFreq.Checked = false; this.Controls.Remove(c_freq); }
			if (menuConstellation.Checked) { menuConstellation.Checked = false; toolbtconst.Checked = false; this.Controls.Remove(c_const); }
			if (menuFFT.Checked) { menuFFT.Checked = false; toolFFT.Checked = false; this.Controls.Remove(c_fft); }

			if (menumodBB.Checked == false)
			{
				el_current = FindEtd("etd_mod_bb");
				c_modbb.InitParam(el_current);
				menumodBB.Checked = true;
				toolbtModBB.Checked = true;
				this.Controls.Add(c_modbb);
				Init_Etd();
			}
			else
			{
				el_current = null;
				this.Controls.Remove(c_modbb);
				toolbtModBB.Checked = false;
				menumodBB.Checked = false;
			}
		}
		//==========================================================
		// connexion pour l'appel de la boite de configuration
		//----------------------------------------------------------
		private void adresseIPToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Dialog prefilled with the current address, serial port and link type.
			confIP myDialog = new confIP();
			myDialog.textIP.Text = etd_conf.AdresseIp;
			myDialog.combo_port.Text = etd_conf.Port_serie;
			myDialog.Type = etd_conf.type_con;
			// Values are copied back only on OK. They are written to disk in CloseApp and take
			// effect on the next OnConnect, not on a link that is already open.
			if (DialogResult.OK == myDialog.ShowDialog())
			{
				etd_conf.AdresseIp = myDialog.textIP.Text;
				etd_conf.Port_serie = myDialog.combo_port.Text;
				etd_conf.type_con = myDialog.Type;
			}
			myDialog.Dispose();
		}
		//==========================================================
		// Lecture des parametres de l'application
		//----------------------------------------------------------
		private void LoadSetting()
		{
			// Each element reads its own fields from etd_conf; this is called once in the
			// constructor, after the list is filled.
			foreach (etd_element el_c in list_etd)
				el_c.LitEtdConf(etd_conf);
		}
		//==========================================================
		// Sauvegarde des parametres de l'application
		//----------------------------------------------------------
		private void SaveSetting()
		{
			// Mirror of LoadSetting: values land in etd_conf in memory and reach disk only through
			// etd_conf.Save in CloseApp.
			foreach (etd_element el_c in list_etd)
				el_c.SaveEtdConf(etd_conf);
		}
		//==========================================================
		// Fermeture de l'application
		//----------------------------------------------------------
		private void CloseApp(object sender, FormClosedEventArgs e)
		{
			// The link is closed first on both its TCP and serial sides, then settings are
			// gathered. Save must stay last so that the element values and FFT combos written just
			// before it are persisted.
			if (Connection != null)
			{
				Connection.Close();
				Connection.CloseCdc();
			}
			this.SaveSetting();
			etd_conf.Echelle_FFT = (uint)c_fft.comboEchelle.SelectedIndex;
			etd_conf.Window_FFT = (uint)c_fft.comboWindow.SelectedIndex;
			etd_conf.Save();
		}
		//==========================================================
		// si on sort de l'application
		//----------------------------------------------------------
		private void OnQuitter(object sender, EventArgs e)
		{
			Close();
		}
		//==========================================================
		// Connexion ou deconnexion suivant l'etat actuel
		//----------------------------------------------------------
		private void OnConnect(object sender, EventArgs e)
		{
			// T_CON is copied into the link on every click, so a type changed in the dialog
			// applies to the next connect. Type 1 takes the TCP path; any other value opens the
			// serial port named in Port_serie.
			Connection.T_CON = etd_conf.type_con;
			if (etd_conf.type_con == 1)
			{
				// The same button toggles: it connects when IsConnect is false and closes
				// otherwise.
				if (Connection != null)
					if (Connection.IsConnect == false)
					{
						Connection.SetThreadMes(true);
						Connection.Connecter(etd_conf.AdresseIp, (int)etd_conf.Port);
					}
					else Connection.Close();
			}
			else
			{
				if (!Connection.IsConnect)
				{
					// The serial path logs no open event here. The VER request sent once the port
					// opens gets a reply, and OnTraiteRecept turns that reply into the Connexion
					// Ouverte log line.
					if (Connection.OpenCdc(etd_conf.Port_serie))
					{
						Connection.SetThreadMes(true);
						Connection.SendRequete("VER");
					}
				}
				else
				{
					// Serial disconnect closes the port, then calls Close as the TCP path does.
					Connection.CloseCdc();
					Connection.Close();
				}
			}
		}
		//==========================================================
		// si l'on se deconnecte
		//----------------------------------------------------------
		private void ConnexionFermee(object sender, EventArgs e)
		{
			// les evenements du lien arrivent sur ses threads : le journal s'ecrit sur celui de la fenetre
			if (InvokeRequired) { BeginInvoke(new EventHandler(ConnexionFermee), sender, e); return; }
			// A separator is added only when the log already has text, so the first entry has no
			// leading blank line; every log handler below does the same.
			if (txtRecu.Text != "") txtRecu.Text += "\r\n";
			txtRecu.Text += "--< Connexion Fermée >--";
			// The label only reflects the state: OnConnect decides from IsConnect, not from this
			// text.
			btConnect.Enabled = true;
			btConnect.Text = "Connecter";
		}
		//==========================================================
		// si l'on se connecte
		//----------------------------------------------------------
		private void ConnexionOuverte(object sender, EventArgs e)
		{
			if (InvokeRequired) { BeginInvoke(new EventHandler(ConnexionOuverte), sender, e); return; }
			if (txtRecu.Text != "") txtRecu.Text += "\r\n";
			txtRecu.Text += "--< Connexion Ouverte >--";
			btConnect.Enabled = true;
			btConnect.Text = "Déconnecter";
		}
		//==========================================================
		// recuperation des donnée sur l'IP
		//----------------------------------------------------------
		private void ArriveeDonnees(object sender, EventArgs e)
		{
			if (InvokeRequired) { BeginInvoke(new EventHandler(ArriveeDonnees), sender, e); return; }
			if (txtRecu.Text != "") txtRecu.Text += "\r\n";
			// The received text is read from the link here, on the window thread, rather than
			// carried in the event arguments.
			txtRecu.Text += "--< Reception : " + Connection.LireString();
		}
		//==========================================================
		// donnees envoyees
		//----------------------------------------------------------
		private void DonneeEnvoyer(object sender, EventArgs e)
		{
			if (InvokeRequired) { BeginInvoke(new EventHandler(DonneeEnvoyer), sender, e); return; }
			if (txtRecu.Text != "") txtRecu.Text += "\r\n";
			txtRecu.Text += "--< Données Envoyées >--";
		}
		//==========================================================
		// Erreur sur la connexion
		//----------------------------------------------------------
		private void ErreurSurConnexion(object sender, ErreurEventsArgs e)
		{
			// Re-posts through the link's own ErreurHandler delegate type, because the argument is
			// an ErreurEventsArgs.
			if (InvokeRequired) { BeginInvoke(new TcpClient.ErreurHandler(ErreurSurConnexion), sender, e); return; }
			if (txtRecu.Text != "") txtRecu.Text += "\r\n";
			txtRecu.Text += "--< Erreur sur l'objet Connexion >--";
			txtRecu.Text += "\r\n" + e.Erreur.ToString();
		}
		//==========================================================
		// on choisi le LB
		//----------------------------------------------------------
		private void menuLB(object sender, System.EventArgs e)
		{
			if (gBFToolStripMenuItem.Checked) { gBFToolStripMenuItem.Checked = false; toolbtGbf.Checked = false; this.Controls.Remove(c_gbf); }
			if (menumodBB.Checked) { menumodBB.Checked = false; toolbtModBB.Checked = false; this.Controls.Remove(c_modbb); }
			if (menuCablage.Checked) { menuCablage.Checked = false; toolbtCab.Checked = false; this.Controls.Remove(c_defcab); }
			if (menucourbeTemporelle.Checked) { menucourbeTemporelle.Checked = false; toolbtTemp.Checked = false; this.Controls.Remove(c_courbe_t); }
			if (menuFreq.Checked) { menuFreq.Checked = false; toolbtFreq.Checked = false; this.Controls.Remove(c_freq); }
			if (menuConstellation.Checked) { menuConstellation.Checked = false; toolbtconst.Checked = false; this.Controls.Remove(c_const); }
			if (menuFFT.Checked) { menuFFT.Checked = false; toolFFT.Checked = false; this.Controls.Remove(c_fft); }

			// Same toggle pattern as menuGbf, for etd_mod_lb, with start strings sent through
			// Init_Etd.
			if (menuModLB.Checked == false)
			{
				el_current = FindEtd("etd_mod_lb");
				c_modlb.InitParam(el_current);
				menuModLB.Checked = true;
				toolbtLB.Checked = true;
				this.Controls.Add(c_modlb);
				Init_Etd();
			}
			else
			{
				el_current = null;
				menuModLB.Checked = false;
				toolbtLB.Checked = false;
				this.Controls.Remove(c_modlb);
			}
		}
		//==========================================================
		// Initialise l'etd dont on fait l'objet
		//----------------------------------------------------------
		private void Init_Etd()
		{
			// Sends the element's start strings by calling ConfEtd with 100, 101 and so on until
			// it returns null. Example: an element that answers 100 and 101 and returns null for
			// 102 sends two missives. Nothing is sent while disconnected or with no study
			// selected.
			if (Connection.IsConnect && el_current != null)
			{
				int i = 100;
				string s;
				do
				{
					s = el_current.ConfEtd(i++);
					if (s != null) Connection.SendMissive(s);
				} while (s != null);
			}
		}
		//==========================================================
		// Arrete l'etd dont on fait l'objet
		//----------------------------------------------------------
		private void Stop_Etd()
		{
			// Same loop as Init_Etd, starting from index 200.
			if (Connection.IsConnect && el_current != null)
			{
				int i = 200;
				string s;
				do
				{
					s = el_current.ConfEtd(i++);
					if (s != null) Connection.SendMissive(s);
				} while (s != null);
			}
		}
		//==========================================================
		// On applique les parametres
		//----------------------------------------------------------
		private void OnAppliqueParam(object sender, EventArgs e)
		{
			// Sends the whole parameter set, indices 0, 1 and so on, until ConfEtd returns null.
			if (Connection.IsConnect && el_current != null)
			{
				int i = 0;
				string s_req;
				do
				{
					s_req = el_current.ConfEtd(i++);
					if (s_req != null) Connection.SendMissive(s_req);
				} while (s_req != null);
				// The casts rely on el_current being the etdFreq element whenever menuFreq is
				// checked. InitFreq runs before the progress bar reads NB_POINT as its maximum.
				if(menuFreq.Checked)
				{
					((etdFreq)el_current).InitFreq();
					// un balayage relance remplace la fenetre d'avancement du precedent
					if (d_tranfert != null) { d_tranfert.Close(); d_tranfert.Dispose(); }
					d_tranfert = new TransfertFreq();
					d_tranfert.progressBar1.Maximum = ((etdFreq)el_current).NB_POINT;
					d_tranfert.progressBar1.Value = 0;
					d_tranfert.Show();
				}
			}
		}
		//==========================================================
		// On peut demarrer la demande
		//----------------------------------------------------------
		private void OnStartCmd(object sender, EventArgs e)
		{
			// Only the string for index 200 is sent; if ConfEtd returns null there, nothing goes
			// out.
			if (el_current != null && (Connection.IsConnect))
			{
				string s_req;
				s_req = el_current.ConfEtd(200);
				if (s_req != null) Connection.SendMissive(s_req);
			}
		}
		//==========================================================
		// on choisi le CAB
		//----------------------------------------------------------
		private void menuCAB(object sender, System.EventArgs e)
		{
			if (gBFToolStripMenuItem.Checked) { gBFToolStripMenuItem.Checked = false; toolbtGbf.Checked = false; this.Controls.Remove(c_gbf); }
			if (menumodBB.Checked) { menumodBB.Checked = false; toolbtModBB.Checked = false; this.Controls.Remove(c_modbb); }
			if (menuModLB.Checked) { menuModLB.Checked = false; toolbtLB.Checked = false; this.Controls.Remove(c_modlb); }
			if (menucourbeTemporelle.Checked) { menucourbeTemporelle.Checked = false; toolbtTemp.Checked = false; this.Controls.Remove(c_courbe_t); }
			if (menuFreq.Checked) { menuFreq.Checked = false; toolbtFreq.Checked = false; this.Controls.Remove(c_freq); }
			if (menuConstellation.Checked) { menuConstellation.Checked = false; toolbtconst.Checked = false; this.Controls.Remove(c_const); }
			if (menuFFT.Checked) { menuFFT.Checked = false; toolFFT.Checked = false; this.Controls.Remove(c_fft); }

			// Unlike GBF and the modulations, the wiring study calls no Init_Etd, so nothing is
			// sent until the panel raises OnAppliqueParam.
			if (menuCablage.Checked == false)
			{
				el_current = FindEtd("etd_def_cab");
				c_defcab.InitParam(el_current);
				menuCablage.Checked = true;
				toolbtCab.Checked = true;
				this.Controls.Add(c_defcab);
			}
			else
			{
				el_current = null;
				menuCablage.Checked = false;
				toolbtCab.Checked = false;
				this.Controls.Remove(c_defcab);
			}
		}
		//==========================================================
		// on choisi la courbe temporelle
		//----------------------------------------------------------
		private void OnCourbeTemp(object sender, EventArgs e)
		{
			if (gBFToolStripMenuItem.Checked) { gBFToolStripMenuItem.Checked = false; toolbtGbf.Checked = false; this.Controls.Remove(c_gbf); }
			if (menumodBB.Checked) { menumodBB.Checked = false; toolbtModBB.Checked = false; this.Controls.Remove(c_modbb); }
			if (menuModLB.Checked) { menuModLB.Checked = false; toolbtLB.Checked = false; this.Controls.Remove(c_modlb); }
			if (menuCablage.Checked) { menuCablage.Checked = false; toolbtCab.Checked = false; this.Controls.Remove(c_defcab); }
			if (menuFreq.Checked) { menuFreq.Checked = false; toolbtFreq.Checked = false; this.Controls.Remove(c_freq); }
			if (menuConstellation.Checked) { menuConstellation.Checked = false; toolbtconst.Checked = false; this.Controls.Remove(c_const); }
			if (menuFFT.Checked) { menuFFT.Checked = false; toolFFT.Checked = false; this.Controls.Remove(c_fft); }

			// No Init_Etd here either; capture is started from the panel's OnAcquisition.
			if (menucourbeTemporelle.Checked == false)
			{
				el_current = FindEtd("etd_enregistrement");
				c_courbe_t.InitParam(el_current);
				menucourbeTemporelle.Checked = true;
				toolbtTemp.Checked = true;
				this.Controls.Add(c_courbe_t);
			}
			else
			{
				el_current = null;
				menucourbeTemporelle.Checked = false;
				toolbtTemp.Checked = false;
				this.Controls.Remove(c_courbe_t);
			}
		}
		//==========================================================
		// boucle de surveillance acquisition/demande
		//----------------------------------------------------------
		private void TimerEventProcessor(Object myObject, EventArgs myEventArgs)
		{
			// Runs on every tick. Each block acts only when its study is checked, and since at
			// most one is checked, at most one block does work per tick.
			string s_req;
			bool etat, current, demandeStart, flagReceive;
			int i;

			//
			// courbe temporelle
			//
			if (el_current != null && menucourbeTemporelle.Checked)
			{
				// Flags 0, 1 and 4 are read up front; flag 2 is read only once flag 0 is clear and
				// flag 1 is set.
				etat = el_current.LitEtat(0);
				current = el_current.LitEtat(1);
				demandeStart = el_current.LitEtat(4);
				// Flag 0 set with flag 1 clear sends DemandConf(0) on every tick until flag 1
				// changes. Flag 0 clear with flag 1 set and flag 2 clear either draws the samples
				// or asks for DemandConf(1).
				if (etat == true)
				{
					if (current == false)
					{
						s_req = el_current.DemandConf(0);
						if (s_req != null && Connection.IsConnect) Connection.SendRequete(s_req);
					}
				}
				else if (current == true)
				{
					flagReceive = el_current.LitEtat(2);
					if (flagReceive == false)
					{
						// Drawing needs both flag 4 and the panel's etat_courbe; otherwise
						// DemandConf(1) is requested again.
						if (demandeStart == true && c_courbe_t.etat_courbe == true)
						{
							// x holds the time of each sample, x[i] = Te·i; for example, Te =
							// 0.001 gives 0, 0.001, 0.002 and so on across NB_ECH points.
							float te = ((etdEnregistrement)el_current).Te;
							double[] x = new double[etdEnregistrement.NB_ECH];
							double[] y = new double[etdEnregistrement.NB_ECH];

							for (i = 0; i < etdEnregistrement.NB_ECH; i++)
							{
								x[i] = te * i;
								y[i] = ((etdEnregistrement)el_current).LitPoint(i);
							}
							((etdEnregistrement)el_current).Libere();
							// Libere is called after all NB_ECH points are copied and before the
							// curve is redrawn.
							c_courbe_t.UpdateCourbe(x, y);
							// Invalidate(true) also repaints the panel's child controls.
							c_courbe_t.Invalidate(true);
						}
						else
						{
							s_req = el_current.DemandConf(1);
							if (s_req != null && Connection.IsConnect) Connection.SendRequete(s_req);
						}
					}
				}
			}
			//
			// fft
			//
			if (el_current != null && menuFFT.Checked == true)
			{
				// Same polling as the temporal curve, but only the sample values are copied, as
				// floats, and FftView receives them without a time axis.
				etat = el_current.LitEtat(0);
				current = el_current.LitEtat(1);
				demandeStart = el_current.LitEtat(4);
				if (etat == true)
				{
					if (current == false)
					{
						s_req = el_current.DemandConf(0);
						if (s_req != null && Connection.IsConnect) Connection.SendRequete(s_req);
					}
				}
				else if (current == true)
				{
					flagReceive = el_current.LitEtat(2);
					if (flagReceive == false)
					{
						if (demandeStart == true && c_fft.etat_courbe == true)
						{
							float[] y = new float[etdEnregistrement.NB_ECH];

							for (i = 0; i < etdEnregistrement.NB_ECH; i++)
							{
								y[i] = ((etdEnregistrement)el_current).LitPoint(i);
							}
							((etdEnregistrement)el_current).Libere();

							c_fft.UpdateCourbe(y);

						}
						else
						{
							s_req = el_current.DemandConf(1);
							if (s_req != null && Connection.IsConnect) Connection.SendRequete(s_req);
						}
					}
				}
			}
			//
			// constellation
			//
			if (el_current != null && menuConstellation.Checked)
			{
				// Same polling again for the constellation, over the shared etd_enregistrement
				// element.
				etat = el_current.LitEtat(0);
				current = el_current.LitEtat(1);
				demandeStart = el_current.LitEtat(4);
				if (etat == true)
				{
					if (current == false)
					{
						s_req = el_current.DemandConf(0);
						if (s_req != null && Connection.IsConnect) Connection.SendRequete(s_req);
					}
				}
				else if (current == true)
				{
					flagReceive = el_current.LitEtat(2);
					if (flagReceive == false)
					{
						if (demandeStart == true && c_const.etat_courbe == true)
						{
							// A fixed 1023 points: LitIQPoint(0, i) gives the x coordinate and
							// LitIQPoint(1, i) the y coordinate of point i.
							double[] x = new double[1023];
							double[] y = new double[1023];

							for (i = 0; i < 1023; i++)
							{
								x[i] = ((etdEnregistrement)el_current).LitIQPoint(0, i);
								y[i] = ((etdEnregistrement)el_current).LitIQPoint(1, i);
							}
							((etdEnregistrement)el_current).Libere();

							c_const.UpdateCourbe(x, y);

						}
						else
						{
							s_req = el_current.DemandConf(1);
							if (s_req != null && Connection.IsConnect) Connection.SendRequete(s_req);
						}
					}
				}

			}
			//
			//Etude frequentielle
			//
			if (el_current != null && menuFreq.Checked)
			{
				// While flag 0 is set, LitInt(1) gives the step command and LitInt(0) the point
				// index; both are read on every tick.
				bool flag_freq = el_current.LitEtat(0);
				if(flag_freq == true)
				{
					int cmd = el_current.LitInt(1);
					int index = el_current.LitInt(0);
					// The bar value is the index itself, measured against the NB_POINT maximum set
					// in OnAppliqueParam.
					if(d_tranfert.Visible == true)
					{
						d_tranfert.textCommentaire.Text = index.ToString();
						d_tranfert.progressBar1.Value = index;
					}
					// Command 0 sends ConfEtd(10), ConfEtd(11) and so on until null; 2 requests
					// DemandConf(0); 4 plots one point; any other value does nothing this tick.
					if(cmd == 0) // configuration
					{
						i = 10;
						do
						{
							s_req = el_current.ConfEtd(i++);
							if (s_req != null && Connection.IsConnect) Connection.SendMissive(s_req);
						} while (s_req != null);
					}
					else if(cmd == 2) // envoi demande
					{
						s_req = el_current.DemandConf(0);
						if (s_req != null && Connection.IsConnect) Connection.SendRequete(s_req);
					}
					else if(cmd == 4) // exploitation resultat
					{
						// The point is the frequency for this index with LitPoint(2, index) as its
						// gain, after which IncPas is called on the element.
						float freq = ((etdFreq)el_current).LitFrequence(index);
						float gain = ((etdFreq)el_current).LitPoint(2, index);
						c_freq.AddPoint(freq, gain);
						((etdFreq)el_current).IncPas();
					}
				}
				else
				{
					// Once flag 0 drops, the progress window is closed and released. The null
					// check turns later ticks into no-ops.
					if(d_tranfert != null)
					{
						d_tranfert.Close();
						d_tranfert.Dispose();
						d_tranfert = null;
					}
				}
			}
		}
		//==========================================================
		// reception des trames
		//----------------------------------------------------------
		private void OnTraiteRecept(object sender, EventMes e_m)
		{
			// la trame arrive sur le thread de reception : les elements ne changent que sur celui de la
			// fenetre, ou le timer lit leur etat
			if (InvokeRequired) { BeginInvoke(new didacom.On_TraiteRecept(OnTraiteRecept), sender, e_m); return; }
			// A frame containing VER is the reply to the request sent on serial open: it is logged
			// as an opened connection and acknowledged.
			if (e_m.Message.Contains("VER") == true)
			{
				this.ConnexionOuverte(this, new EventArgs());
				Connection.ValidReq();
			}
			else
			{
				// Any other frame goes to each element in list order; the first one returning true
				// claims it and ValidReq acknowledges it. A frame no element accepts is not
				// acknowledged.
				foreach (etd_element el_c in list_etd)
				{
					if (el_c.TraiteRecept(e_m.Message))
					{
						Connection.ValidReq();
						break;
					}
				}
			}
		}
		//==========================================================
		// Etude frequentielle
		//----------------------------------------------------------
		private void OnEtudeFreq(object sender, EventArgs e)
		{
			if (gBFToolStripMenuItem.Checked) { gBFToolStripMenuItem.Checked = false; toolbtGbf.Checked = false; this.Controls.Remove(c_gbf); }
			if (menumodBB.Checked) { menumodBB.Checked = false; toolbtModBB.Checked = false; this.Controls.Remove(c_modbb); }
			if (menuModLB.Checked) { menuModLB.Checked = false; toolbtLB.Checked = false; this.Controls.Remove(c_modlb); }
			if (menuCablage.Checked) { menuCablage.Checked = false; toolbtCab.Checked = false; this.Controls.Remove(c_defcab); }
			if (menucourbeTemporelle.Checked) { menucourbeTemporelle.Checked = false; toolbtTemp.Checked = false; this.Controls.Remove(c_courbe_t); }
			if (menuConstellation.Checked) { menuConstellation.Checked = false; toolbtconst.Checked = false; this.Controls.Remove(c_const); }
			if (menuFFT.Checked) { menuFFT.Checked = false; toolFFT.Checked = false; this.Controls.Remove(c_fft); }

			// Like GBF, the frequency study sends its start strings through Init_Etd once
			// el_current is set.
			if (menuFreq.Checked == false)
			{
				el_current = FindEtd("etd_freq");
				c_freq.InitParam(el_current);
				menuFreq.Checked = true;
				toolbtFreq.Checked = true;
				this.Controls.Add(c_freq);
				Init_Etd();
			}
			else
			{
				el_current = null;
				menuFreq.Checked = false;
				toolbtFreq.Checked = false;
				this.Controls.Remove(c_freq);
			}
		}
		//==========================================================
		// Constellation
		//----------------------------------------------------------
		private void OnConstellation(object sender, EventArgs e)
		{
			if (gBFToolStripMenuItem.Checked) { gBFToolStripMenuItem.Checked = false; toolbtGbf.Checked = false; this.Controls.Remove(c_gbf); }
			if (menumodBB.Checked) { menumodBB.Checked = false; toolbtModBB.Checked = false; this.Controls.Remove(c_modbb); }
			if (menuModLB.Checked) { menuModLB.Checked = false; toolbtLB.Checked = false; this.Controls.Remove(c_modlb); }
			if (menuCablage.Checked) { menuCablage.Checked = false; toolbtCab.Checked = false; this.Controls.Remove(c_defcab); }
			if (menucourbeTemporelle.Checked) { menucourbeTemporelle.Checked = false; toolbtTemp.Checked = false; this.Controls.Remove(c_courbe_t); }
			if (menuFreq.Checked) { menuFreq.Checked = false; toolbtFreq.Checked = false; this.Controls.Remove(c_freq); }
			if (menuFFT.Checked) { menuFFT.Checked = false; toolFFT.Checked = false; this.Controls.Remove(c_fft); }

			if (menuConstellation.Checked == false)
			{
				// The constellation works on the same etd_enregistrement element as the temporal
				// curve and FFT, and sends nothing on selection.
				el_current = FindEtd("etd_enregistrement");
				c_const.InitParam(el_current);
				this.Controls.Add(c_const);
				menuConstellation.Checked = true;
				toolbtconst.Checked = true;
			}
			else
			{
				el_current = null;
				this.Controls.Remove(c_const);
				menuConstellation.Checked = false;
				toolbtconst.Checked = false;
			}
		}
		//==========================================================
		// FFT
		//----------------------------------------------------------
		private void OnFFT(object sender, EventArgs e)
		{
			if(gBFToolStripMenuItem.Checked) { gBFToolStripMenuItem.Checked = false; toolbtGbf.Checked = false; this.Controls.Remove(c_gbf); } 
			if(menumodBB.Checked) { menumodBB.Checked = false; toolbtModBB.Checked = false; this.Controls.Remove(c_modbb); }
			if(menuModLB.Checked) { menuModLB.Checked = false; toolbtLB.Checked = false; this.Controls.Remove(c_modlb); }
			if(menuCablage.Checked) { menuCablage.Checked = false; toolbtCab.Checked = false; this.Controls.Remove(c_defcab); }
			if(menucourbeTemporelle.Checked) { menucourbeTemporelle.Checked = false; toolbtTemp.Checked = false; this.Controls.Remove(c_courbe_t); }
			if(menuFreq.Checked) { menuFreq.Checked = false; toolbtFreq.Checked = false; this.Controls.Remove(c_freq); }
			if(menuConstellation.Checked) { menuConstellation.Checked = false; toolbtconst.Checked = false; this.Controls.Remove(c_const); }

			if(menuFFT.Checked == false)
			{
				// FFT also uses etd_enregistrement; the capture starts from the panel's
				// OnAcquisition.
				el_current = FindEtd("etd_enregistrement");
				c_fft.InitParam(el_current);
				this.Controls.Add(c_fft);
				menuFFT.Checked = true;
				toolFFT.Checked = true;
			}
			else
			{
				el_current = null;
				this.Controls.Remove(c_fft);
				menuFFT.Checked = false;
				toolFFT.Checked = false;
			}

		}
		//==========================================================
		// Liberation des ressources
		//----------------------------------------------------------
		protected override void Dispose(bool disposing)
		{
			// Releases designer components only on explicit disposal; the didacom link is closed
			// in CloseApp instead.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			// base.Dispose releases the window and the controls still in its Controls collection.
			base.Dispose(disposing);
		}
		//==========================================================
		// Creation des composants de la fenetre
		//----------------------------------------------------------
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
			this.menuStrip1 = new System.Windows.Forms.MenuStrip();
			this.fichierToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.configurationImpressionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
			this.quitterToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.choisirToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.gBFToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.menumodBB = new System.Windows.Forms.ToolStripMenuItem();
			this.menuModLB = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.menuCablage = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this.menucourbeTemporelle = new System.Windows.Forms.ToolStripMenuItem();
			this.menuFFT = new System.Windows.Forms.ToolStripMenuItem();
			this.menuFreq = new System.Windows.Forms.ToolStripMenuItem();
			this.menuConstellation = new System.Windows.Forms.ToolStripMenuItem();
			this.configurerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.adresseIPToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.statusStrip1 = new System.Windows.Forms.StatusStrip();
			this.txtRecu = new System.Windows.Forms.TextBox();
			this.btConnect = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.toolbtGbf = new System.Windows.Forms.ToolStripButton();
			this.toolbtModBB = new System.Windows.Forms.ToolStripButton();
			this.toolbtLB = new System.Windows.Forms.ToolStripButton();
			this.toolbtCab = new System.Windows.Forms.ToolStripButton();
			this.toolbtTemp = new System.Windows.Forms.ToolStripButton();
			this.toolFFT = new System.Windows.Forms.ToolStripButton();
			this.toolbtFreq = new System.Windows.Forms.ToolStripButton();
			this.toolbtconst = new System.Windows.Forms.ToolStripButton();
			this.toolStrip1 = new System.Windows.Forms.ToolStrip();
			this.menuStrip1.SuspendLayout();
			this.toolStrip1.SuspendLayout();
			this.SuspendLayout();
			//
			// menuStrip1
			//
			this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.fichierToolStripMenuItem,
				this.choisirToolStripMenuItem,
				this.configurerToolStripMenuItem});
			this.menuStrip1.Location = new System.Drawing.Point(0, 0);
			this.menuStrip1.Name = "menuStrip1";
			this.menuStrip1.Size = new System.Drawing.Size(686, 24);
			this.menuStrip1.TabIndex = 0;
			this.menuStrip1.Text = "menuStrip1";
			//
			// fichierToolStripMenuItem
			//
			this.fichierToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.configurationImpressionToolStripMenuItem,
				this.toolStripSeparator4,
				this.quitterToolStripMenuItem});
			this.fichierToolStripMenuItem.Name = "fichierToolStripMenuItem";
			this.fichierToolStripMenuItem.Size = new System.Drawing.Size(54, 20);
			this.fichierToolStripMenuItem.Text = "Fichier";
			this.fichierToolStripMenuItem.ToolTipText = "Quitter l'application";
			//
			// configurationImpressionToolStripMenuItem
			//
			this.configurationImpressionToolStripMenuItem.Name = "configurationImpressionToolStripMenuItem";
			this.configurationImpressionToolStripMenuItem.Size = new System.Drawing.Size(218, 22);
			this.configurationImpressionToolStripMenuItem.Text = "Configuration Impression...";
			//
			// toolStripSeparator4
			//
			this.toolStripSeparator4.Name = "toolStripSeparator4";
			this.toolStripSeparator4.Size = new System.Drawing.Size(215, 6);
			//
			// quitterToolStripMenuItem
			//
			this.quitterToolStripMenuItem.Name = "quitterToolStripMenuItem";
			this.quitterToolStripMenuItem.Size = new System.Drawing.Size(218, 22);
			this.quitterToolStripMenuItem.Text = "Quitter";
			this.quitterToolStripMenuItem.Click += new System.EventHandler(this.OnQuitter);
			//
			// choisirToolStripMenuItem
			//
			this.choisirToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.gBFToolStripMenuItem,
				this.menumodBB,
				this.menuModLB,
				this.toolStripSeparator2,
				this.menuCablage,
				this.toolStripSeparator3,
				this.menucourbeTemporelle,
				this.menuFFT,
				this.menuFreq,
				this.menuConstellation});
			this.choisirToolStripMenuItem.Name = "choisirToolStripMenuItem";
			this.choisirToolStripMenuItem.Size = new System.Drawing.Size(56, 20);
			this.choisirToolStripMenuItem.Text = "Choisir";
			//
			// gBFToolStripMenuItem
			//
			this.gBFToolStripMenuItem.Name = "gBFToolStripMenuItem";
			this.gBFToolStripMenuItem.Size = new System.Drawing.Size(173, 22);
			this.gBFToolStripMenuItem.Text = "GBF";
			this.gBFToolStripMenuItem.ToolTipText = "Générateur basse fréquence";
			this.gBFToolStripMenuItem.Click += new System.EventHandler(this.menuGbf);
			//
			// menumodBB
			//
			this.menumodBB.Name = "menumodBB";
			this.menumodBB.Size = new System.Drawing.Size(173, 22);
			this.menumodBB.Text = "Bande de base";
			this.menumodBB.ToolTipText = "Modulation Bande de Base";
			this.menumodBB.Click += new System.EventHandler(this.menuBB);
			//
			// menuModLB
			//
			this.menuModLB.Name = "menuModLB";
			this.menuModLB.Size = new System.Drawing.Size(173, 22);
			this.menuModLB.Text = "Bande Large";
			this.menuModLB.ToolTipText = "Modulation bande large";
			this.menuModLB.Click += new System.EventHandler(this.menuLB);
			//
			// toolStripSeparator2
			//
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			this.toolStripSeparator2.Size = new System.Drawing.Size(170, 6);
			//
			// menuCablage
			//
			this.menuCablage.Name = "menuCablage";
			this.menuCablage.Size = new System.Drawing.Size(173, 22);
			this.menuCablage.Text = "Cablâge";
			this.menuCablage.ToolTipText = "Défaut de cablâge";
			this.menuCablage.Click += new System.EventHandler(this.menuCAB);
			//
			// toolStripSeparator3
			//
			this.toolStripSeparator3.Name = "toolStripSeparator3";
			this.toolStripSeparator3.Size = new System.Drawing.Size(170, 6);
			//
			// menucourbeTemporelle
			//
			this.menucourbeTemporelle.Name = "menucourbeTemporelle";
			this.menucourbeTemporelle.Size = new System.Drawing.Size(173, 22);
			this.menucourbeTemporelle.Text = "Courbe temporelle";
			this.menucourbeTemporelle.Click += new System.EventHandler(this.OnCourbeTemp);
			//
			// menuFFT
			//
			this.menuFFT.Name = "menuFFT";
			this.menuFFT.Size = new System.Drawing.Size(173, 22);
			this.menuFFT.Text = "FFT";
			this.menuFFT.Click += new System.EventHandler(this.OnFFT);
			//
			// menuFreq
			//
			this.menuFreq.Name = "menuFreq";
			this.menuFreq.Size = new System.Drawing.Size(173, 22);
			this.menuFreq.Text = "Frequentielle";
			this.menuFreq.Click += new System.EventHandler(this.OnEtudeFreq);
			//
			// menuConstellation
			//
			this.menuConstellation.Name = "menuConstellation";
			this.menuConstellation.Size = new System.Drawing.Size(173, 22);
			this.menuConstellation.Text = "Constellation";
			this.menuConstellation.Click += new System.EventHandler(this.OnConstellation);
			//
			// configurerToolStripMenuItem
			//
			this.configurerToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.adresseIPToolStripMenuItem});
			this.configurerToolStripMenuItem.Name = "configurerToolStripMenuItem";
			this.configurerToolStripMenuItem.Size = new System.Drawing.Size(76, 20);
			this.configurerToolStripMenuItem.Text = "Configurer";
			//
			// adresseIPToolStripMenuItem
			//
			this.adresseIPToolStripMenuItem.Name = "adresseIPToolStripMenuItem";
			this.adresseIPToolStripMenuItem.Size = new System.Drawing.Size(131, 22);
			this.adresseIPToolStripMenuItem.Text = "Connexion";
			this.adresseIPToolStripMenuItem.Click += new System.EventHandler(this.adresseIPToolStripMenuItem_Click);
			//
			// statusStrip1
			//
			this.statusStrip1.Location = new System.Drawing.Point(0, 487);
			this.statusStrip1.Name = "statusStrip1";
			this.statusStrip1.Size = new System.Drawing.Size(686, 22);
			this.statusStrip1.TabIndex = 1;
			this.statusStrip1.Text = "statusStrip1";
			//
			// txtRecu
			//
			this.txtRecu.Location = new System.Drawing.Point(0, 434);
			this.txtRecu.Multiline = true;
			this.txtRecu.Name = "txtRecu";
			this.txtRecu.ReadOnly = true;
			this.txtRecu.Size = new System.Drawing.Size(657, 50);
			this.txtRecu.TabIndex = 2;
			//
			// btConnect
			//
			this.btConnect.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.btConnect.Image = ((System.Drawing.Image)(resources.GetObject("btConnect.Image")));
			this.btConnect.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btConnect.Name = "btConnect";
			this.btConnect.Size = new System.Drawing.Size(66, 22);
			this.btConnect.Text = "Connecter";
			this.btConnect.Click += new System.EventHandler(this.OnConnect);
			//
			// toolStripSeparator1
			//
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
			//
			// toolbtGbf
			//
			this.toolbtGbf.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
			this.toolbtGbf.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.toolbtGbf.Image = ((System.Drawing.Image)(resources.GetObject("toolbtGbf.Image")));
			this.toolbtGbf.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolbtGbf.Name = "toolbtGbf";
			this.toolbtGbf.Size = new System.Drawing.Size(32, 22);
			this.toolbtGbf.Text = "GBF";
			this.toolbtGbf.ToolTipText = "Générateur Basse fréquence";
			this.toolbtGbf.Click += new System.EventHandler(this.menuGbf);
			//
			// toolbtModBB
			//
			this.toolbtModBB.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
			this.toolbtModBB.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.toolbtModBB.Image = ((System.Drawing.Image)(resources.GetObject("toolbtModBB.Image")));
			this.toolbtModBB.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolbtModBB.Name = "toolbtModBB";
			this.toolbtModBB.Size = new System.Drawing.Size(102, 22);
			this.toolbtModBB.Text = "Mod. Bande Base";
			this.toolbtModBB.Click += new System.EventHandler(this.menuBB);
			//
			// toolbtLB
			//
			this.toolbtLB.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
			this.toolbtLB.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.toolbtLB.Image = ((System.Drawing.Image)(resources.GetObject("toolbtLB.Image")));
			this.toolbtLB.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolbtLB.Name = "toolbtLB";
			this.toolbtLB.Size = new System.Drawing.Size(104, 22);
			this.toolbtLB.Text = "Mod.Bande Large";
			this.toolbtLB.Click += new System.EventHandler(this.menuLB);
			//
			// toolbtCab
			//
			this.toolbtCab.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
			this.toolbtCab.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.toolbtCab.Image = ((System.Drawing.Image)(resources.GetObject("toolbtCab.Image")));
			this.toolbtCab.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolbtCab.Name = "toolbtCab";
			this.toolbtCab.Size = new System.Drawing.Size(54, 22);
			this.toolbtCab.Text = "Cablâge";
			this.toolbtCab.Click += new System.EventHandler(this.menuCAB);
			//
			// toolbtTemp
			//
			this.toolbtTemp.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
			this.toolbtTemp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.toolbtTemp.Image = ((System.Drawing.Image)(resources.GetObject("toolbtTemp.Image")));
			this.toolbtTemp.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolbtTemp.Name = "toolbtTemp";
			this.toolbtTemp.Size = new System.Drawing.Size(110, 22);
			this.toolbtTemp.Text = "Courbe temporelle";
			this.toolbtTemp.Click += new System.EventHandler(this.OnCourbeTemp);
			//
			// toolFFT
			//
			this.toolFFT.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
			this.toolFFT.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.toolFFT.Image = ((System.Drawing.Image)(resources.GetObject("toolFFT.Image")));
			this.toolFFT.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolFFT.Name = "toolFFT";
			this.toolFFT.Size = new System.Drawing.Size(30, 22);
			this.toolFFT.Text = "FFT";
			this.toolFFT.ToolTipText = "FFT";
			this.toolFFT.Click += new System.EventHandler(this.OnFFT);
			//
			// toolbtFreq
			//
			this.toolbtFreq.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
			this.toolbtFreq.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.toolbtFreq.Image = ((System.Drawing.Image)(resources.GetObject("toolbtFreq.Image")));
			this.toolbtFreq.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolbtFreq.Name = "toolbtFreq";
			this.toolbtFreq.Size = new System.Drawing.Size(66, 22);
			this.toolbtFreq.Text = "Fréquence";
			this.toolbtFreq.Click += new System.EventHandler(this.OnEtudeFreq);
			//
			// toolbtconst
			//
			this.toolbtconst.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
			this.toolbtconst.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.toolbtconst.Image = ((System.Drawing.Image)(resources.GetObject("toolbtconst.Image")));
			this.toolbtconst.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolbtconst.Name = "toolbtconst";
			this.toolbtconst.Size = new System.Drawing.Size(81, 22);
			this.toolbtconst.Text = "Constellation";
			this.toolbtconst.Click += new System.EventHandler(this.OnConstellation);
			//
			// toolStrip1
			//
			this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.btConnect,
				this.toolStripSeparator1,
				this.toolbtGbf,
				this.toolbtModBB,
				this.toolbtLB,
				this.toolbtCab,
				this.toolbtTemp,
				this.toolFFT,
				this.toolbtFreq,
				this.toolbtconst});
			this.toolStrip1.Location = new System.Drawing.Point(0, 24);
			this.toolStrip1.Name = "toolStrip1";
			this.toolStrip1.Size = new System.Drawing.Size(686, 25);
			this.toolStrip1.TabIndex = 3;
			this.toolStrip1.Text = "toolStrip1";
			//
			// MainForm
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(686, 509);
			this.Controls.Add(this.toolStrip1);
			this.Controls.Add(this.txtRecu);
			this.Controls.Add(this.statusStrip1);
			this.Controls.Add(this.menuStrip1);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MainMenuStrip = this.menuStrip1;
			this.Name = "etd842500";
			this.Text = "ETD842500";
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.CloseApp);
			this.menuStrip1.ResumeLayout(false);
			this.menuStrip1.PerformLayout();
			this.toolStrip1.ResumeLayout(false);
			this.toolStrip1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
