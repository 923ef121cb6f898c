/*
 * Shows the sweep bounds and point count of an etdFreq and writes them back when Appliquer is
 * clicked. It then raises OnAppliqueParam. It plots gain against frequency on a log X axis from
 * the points handed to AddPoint.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ZedGraph;
using solnerex;

namespace EtdApplication
{
	//==========================================================
	// Vue de l'etude frequentielle
	//----------------------------------------------------------
	public class etudeFreqControl : UserControl
	{
		public event EventHandler OnAppliqueParam;
		private etdFreq etd = null;
		private PointPairList gain = new PointPairList();

		private System.Windows.Forms.Label labelFMin;
		private System.Windows.Forms.NumericUpDown numFMin;
		private System.Windows.Forms.Label labelFMax;
		private System.Windows.Forms.NumericUpDown numFMax;
		private System.Windows.Forms.Label labelNbPoint;
		private System.Windows.Forms.NumericUpDown numNbPoint;
		private System.Windows.Forms.Button btAppliquer;
		private ZedGraph.ZedGraphControl zedGraph;

		public etudeFreqControl()
		{
			InitializeComponent();
			zedGraph.GraphPane.Title.Text = "Etude fréquentielle";
			zedGraph.GraphPane.XAxis.Title.Text = "f (Hz)";
			zedGraph.GraphPane.YAxis.Title.Text = "Gain (dB)";
			zedGraph.GraphPane.XAxis.Type = AxisType.Log;
			// The curve is bound to the gain list itself, so later Add and Clear calls on that
			// list show up without adding the curve again.
			zedGraph.GraphPane.AddCurve("Gain", gain, Color.Blue, SymbolType.Circle);
		}
		//==========================================================
		// Affiche les parametres de l'element
		//----------------------------------------------------------
		public void InitParam(etd_element element)
		{
			// InitParam has to run before Appliquer is clicked, since OnAppliquer writes through
			// etd.
			etd = (etdFreq)element;
			// NumericUpDown throws ArgumentOutOfRangeException for a value outside its range, so
			// FMin and FMax must lie between 0.1 and 10000000.
			numFMin.Value = (decimal)etd.FMin;
			numFMax.Value = (decimal)etd.FMax;
			// An NB_POINT below 2 or above 1000 would throw here, given the Minimum and Maximum
			// set on numNbPoint.
			numNbPoint.Value = etd.NB_POINT;
		}
		//==========================================================
		// On applique les parametres
		//----------------------------------------------------------
		private void OnAppliquer(object sender, EventArgs e)
		{
			// un nouveau balayage part sur une courbe vide
			gain.Clear();
			zedGraph.Invalidate();
			etd.FMin = (float)numFMin.Value;
			etd.FMax = (float)numFMax.Value;
			etd.NB_POINT = (int)numNbPoint.Value;
			// Raised only after the fields are updated, so handlers read the new sweep settings.
			if (OnAppliqueParam != null) OnAppliqueParam(this, e);
		}
		//==========================================================
		// Ajoute un point du gain en fonction de la frequence
		//----------------------------------------------------------
		public void AddPoint(float freq, float g)
		{
			gain.Add(freq, g);
			// AxisChange recomputes the axis ranges so that the new point falls inside the plot,
			// and Invalidate then redraws it.
			zedGraph.AxisChange();
			zedGraph.Invalidate();
		}
		//==========================================================
		// Creation des composants de la vue
		//----------------------------------------------------------
		private void InitializeComponent()
		{
			this.labelFMin = new System.Windows.Forms.Label();
			this.numFMin = new System.Windows.Forms.NumericUpDown();
			this.labelFMax = new System.Windows.Forms.Label();
			this.numFMax = new System.Windows.Forms.NumericUpDown();
			this.labelNbPoint = new System.Windows.Forms.Label();
			this.numNbPoint = new System.Windows.Forms.NumericUpDown();
			this.btAppliquer = new System.Windows.Forms.Button();
			this.zedGraph = new ZedGraph.ZedGraphControl();
			this.SuspendLayout();
			//
			// labelFMin
			//
			this.labelFMin.Name = "labelFMin";
			this.labelFMin.Location = new System.Drawing.Point(10, 13);
			this.labelFMin.Size = new System.Drawing.Size(90, 20);
			this.labelFMin.Text = "FMin (Hz)";
			//
			// numFMin
			//
			this.numFMin.Name = "numFMin";
			this.numFMin.DecimalPlaces = 1;
			this.numFMin.Location = new System.Drawing.Point(10, 33);
			this.numFMin.Maximum = 10000000M;
			this.numFMin.Minimum = 0.1M;
			this.numFMin.Size = new System.Drawing.Size(130, 20);
			this.numFMin.TabIndex = 0;
			//
			// labelFMax
			//
			this.labelFMax.Name = "labelFMax";
			this.labelFMax.Location = new System.Drawing.Point(10, 63);
			this.labelFMax.Size = new System.Drawing.Size(90, 20);
			this.labelFMax.Text = "FMax (Hz)";
			//
			// numFMax
			//
			this.numFMax.Name = "numFMax";
			this.numFMax.DecimalPlaces = 1;
			this.numFMax.Location = new System.Drawing.Point(10, 83);
			this.numFMax.Maximum = 10000000M;
			this.numFMax.Minimum = 0.1M;
			this.numFMax.Size = new System.Drawing.Size(130, 20);
			this.numFMax.TabIndex = 1;
			//
			// labelNbPoint
			//
			this.labelNbPoint.Name = "labelNbPoint";
			this.labelNbPoint.Location = new System.Drawing.Point(10, 113);
			this.labelNbPoint.Size = new System.Drawing.Size(130, 20);
			this.labelNbPoint.Text = "Nombre de points";
			//
			// numNbPoint
			//
			this.numNbPoint.Name = "numNbPoint";
			this.numNbPoint.Location = new System.Drawing.Point(10, 133);
			this.numNbPoint.Maximum = 1000M;
			this.numNbPoint.Minimum = 2M;
			this.numNbPoint.Size = new System.Drawing.Size(130, 20);
			this.numNbPoint.TabIndex = 2;
			//
			// btAppliquer
			//
			this.btAppliquer.Name = "btAppliquer";
			this.btAppliquer.Location = new System.Drawing.Point(10, 165);
			this.btAppliquer.Size = new System.Drawing.Size(90, 23);
			this.btAppliquer.Text = "Appliquer";
			this.btAppliquer.Click += new System.EventHandler(this.OnAppliquer);
			this.btAppliquer.TabIndex = 3;
			//
			// zedGraph
			//
			this.zedGraph.Name = "zedGraph";
			this.zedGraph.Location = new System.Drawing.Point(150, 0);
			this.zedGraph.Size = new System.Drawing.Size(536, 385);
			this.zedGraph.TabIndex = 4;
			//
			// etudeFreqControl
			//
			this.Controls.Add(this.labelFMin);
			this.Controls.Add(this.numFMin);
			this.Controls.Add(this.labelFMax);
			this.Controls.Add(this.numFMax);
			this.Controls.Add(this.labelNbPoint);
			this.Controls.Add(this.numNbPoint);
			this.Controls.Add(this.btAppliquer);
			this.Controls.Add(this.zedGraph);
			this.Location = new System.Drawing.Point(0, 49);
			this.Name = "etudeFreqControl";
			this.Size = new System.Drawing.Size(686, 385);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
