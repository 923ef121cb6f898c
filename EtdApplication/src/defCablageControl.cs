/*
 * Edits the fault bitmask of an etdDefCab through a checked list. InitParam checks item k when bit
 * k of Defaut is set. Appliquer rebuilds Defaut from the checked items and raises OnAppliqueParam,
 * so InitParam must run first.
 */
using System;
using System.Windows.Forms;
using solnerex;

namespace EtdApplication
{
	//==========================================================
	// Vue des defauts de cablage
	//----------------------------------------------------------
	public class defCablageControl : UserControl
	{
		public event EventHandler OnAppliqueParam;
		private etdDefCab etd = null;

		private System.Windows.Forms.Label labelDefaut;
		private System.Windows.Forms.CheckedListBox listDefaut;
		private System.Windows.Forms.Button btAppliquer;

		public defCablageControl()
		{
			InitializeComponent();
		}
		//==========================================================
		// Affiche les parametres de l'element
		//----------------------------------------------------------
		public void InitParam(etd_element element)
		{
			etd = (etdDefCab)element;
			// Only bits 0 to 3 are shown, one per list item; e.g. Defaut = 6 checks Défaut 2 and
			// Défaut 3.
			for (int k = 0; k < listDefaut.Items.Count; k++)
				listDefaut.SetItemChecked(k, (etd.Defaut & (1u << k)) != 0);
		}
		//==========================================================
		// On applique les parametres
		//----------------------------------------------------------
		private void OnAppliquer(object sender, EventArgs e)
		{
			// bit k a 1 pour chaque defaut coche
			etd.Defaut = 0;
			// Defaut is rebuilt from zero, so bits above 3 are cleared. Checking items 0 and 2
			// gives 1 + 4 = 5.
			foreach (int k in listDefaut.CheckedIndices) etd.Defaut |= 1u << k;
			if (OnAppliqueParam != null) OnAppliqueParam(this, e);
		}
		//==========================================================
		// Creation des composants de la vue
		//----------------------------------------------------------
		private void InitializeComponent()
		{
			this.labelDefaut = new System.Windows.Forms.Label();
			this.listDefaut = new System.Windows.Forms.CheckedListBox();
			this.btAppliquer = new System.Windows.Forms.Button();
			this.SuspendLayout();
			//
			// labelDefaut
			//
			this.labelDefaut.Name = "labelDefaut";
			this.labelDefaut.Location = new System.Drawing.Point(10, 13);
			this.labelDefaut.Size = new System.Drawing.Size(90, 20);
			this.labelDefaut.Text = "Défauts";
			//
			// listDefaut
			//
			this.listDefaut.Name = "listDefaut";
			this.listDefaut.CheckOnClick = true;
			this.listDefaut.Items.AddRange(new object[] {
				"Défaut 1",
				"Défaut 2",
				"Défaut 3",
				"Défaut 4"});
			this.listDefaut.Location = new System.Drawing.Point(100, 10);
			this.listDefaut.Size = new System.Drawing.Size(160, 70);
			this.listDefaut.TabIndex = 0;
			//
			// btAppliquer
			//
			this.btAppliquer.Name = "btAppliquer";
			this.btAppliquer.Location = new System.Drawing.Point(100, 90);
			this.btAppliquer.Size = new System.Drawing.Size(90, 23);
			this.btAppliquer.Text = "Appliquer";
			this.btAppliquer.Click += new System.EventHandler(this.OnAppliquer);
			this.btAppliquer.TabIndex = 1;
			//
			// defCablageControl
			//
			this.Controls.Add(this.labelDefaut);
			this.Controls.Add(this.listDefaut);
			this.Controls.Add(this.btAppliquer);
			this.Location = new System.Drawing.Point(0, 49);
			this.Name = "defCablageControl";
			this.Size = new System.Drawing.Size(686, 385);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
