using System.Globalization;
using solnerex;

namespace EtdApplication
{
	//==========================================================
	// Enregistrement d'une acquisition de 1024 echantillons
	//----------------------------------------------------------
	public class etdEnregistrement : etd_element
	{
		public const int NB_ECH = 1024;
		public float Te = 0.0001f; // periode d'echantillonnage en s

		private float[] points = new float[NB_ECH];
		// 0 acquisition en cours sur la carte, 1 cycle en cours,
		// 2 demande de donnees en attente, 4 enregistrement complet
		private bool[] etat = new bool[5];
		private int index = 0;

		public etdEnregistrement() : base("etd_enregistrement")
		{
		}
		//==========================================================
		// Commandes : Te en 0, lancement d'une acquisition en 200
		//----------------------------------------------------------
		public override string ConfEtd(int n)
		{
			if (n == 0) return "ACQ TE " + Te.ToString(CultureInfo.InvariantCulture);
			if (n == 200)
			{
				etat[0] = true;
				etat[1] = false;
				etat[2] = false;
				etat[4] = false;
				index = 0;
				return "ACQ START";
			}
			return null;
		}
		//==========================================================
		// Demandes : 0 etat de l'acquisition, 1 bloc de donnees suivant
		//----------------------------------------------------------
		public override string DemandConf(int r)
		{
			if (r == 0)
			{
				etat[1] = true;
				return "ACQ ETAT";
			}
			if (r == 1 && index < NB_ECH)
			{
				etat[2] = true;
				return "ACQ DATA " + index;
			}
			return null;
		}
		//==========================================================
		// Reponses : ACQ ETAT e, ACQ DATA i v_i ...
		//----------------------------------------------------------
		public override bool TraiteRecept(string s)
		{
			string[] m = s.Trim().Split(' ');
			if (m.Length < 3 || m[0] != "ACQ") return false;
			if (m[1] == "ETAT")
			{
				// 1 : la carte a fini, 0 : on redemandera au prochain tick
				if (m[2] == "1") etat[0] = false;
				else etat[1] = false;
				return true;
			}
			if (m[1] == "DATA")
			{
				int i = int.Parse(m[2], CultureInfo.InvariantCulture);
				for (int k = 3; k < m.Length && i < NB_ECH; k++)
					points[i++] = float.Parse(m[k], CultureInfo.InvariantCulture);
				index = i;
				etat[2] = false;
				if (index >= NB_ECH) etat[4] = true;
				return true;
			}
			return false;
		}
		//==========================================================
		// Lecture des etats et des points
		//----------------------------------------------------------
		public override bool LitEtat(int n)
		{
			return n >= 0 && n < etat.Length && etat[n];
		}

		public float LitPoint(int i)
		{
			return points[i];
		}

		// I = echantillon i, Q = echantillon suivant
		public float LitIQPoint(int n, int i)
		{
			return points[i + n];
		}

		public void Libere()
		{
			etat[1] = false;
			etat[4] = false;
		}
		//==========================================================
		// Lecture et sauvegarde des parametres
		//----------------------------------------------------------
		public override void LitEtdConf(object element)
		{
			Te = ((Settings1)element).Te;
		}

		public override void SaveEtdConf(object element)
		{
			((Settings1)element).Te = Te;
		}
	}
}
