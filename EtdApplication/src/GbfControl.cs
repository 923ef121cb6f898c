/*
 * Edits the waveform, frequency and amplitude of an etdGbf. InitParam copies the element's values
 * into the controls. Appliquer writes them back and then raises OnAppliqueParam, so InitParam must
 * run before Appliquer.
 */
using System;
using System.Windows.Forms;
using solnerex;

namespace EtdApplication
{
	//==========================================================
	// Vue du generateur basse frequence
	//----------------------------------------------------------
	public class GbfControl : UserControl
	{
		public event EventHandler OnAppliqueParam;
		private etdGbf etd = null;

		private System.Windows.Forms.Label labelForme;
		private System.Windows.Forms.ComboBox comboForme;
		private System.Windows.Forms.Label labelFreq;
		private System.Windows.Forms.NumericUpDown numFreq;
		private System.Windows.Forms.Label labelAmpl;
		private System.Windows.Forms.NumericUpDown numAmpl;
		private System.Windows.Forms.Button btAppliquer;

		public GbfControl()
		{
			InitializeComponent();
		}
		//==========================================================
		// Affiche les parametres de l'element
		//----------------------------------------------------------
		public void InitParam(etd_element element)
		{
			etd = (etdGbf)element;
			// Forme maps to the combo index: 0 Sinus, 1 Carré, 2 Triangle. A value outside 0 to 2
			// makes SelectedIndex throw ArgumentOutOfRangeException.
			comboForme.SelectedIndex = (int)etd.Forme;
			// Frequence must lie in 1 to 1000000 and Amplitude in 0 to 10, the spinner bounds, or
			// setting Value throws.
			numFreq.Value = (decimal)etd.Frequence;
			numAmpl.Value = (decimal)etd.Amplitude;
		}
		//==========================================================
		// On applique les parametres
		//----------------------------------------------------------
		private void OnAppliquer(object sender, EventArgs e)
		{
			etd.Forme = (uint)comboForme.SelectedIndex;
			etd.Frequence = (float)numFreq.Value;
			etd.Amplitude = (float)numAmpl.Value;
			// Fired after all three fields are written, so handlers see the full new set.
			if (OnAppliqueParam != null) OnAppliqueParam(this, e);
		}
		//==========================================================
		// Creation des composants de la vue
		//----------------------------------------------------------
		private void InitializeComponent()
		{
			this.labelForme = new System.Windows.Forms.Label();
			this.comboForme = new System.Windows.Forms.ComboBox();
			this.labelFreq = new System.Windows.Forms.Label();
			this.numFreq = new System.Windows.Forms.NumericUpDown();
			this.labelAmpl = new System.Windows.Forms.Label();
			this.numAmpl = new System.Windows.Forms.NumericUpDown();
			this.btAppliquer = new System.Windows.Forms.Button();
			this.SuspendLayout();
			//
			// labelForme
			//
			this.labelForme.Name = "labelForme";
			this.labelForme.Location = new System.Drawing.Point(10, 13);
			this.labelForme.Size = new System.Drawing.Size(90, 20);
			this.labelForme.Text = "Forme";
			//
			// comboForme
			//
			this.comboForme.Name = "comboForme";
			this.comboForme.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboForme.Location = new System.Drawing.Point(100, 10);
			this.comboForme.Size = new System.Drawing.Size(120, 21);
			this.comboForme.Items.AddRange(new object[] {
				"Sinus",
				"Carré",
				"Triangle"});
			this.comboForme.TabIndex = 0;
			//
			// labelFreq
			//
			this.labelFreq.Name = "labelFreq";
			this.labelFreq.Location = new System.Drawing.Point(10, 43);
			this.labelFreq.Size = new System.Drawing.Size(90, 20);
			this.labelFreq.Text = "Fréquence (Hz)";
			//
			// numFreq
			//
			this.numFreq.Name = "numFreq";
			this.numFreq.DecimalPlaces = 1;
			this.numFreq.Location = new System.Drawing.Point(100, 40);
			this.numFreq.Maximum = 1000000M;
			this.numFreq.Minimum = 1M;
			this.numFreq.Size = new System.Drawing.Size(120, 20);
			this.numFreq.TabIndex = 1;
			//
			// labelAmpl
			//
			this.labelAmpl.Name = "labelAmpl";
			this.labelAmpl.Location = new System.Drawing.Point(10, 73);
			this.labelAmpl.Size = new System.Drawing.Size(90, 20);
			this.labelAmpl.Text = "Amplitude (V)";
			//
			// numAmpl
			//
			this.numAmpl.Name = "numAmpl";
			this.numAmpl.DecimalPlaces = 2;
			this.numAmpl.Increment = 0.1M;
			this.numAmpl.Location = new System.Drawing.Point(100, 70);
			this.numAmpl.Maximum = 10M;
			this.numAmpl.Minimum = 0M;
			this.numAmpl.Size = new System.Drawing.Size(120, 20);
			this.numAmpl.TabIndex = 2;
			//
			// btAppliquer
			//
			this.btAppliquer.Name = "btAppliquer";
			this.btAppliquer.Location = new System.Drawing.Point(100, 105);
			this.btAppliquer.Size = new System.Drawing.Size(90, 23);
			this.btAppliquer.Text = "Appliquer";
			this.btAppliquer.Click += new System.EventHandler(this.OnAppliquer);
			this.btAppliquer.TabIndex = 3;
			//
			// GbfControl
			//
			this.Controls.Add(this.labelForme);
			this.Controls.Add(this.comboForme);
			this.Controls.Add(this.labelFreq);
			this.Controls.Add(this.numFreq);
			this.Controls.Add(this.labelAmpl);
			this.Controls.Add(this.numAmpl);
			this.Controls.Add(this.btAppliquer);
			this.Location = new System.Drawing.Point(0, 49);
			this.Name = "GbfControl";
			this.Size = new System.Drawing.Size(686, 385);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
