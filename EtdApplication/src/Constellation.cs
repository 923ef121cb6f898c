using System;
using System.Drawing;
using System.Windows.Forms;
using ZedGraph;
using solnerex;

namespace EtdApplication
{
	//==========================================================
	// Vue de la constellation
	//----------------------------------------------------------
	public class Constellation : UserControl
	{
		public event EventHandler OnAcquisition;
		/// <summary>
		/// Set by the Acquisition click and cleared once UpdateCourbe has drawn, so it marks a
		/// pending request.
		/// </summary>
		public bool etat_courbe = false;
		private etdEnregistrement etd = null;

		private System.Windows.Forms.Button btAcquisition;
		private ZedGraph.ZedGraphControl zedGraph;

		public Constellation()
		{
			InitializeComponent();
			zedGraph.GraphPane.Title.Text = "Constellation";
			zedGraph.GraphPane.XAxis.Title.Text = "I";
			zedGraph.GraphPane.YAxis.Title.Text = "Q";
		}
		//==========================================================
		// Affiche les parametres de l'element
		//----------------------------------------------------------
		public void InitParam(etd_element element)
		{
			etd = (etdEnregistrement)element;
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
		// Trace des points I/Q, sans ligne
		//----------------------------------------------------------
		public void UpdateCourbe(double[] x, double[] y)
		{
			GraphPane pane = zedGraph.GraphPane;
			pane.CurveList.Clear();
			// Hiding the connecting line leaves one 3-point circle per (I, Q) pair, so the plot
			// shows clusters of points rather than a trace.
			LineItem courbe = pane.AddCurve("", x, y, Color.Blue, SymbolType.Circle);
			courbe.Line.IsVisible = false;
			courbe.Symbol.Size = 3;
			// Rescales both axes to the new points before the control repaints.
			zedGraph.AxisChange();
			zedGraph.Invalidate();
			etat_courbe = false;
		}
		//==========================================================
		// Creation des composants de la vue
		//----------------------------------------------------------
		private void InitializeComponent()
		{
			this.btAcquisition = new System.Windows.Forms.Button();
			this.zedGraph = new ZedGraph.ZedGraphControl();
			this.SuspendLayout();
			//
			// btAcquisition
			//
			this.btAcquisition.Name = "btAcquisition";
			this.btAcquisition.Location = new System.Drawing.Point(10, 10);
			this.btAcquisition.Size = new System.Drawing.Size(90, 23);
			this.btAcquisition.Text = "Acquisition";
			this.btAcquisition.Click += new System.EventHandler(this.OnAcquisitionClick);
			this.btAcquisition.TabIndex = 0;
			//
			// zedGraph
			//
			this.zedGraph.Name = "zedGraph";
			this.zedGraph.Location = new System.Drawing.Point(150, 0);
			this.zedGraph.Size = new System.Drawing.Size(536, 385);
			this.zedGraph.TabIndex = 1;
			//
			// Constellation
			//
			this.Controls.Add(this.btAcquisition);
			this.Controls.Add(this.zedGraph);
			this.Location = new System.Drawing.Point(0, 49);
			this.Name = "Constellation";
			this.Size = new System.Drawing.Size(686, 385);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
