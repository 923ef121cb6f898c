/*
 * Shows an etdModLb's modulation and carrier frequency, copies the edited values back when
 * Appliquer is clicked, and raises OnAppliqueParam.
 */
using System;
using System.Windows.Forms;
using solnerex;

namespace EtdApplication
{
	//==========================================================
	// Vue de la modulation bande large
	//----------------------------------------------------------
	public class modLBControl : UserControl
	{
		public event EventHandler OnAppliqueParam;
		private etdModLb etd = null;

		private System.Windows.Forms.Label labelMod;
		private System.Windows.Forms.ComboBox comboMod;
		private System.Windows.Forms.Label labelPorteuse;
		private System.Windows.Forms.NumericUpDown numPorteuse;
		private System.Windows.Forms.Button btAppliquer;

		public modLBControl()
		{
			InitializeComponent();
		}
		//==========================================================
		// Affiche les parametres de l'element
		//----------------------------------------------------------
		public void InitParam(etd_element element)
		{
			etd = (etdModLb)element;
			// The combo has three items, so a Modulation above 2 makes SelectedIndex throw
			// ArgumentOutOfRangeException.
			comboMod.SelectedIndex = (int)etd.Modulation;
			// A carrier below 1 Hz or above 10000000 Hz lies outside numPorteuse's range and
			// throws.
			numPorteuse.Value = (decimal)etd.Porteuse;
		}
		//==========================================================
		// On applique les parametres
		//----------------------------------------------------------
		private void OnAppliquer(object sender, EventArgs e)
		{
			// The item order ASK, FSK, PSK gives the index the same numbering as Modulation.
			etd.Modulation = (uint)comboMod.SelectedIndex;
			// DecimalPlaces is 1, so a tenth of a hertz, as in 10000.5, passes through to the
			// element.
			etd.Porteuse = (float)numPorteuse.Value;
			if (OnAppliqueParam != null) OnAppliqueParam(this, e);
		}
		//==========================================================
		// Creation des composants de la vue
		//----------------------------------------------------------
		private void InitializeComponent()
		{
			this.labelMod = new System.Windows.Forms.Label();
			this.comboMod = new System.Windows.Forms.ComboBox();
			this.labelPorteuse = new System.Windows.Forms.Label();
			this.numPorteuse = new System.Windows.Forms.NumericUpDown();
			this.btAppliquer = new System.Windows.Forms.Button();
			this.SuspendLayout();
			//
			// labelMod
			//
			this.labelMod.Name = "labelMod";
			this.labelMod.Location = new System.Drawing.Point(10, 13);
			this.labelMod.Size = new System.Drawing.Size(90, 20);
			this.labelMod.Text = "Modulation";
			//
			// comboMod
			//
			this.comboMod.Name = "comboMod";
			this.comboMod.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboMod.Location = new System.Drawing.Point(100, 10);
			this.comboMod.Size = new System.Drawing.Size(120, 21);
			this.comboMod.Items.AddRange(new object[] {
				"ASK",
				"FSK",
				"PSK"});
			this.comboMod.TabIndex = 0;
			//
			// labelPorteuse
			//
			this.labelPorteuse.Name = "labelPorteuse";
			this.labelPorteuse.Location = new System.Drawing.Point(10, 43);
			this.labelPorteuse.Size = new System.Drawing.Size(90, 20);
			this.labelPorteuse.Text = "Porteuse (Hz)";
			//
			// numPorteuse
			//
			this.numPorteuse.Name = "numPorteuse";
			this.numPorteuse.DecimalPlaces = 1;
			this.numPorteuse.Location = new System.Drawing.Point(100, 40);
			this.numPorteuse.Maximum = 10000000M;
			this.numPorteuse.Minimum = 1M;
			this.numPorteuse.Size = new System.Drawing.Size(120, 20);
			this.numPorteuse.TabIndex = 1;
			//
			// btAppliquer
			//
			this.btAppliquer.Name = "btAppliquer";
			this.btAppliquer.Location = new System.Drawing.Point(100, 75);
			this.btAppliquer.Size = new System.Drawing.Size(90, 23);
			this.btAppliquer.Text = "Appliquer";
			this.btAppliquer.Click += new System.EventHandler(this.OnAppliquer);
			this.btAppliquer.TabIndex = 2;
			//
			// modLBControl
			//
			this.Controls.Add(this.labelMod);
			this.Controls.Add(this.comboMod);
			this.Controls.Add(this.labelPorteuse);
			this.Controls.Add(this.numPorteuse);
			this.Controls.Add(this.btAppliquer);
			this.Location = new System.Drawing.Point(0, 49);
			this.Name = "modLBControl";
			this.Size = new System.Drawing.Size(686, 385);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
