/*
 * Computes and plots the amplitude spectrum of real samples. UpdateCourbe weights each sample with
 * the window chosen in comboWindow and runs an in-place radix-2 FFT. It keeps the first half of
 * the bins and scales them to peak amplitude, optionally in dB per comboEchelle. Bin frequencies
 * use Te from the element that InitParam stores, so InitParam must run first. The Acquisition
 * button sets etat_courbe and raises OnAcquisition, and UpdateCourbe clears it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ZedGraph;
using solnerex;

namespace EtdApplication
{
	//==========================================================
	// Vue du spectre (FFT)
	//----------------------------------------------------------
	public class FftView : UserControl
	{
		public event EventHandler OnAcquisition;
		public bool etat_courbe = false;
		private etdEnregistrement etd = null;

		private System.Windows.Forms.Label labelEchelle;
		public System.Windows.Forms.ComboBox comboEchelle;
		private System.Windows.Forms.Label labelWindow;
		public System.Windows.Forms.ComboBox comboWindow;
		private System.Windows.Forms.Button btAcquisition;
		private ZedGraph.ZedGraphControl zedGraph;

		public FftView()
		{
			InitializeComponent();
			comboEchelle.Items.AddRange(new object[] { "Linéaire", "dB" });
			comboWindow.Items.AddRange(new object[] { "Rectangle", "Hanning", "Hamming", "Blackman" });
			zedGraph.GraphPane.Title.Text = "FFT";
			zedGraph.GraphPane.XAxis.Title.Text = "f (Hz)";
			zedGraph.GraphPane.YAxis.Title.Text = "";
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
		// Fenetre de ponderation choisie, point i sur n
		//----------------------------------------------------------
		private double Fenetre(int i, int n)
		{
			// The angle runs from 0 at i = 0 to 2π at i = n-1, which gives a symmetric window;
			// e.g. Hann is 0 at both ends and near 1 at the centre.
			double a = 2 * Math.PI * i / (n - 1);
			// Cases follow the item order added in the constructor; index 0, or -1 with nothing
			// selected, falls through to 1, the rectangular window.
			switch (comboWindow.SelectedIndex)
			{
				case 1: return 0.5 - 0.5 * Math.Cos(a);
				case 2: return 0.54 - 0.46 * Math.Cos(a);
				case 3: return 0.42 - 0.5 * Math.Cos(a) + 0.08 * Math.Cos(2 * a);
			}
			return 1;
		}
		//==========================================================
		// FFT radix 2 en place, n puissance de 2
		//----------------------------------------------------------
		private static void Fft(double[] re, double[] im)
		{
			int n = re.Length;
			// Bit-reversal permutation: j is the bit-reversed counterpart of i, advanced by
			// clearing set bits from the top and then setting the first clear one. For n = 8, i =
			// 1, 2, 3 give j = 4, 2, 6. Swapping only when i < j exchanges each pair once. n must
			// be a power of two for this pairing to hold.
			for (int i = 1, j = 0; i < n; i++)
			{
				int bit = n >> 1;
				for (; (j & bit) != 0; bit >>= 1) j ^= bit;
				j |= bit;
				if (i < j)
				{
					double t = re[i]; re[i] = re[j]; re[j] = t;
					t = im[i]; im[i] = im[j]; im[j] = t;
				}
			}
			// Butterfly stages of size 2, 4, … n use the twiddle angle -2π/len, which makes this a
			// forward transform with no 1/n scaling.
			for (int len = 2; len <= n; len <<= 1)
			{
				double ang = -2 * Math.PI / len;
				for (int i = 0; i < n; i += len)
					for (int k = 0; k < len / 2; k++)
					{
						double wr = Math.Cos(ang * k), wi = Math.Sin(ang * k);
						int p = i + k, q = p + len / 2;
						double tr = re[q] * wr - im[q] * wi, ti = re[q] * wi + im[q] * wr;
						re[q] = re[p] - tr; im[q] = im[p] - ti;
						re[p] += tr; im[p] += ti;
					}
			}
		}
		//==========================================================
		// Spectre des 1024 echantillons : raies 0 a 511
		//----------------------------------------------------------
		public void UpdateCourbe(float[] ech)
		{
			int n = ech.Length;
			double[] re = new double[n];
			double[] im = new double[n];
			double somme = 0;
			// The imaginary parts stay zero for real input. somme sums the window weights so the
			// window's gain can be divided out later, e.g. 1024 for the rectangle over 1024
			// samples.
			for (int i = 0; i < n; i++)
			{
				double w = Fenetre(i, n);
				re[i] = ech[i] * w;
				somme += w;
			}
			Fft(re, im);
			// Only bins 0 to n/2-1 are kept, since for real input the upper half mirrors them.
			double[] x = new double[n / 2];
			double[] y = new double[n / 2];
			for (int k = 0; k < n / 2; k++)
			{
				// Bin spacing is 1/(n·Te): with n = 1024 and Te = 0.0001 s that is about 9.77 Hz,
				// so bin 511 sits near 4990 Hz.
				x[k] = k / (n * etd.Te);
				// amplitude crete, en V ou en dB
				y[k] = 2 * Math.Sqrt(re[k] * re[k] + im[k] * im[k]) / somme;
				// Index 1 of comboEchelle gives 20·log10 of the amplitude, so 1 V reads 0 dB and
				// 0.1 V reads -20 dB.
				if (comboEchelle.SelectedIndex == 1) y[k] = 20 * Math.Log10(y[k]);
			}
			GraphPane pane = zedGraph.GraphPane;
			pane.CurveList.Clear();
			pane.AddCurve("", x, y, Color.Blue, SymbolType.None);
			zedGraph.AxisChange();
			zedGraph.Invalidate();
			etat_courbe = false;
		}
		//==========================================================
		// Creation des composants de la vue
		//----------------------------------------------------------
		private void InitializeComponent()
		{
			this.labelEchelle = new System.Windows.Forms.Label();
			this.comboEchelle = new System.Windows.Forms.ComboBox();
			this.labelWindow = new System.Windows.Forms.Label();
			this.comboWindow = new System.Windows.Forms.ComboBox();
			this.btAcquisition = new System.Windows.Forms.Button();
			this.zedGraph = new ZedGraph.ZedGraphControl();
			this.SuspendLayout();
			//
			// labelEchelle
			//
			this.labelEchelle.Name = "labelEchelle";
			this.labelEchelle.Location = new System.Drawing.Point(10, 13);
			this.labelEchelle.Size = new System.Drawing.Size(90, 20);
			this.labelEchelle.Text = "Echelle";
			//
			// comboEchelle
			//
			this.comboEchelle.Name = "comboEchelle";
			this.comboEchelle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboEchelle.Location = new System.Drawing.Point(10, 33);
			this.comboEchelle.Size = new System.Drawing.Size(130, 21);
			this.comboEchelle.TabIndex = 0;
			//
			// labelWindow
			//
			this.labelWindow.Name = "labelWindow";
			this.labelWindow.Location = new System.Drawing.Point(10, 63);
			this.labelWindow.Size = new System.Drawing.Size(90, 20);
			this.labelWindow.Text = "Fenêtre";
			//
			// comboWindow
			//
			this.comboWindow.Name = "comboWindow";
			this.comboWindow.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboWindow.Location = new System.Drawing.Point(10, 83);
			this.comboWindow.Size = new System.Drawing.Size(130, 21);
			this.comboWindow.TabIndex = 1;
			//
			// btAcquisition
			//
			this.btAcquisition.Name = "btAcquisition";
			this.btAcquisition.Location = new System.Drawing.Point(10, 115);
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
			// FftView
			//
			this.Controls.Add(this.labelEchelle);
			this.Controls.Add(this.comboEchelle);
			this.Controls.Add(this.labelWindow);
			this.Controls.Add(this.comboWindow);
			this.Controls.Add(this.btAcquisition);
			this.Controls.Add(this.zedGraph);
			this.Location = new System.Drawing.Point(0, 49);
			this.Name = "FftView";
			this.Size = new System.Drawing.Size(686, 385);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
