/*
 * Runs a logarithmic frequency sweep one point at a time, with index holding the current point and
 * pas its step. InitFreq sizes the result table and resets both. ConfEtd gives the start and
 * frequency commands and sets pas to 2 at n = 11. DemandConf(0) sends FRQ MES and sets 3,
 * TraiteRecept stores the reply and sets 4, and IncPas moves on to the next point. LitInt and
 * LitEtat expose index, pas and whether the sweep is running, and Settings1 keeps FMin, FMax and
 * NB_POINT.
 */
using System;
using System.Globalization;
using solnerex;

namespace EtdApplication
{
	//==========================================================
	// Etude frequentielle : balayage logarithmique de FMin a FMax
	//----------------------------------------------------------
	public class etdFreq : etd_element
	{
		public float FMin = 10;
		public float FMax = 100000;
		public int NB_POINT = 50;

		// 0 ve, 1 vs, 2 gain en dB
		private float[,] points = new float[3, 0];
		private bool encours = false;
		private int index = 0;
		// 0 configuration, 2 envoi demande, 3 attente, 4 exploitation resultat
		private int pas = 0;

		public etdFreq() : base("etd_freq")
		{
		}
		//==========================================================
		// Commandes : demarrage en 100, frequence du point en 10
		//----------------------------------------------------------
		public override string ConfEtd(int n)
		{
			if (n == 100) return "FRQ ON";
			// Sends the frequency of the current point, written with a '.' decimal point whatever
			// the locale.
			if (n == 10) return "FRQ F " + LitFrequence(index).ToString(CultureInfo.InvariantCulture);
			// fin de la configuration : on passe a la demande
			if (n == 11) pas = 2;
			return null;
		}

		public override string DemandConf(int r)
		{
			if (r != 0) return null;
			pas = 3;
			return "FRQ MES";
		}
		//==========================================================
		// Reponse : FRQ MES ve vs
		//----------------------------------------------------------
		public override bool TraiteRecept(string s)
		{
			string[] m = s.Trim().Split(' ');
			// Only a reply of exactly four words, FRQ MES ve vs, is taken; anything else is left
			// to other handlers.
			if (m.Length != 4 || m[0] != "FRQ" || m[1] != "MES") return false;
			float ve = float.Parse(m[2], CultureInfo.InvariantCulture);
			float vs = float.Parse(m[3], CultureInfo.InvariantCulture);
			points[0, index] = ve;
			points[1, index] = vs;
			// The gain is the output/input ratio in dB: ve = 1, vs = 0.5 gives 20·log10(0.5) ≈
			// -6.02 dB.
			points[2, index] = (float)(20 * Math.Log10(vs / ve));
			pas = 4;
			return true;
		}
		//==========================================================
		// Deroulement du balayage
		//----------------------------------------------------------
		public void InitFreq()
		{
			// Reallocating here applies the latest NB_POINT and drops the previous sweep's
			// results.
			points = new float[3, NB_POINT];
			index = 0;
			pas = 0;
			encours = true;
		}

		public void IncPas()
		{
			index++;
			pas = 0;
			// With NB_POINT = 50, the sweep stops once index reaches 50, after points 0 to 49.
			if (index >= NB_POINT) encours = false;
		}

		public override bool LitEtat(int n)
		{
			return n == 0 && encours;
		}

		public override int LitInt(int n)
		{
			if (n == 0) return index;
			if (n == 1) return pas;
			return 0;
		}

		public float LitFrequence(int i)
		{
			// Guards the division by NB_POINT - 1, which would be zero for a single point.
			if (NB_POINT < 2) return FMin;
			// The points are evenly spaced on a log scale. FMin 10, FMax 100000 and 50 points give
			// 10 Hz at i = 0 and 100000 Hz at i = 49, each step multiplying by 10^(4/49) ≈ 1.207.
			return (float)(FMin * Math.Pow(FMax / FMin, (double)i / (NB_POINT - 1)));
		}

		public float LitPoint(int n, int i)
		{
			return points[n, i];
		}
		//==========================================================
		// Lecture et sauvegarde des parametres
		//----------------------------------------------------------
		public override void LitEtdConf(object element)
		{
			Settings1 conf = (Settings1)element;
			FMin = conf.FMin;
			FMax = conf.FMax;
			NB_POINT = conf.NB_POINT;
		}

		public override void SaveEtdConf(object element)
		{
			Settings1 conf = (Settings1)element;
			conf.FMin = FMin;
			conf.FMax = FMax;
			conf.NB_POINT = NB_POINT;
		}
	}
}
