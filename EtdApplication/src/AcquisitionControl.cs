/*
 * Shows a time-domain curve and lets the user edit the sample period Te of an etdEnregistrement.
 * InitParam binds the element and loads Te into the spinner. Appliquer writes Te back and raises
 * OnAppliqueParam. Acquisition sets etat_courbe and raises OnAcquisition. UpdateCourbe, called
 * from outside with the sample arrays, redraws the plot and clears etat_courbe.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ZedGraph;
using solnerex;

namespace EtdApplication
{
	//==========================================================
	// Vue de la courbe temporelle
	//----------------------------------------------------------
	public class AcquisitionControl : UserControl
	{
		public event EventHandler OnAppliqueParam;
		public event EventHandler OnAcquisition;
		/// <summary>
		/// True from an Acquisition click until the next UpdateCourbe, so it marks a curve that was
		/// requested but not yet drawn.
		/// </summary>
		public bool etat_courbe = false;
		private etdEnregistrement etd = null;

		private System.Windows.Forms.Label labelTe;
		private System.Windows.Forms.NumericUpDown numTe;
		private System.Windows.Forms.Button btAppliquer;
		private System.Windows.Forms.Button btAcquisition;
		private ZedGraph.ZedGraphControl zedGraph;

		public AcquisitionControl()
		{
			InitializeComponent();
			zedGraph.GraphPane.Title.Text = "Courbe temporelle";
			zedGraph.GraphPane.XAxis.Title.Text = "t (s)";
			zedGraph.GraphPane.YAxis.Title.Text = "V";
		}
		//==========================================================
		// Affiche les parametres de l'element
		//----------------------------------------------------------
		public void InitParam(etd_element element)
		{
			// The cast throws InvalidCastException for any other element type. InitParam must run
			// before Appliquer is clicked, because etd starts null.
			etd = (etdEnregistrement)element;
			// Te must lie within the spinner's 0.000001 to 1 range, or setting Value throws
			// ArgumentOutOfRangeException.
			numTe.Value = (decimal)etd.Te;
		}
		//==========================================================
		// On applique les parametres
		//----------------------------------------------------------
		private void OnAppliquer(object sender, EventArgs e)
		{
			// The element is updated before the event fires, so subscribers read the new Te.
			etd.Te = (float)numTe.Value;
			if (OnAppliqueParam != null) OnAppliqueParam(this, e);
		}
		//==========================================================
		// On demande une acquisition
		//----------------------------------------------------------
		private void OnAcquisitionClick(object sender, EventArgs e)
		{
			etat_courbe = true;
			if (OnAcquisition != null) OnAcquisition(this, e);
		}
		//==========================================================
		// Trace de la courbe temporelle
		//----------------------------------------------------------
		public void UpdateCourbe(double[] x, double[] y)
		{
			GraphPane pane = zedGraph.GraphPane;
			// Clearing first replaces the previous curve instead of overlaying it; x and y are
			// paired by index.
			pane.CurveList.Clear();
			pane.AddCurve("", x, y, Color.Blue, SymbolType.None);
			// AxisChange rescales the axes to the new data, and Invalidate repaints the control.
			zedGraph.AxisChange();
			zedGraph.Invalidate();
			etat_courbe = false;
		}
		//==========================================================
		// Creation des composants de la vue
		//----------------------------------------------------------
		private void InitializeComponent()
		{
			this.labelTe = new System.Windows.Forms.Label();
			this.numTe = new System.Windows.Forms.NumericUpDown();
			this.btAppliquer = new System.Windows.Forms.Button();
			this.btAcquisition = new System.Windows.Forms.Button();
			this.zedGraph = new ZedGraph.ZedGraphControl();
			this.SuspendLayout();
			//
			// labelTe
			//
			this.labelTe.Name = "labelTe";
			this.labelTe.Location = new System.Drawing.Point(10, 13);
			this.labelTe.Size = new System.Drawing.Size(40, 20);
			this.labelTe.Text = "Te (s)";
			//
			// numTe
			//
			this.numTe.Name = "numTe";
			this.numTe.DecimalPlaces = 6;
			this.numTe.Increment = 0.00001M;
			this.numTe.Location = new System.Drawing.Point(50, 10);
			this.numTe.Maximum = 1M;
			this.numTe.Minimum = 0.000001M;
			this.numTe.Size = new System.Drawing.Size(90, 20);
			this.numTe.TabIndex = 0;
			//
			// btAppliquer
			//
			this.btAppliquer.Name = "btAppliquer";
			this.btAppliquer.Location = new System.Drawing.Point(10, 40);
			this.btAppliquer.Size = new System.Drawing.Size(90, 23);
			this.btAppliquer.Text = "Appliquer";
			this.btAppliquer.Click += new System.EventHandler(this.OnAppliquer);
			this.btAppliquer.TabIndex = 1;
			//
			// btAcquisition
			//
			this.btAcquisition.Name = "btAcquisition";
			this.btAcquisition.Location = new System.Drawing.Point(10, 70);
			this.btAcquisition.Size = new System.Drawing.Size(90, 23);
			this.btAcquisition.Text = "Acquisition";
			this.btAcquisition.Click += new System.EventHandler(this.OnAcquisitionClick);
			this.btAcquisition.TabIndex = 2;
			//
			// zedGraph
			//
			this.zedGraph.Name = "zedGraph";
			this.zedGraph.Location = new System.Drawing.Point(150, 0);
			this.zedGraph.Size = new System.Drawing.Size(536, 385);
			this.zedGraph.TabIndex = 3;
			//
			// AcquisitionControl
			//
			this.Controls.Add(this.labelTe);
			this.Controls.Add(this.numTe);
			this.Controls.Add(this.btAppliquer);
			this.Controls.Add(this.btAcquisition);
			this.Controls.Add(this.zedGraph);
			this.Location = new System.Drawing.Point(0, 49);
			this.Name = "AcquisitionControl";
			this.Size = new System.Drawing.Size(686, 385);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
