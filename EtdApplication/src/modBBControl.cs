/*
 * Shows an etdModBB's line code and bit rate, copies the edited values back when Appliquer is
 * clicked, and raises OnAppliqueParam so others can act on them.
 */
using System;
using System.Windows.Forms;
using solnerex;

namespace EtdApplication
{
	//==========================================================
	// Vue de la modulation bande de base
	//----------------------------------------------------------
	public class modBBControl : UserControl
	{
		public event EventHandler OnAppliqueParam;
		private etdModBB etd = null;

		private System.Windows.Forms.Label labelCode;
		private System.Windows.Forms.ComboBox comboCode;
		private System.Windows.Forms.Label labelDebit;
		private System.Windows.Forms.NumericUpDown numDebit;
		private System.Windows.Forms.Button btAppliquer;

		public modBBControl()
		{
			InitializeComponent();
		}
		//==========================================================
		// Affiche les parametres de l'element
		//----------------------------------------------------------
		public void InitParam(etd_element element)
		{
			etd = (etdModBB)element;
			// The combo has four items, so a Code above 3 makes SelectedIndex throw
			// ArgumentOutOfRangeException.
			comboCode.SelectedIndex = (int)etd.Code;
			// A Debit of 0 is below numDebit's Minimum of 1 and throws.
			numDebit.Value = etd.Debit;
		}
		//==========================================================
		// On applique les parametres
		//----------------------------------------------------------
		private void OnAppliquer(object sender, EventArgs e)
		{
			// The list is DropDownList and its item order is NRZ, RZ, Manchester, AMI, so the
			// index matches Code's numbering 0 to 3.
			etd.Code = (uint)comboCode.SelectedIndex;
			etd.Debit = (uint)numDebit.Value;
			if (OnAppliqueParam != null) OnAppliqueParam(this, e);
		}
		//==========================================================
		// Creation des composants de la vue
		//----------------------------------------------------------
		private void InitializeComponent()
		{
			this.labelCode = new System.Windows.Forms.Label();
			this.comboCode = new System.Windows.Forms.ComboBox();
			this.labelDebit = new System.Windows.Forms.Label();
			this.numDebit = new System.Windows.Forms.NumericUpDown();
			this.btAppliquer = new System.Windows.Forms.Button();
			this.SuspendLayout();
			//
			// labelCode
			//
			this.labelCode.Name = "labelCode";
			this.labelCode.Location = new System.Drawing.Point(10, 13);
			this.labelCode.Size = new System.Drawing.Size(90, 20);
			this.labelCode.Text = "Code";
			//
			// comboCode
			//
			this.comboCode.Name = "comboCode";
			this.comboCode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboCode.Location = new System.Drawing.Point(100, 10);
			this.comboCode.Size = new System.Drawing.Size(120, 21);
			this.comboCode.Items.AddRange(new object[] {
				"NRZ",
				"RZ",
				"Manchester",
				"AMI"});
			this.comboCode.TabIndex = 0;
			//
			// labelDebit
			//
			this.labelDebit.Name = "labelDebit";
			this.labelDebit.Location = new System.Drawing.Point(10, 43);
			this.labelDebit.Size = new System.Drawing.Size(90, 20);
			this.labelDebit.Text = "Débit (bits/s)";
			//
			// numDebit
			//
			this.numDebit.Name = "numDebit";
			this.numDebit.Location = new System.Drawing.Point(100, 40);
			this.numDebit.Maximum = 1000000M;
			this.numDebit.Minimum = 1M;
			this.numDebit.Size = new System.Drawing.Size(120, 20);
			this.numDebit.TabIndex = 1;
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
			// modBBControl
			//
			this.Controls.Add(this.labelCode);
			this.Controls.Add(this.comboCode);
			this.Controls.Add(this.labelDebit);
			this.Controls.Add(this.numDebit);
			this.Controls.Add(this.btAppliquer);
			this.Location = new System.Drawing.Point(0, 49);
			this.Name = "modBBControl";
			this.Size = new System.Drawing.Size(686, 385);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
