/*
 * When shown with ShowDialog, OK and Annuler close this dialog and return their DialogResult. The
 * caller then reads textIP, combo_port and Type. combo_port lists the serial ports found at
 * construction and, not being a drop-down list, also accepts typed names.
 */
using System;
using System.IO.Ports;
using System.Windows.Forms;

namespace EtdApplication
{
	public class confIP : Form
	{
		public System.Windows.Forms.TextBox textIP;
		public System.Windows.Forms.ComboBox combo_port;
		private System.Windows.Forms.Label labelIP;
		private System.Windows.Forms.Label labelPort;
		private System.Windows.Forms.RadioButton radioSerie;
		private System.Windows.Forms.RadioButton radioEthernet;
		private System.Windows.Forms.Button btOK;
		private System.Windows.Forms.Button btAnnuler;

		//==========================================================
		// Constructeur de la boite de configuration
		//----------------------------------------------------------
		public confIP()
		{
			InitializeComponent();
			// Les ports serie presents sur la machine
			combo_port.Items.AddRange(SerialPort.GetPortNames());
		}
		//==========================================================
		// Type de connexion : 0 serie, 1 Ethernet
		//----------------------------------------------------------
		public uint Type
		{
			get { return radioEthernet.Checked ? 1u : 0u; }
			// Any value other than 1 selects Série, so setting Type to 2 later reads back as 0.
			// Setting both buttons keeps exactly one of them checked.
			set { radioEthernet.Checked = (value == 1); radioSerie.Checked = (value != 1); }
		}
		//==========================================================
		// Creation des composants de la fenetre
		//----------------------------------------------------------
		private void InitializeComponent()
		{
			this.labelIP = new System.Windows.Forms.Label();
			this.textIP = new System.Windows.Forms.TextBox();
			this.labelPort = new System.Windows.Forms.Label();
			this.combo_port = new System.Windows.Forms.ComboBox();
			this.radioSerie = new System.Windows.Forms.RadioButton();
			this.radioEthernet = new System.Windows.Forms.RadioButton();
			this.btOK = new System.Windows.Forms.Button();
			this.btAnnuler = new System.Windows.Forms.Button();
			this.SuspendLayout();
			//
			// labelIP
			//
			this.labelIP.Location = new System.Drawing.Point(12, 15);
			this.labelIP.Name = "labelIP";
			this.labelIP.Size = new System.Drawing.Size(80, 20);
			this.labelIP.Text = "Adresse IP";
			//
			// textIP
			//
			this.textIP.Location = new System.Drawing.Point(100, 12);
			this.textIP.Name = "textIP";
			this.textIP.Size = new System.Drawing.Size(140, 20);
			this.textIP.TabIndex = 0;
			//
			// labelPort
			//
			this.labelPort.Location = new System.Drawing.Point(12, 45);
			this.labelPort.Name = "labelPort";
			this.labelPort.Size = new System.Drawing.Size(80, 20);
			this.labelPort.Text = "Port série";
			//
			// combo_port
			//
			this.combo_port.Location = new System.Drawing.Point(100, 42);
			this.combo_port.Name = "combo_port";
			this.combo_port.Size = new System.Drawing.Size(140, 21);
			this.combo_port.TabIndex = 1;
			//
			// radioSerie
			//
			this.radioSerie.Location = new System.Drawing.Point(15, 75);
			this.radioSerie.Name = "radioSerie";
			this.radioSerie.Size = new System.Drawing.Size(100, 20);
			this.radioSerie.TabIndex = 2;
			this.radioSerie.Text = "Série";
			//
			// radioEthernet
			//
			this.radioEthernet.Location = new System.Drawing.Point(120, 75);
			this.radioEthernet.Name = "radioEthernet";
			this.radioEthernet.Size = new System.Drawing.Size(100, 20);
			this.radioEthernet.TabIndex = 3;
			this.radioEthernet.Text = "Ethernet";
			//
			// btOK
			//
			this.btOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btOK.Location = new System.Drawing.Point(84, 110);
			this.btOK.Name = "btOK";
			this.btOK.Size = new System.Drawing.Size(75, 23);
			this.btOK.TabIndex = 4;
			this.btOK.Text = "OK";
			//
			// btAnnuler
			//
			this.btAnnuler.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btAnnuler.Location = new System.Drawing.Point(165, 110);
			this.btAnnuler.Name = "btAnnuler";
			this.btAnnuler.Size = new System.Drawing.Size(75, 23);
			this.btAnnuler.TabIndex = 5;
			this.btAnnuler.Text = "Annuler";
			//
			// confIP
			//
			this.AcceptButton = this.btOK;
			this.CancelButton = this.btAnnuler;
			this.ClientSize = new System.Drawing.Size(254, 145);
			this.Controls.Add(this.labelIP);
			this.Controls.Add(this.textIP);
			this.Controls.Add(this.labelPort);
			this.Controls.Add(this.combo_port);
			this.Controls.Add(this.radioSerie);
			this.Controls.Add(this.radioEthernet);
			this.Controls.Add(this.btOK);
			this.Controls.Add(this.btAnnuler);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "confIP";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Connexion";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
