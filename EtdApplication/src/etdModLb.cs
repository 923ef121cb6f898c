/*
 * Holds the modulation type and carrier frequency and turns them into commands. ConfEtd gives LB
 * MOD at n = 0, LB PORT at 1, LB ON at 100, and null for every other n. LitEtdConf and SaveEtdConf
 * copy both values from and to Settings1.
 */
using System.Globalization;
using solnerex;

namespace EtdApplication
{
	//==========================================================
	// Modulation bande large
	//----------------------------------------------------------
	public class etdModLb : etd_element
	{
		public uint Modulation = 0; // 0 ASK, 1 FSK, 2 PSK
		public float Porteuse = 10000; // Hz

		public etdModLb() : base("etd_mod_lb")
		{
		}
		//==========================================================
		// Commandes : parametres de 0, demarrage de 100
		//----------------------------------------------------------
		public override string ConfEtd(int n)
		{
			switch (n)
			{
				case 0: return "LB MOD " + Modulation;
				// Written with the invariant culture, so a 10000.5 Hz carrier is sent as LB PORT
				// 10000.5.
				case 1: return "LB PORT " + Porteuse.ToString(CultureInfo.InvariantCulture);
				case 100: return "LB ON";
			}
			// la serie se termine par null
			return null;
		}
		//==========================================================
		// Lecture des parametres sauvegardes
		//----------------------------------------------------------
		public override void LitEtdConf(object element)
		{
			Settings1 conf = (Settings1)element;
			Modulation = conf.LB_Mod;
			Porteuse = conf.LB_Port;
		}
		//==========================================================
		// Sauvegarde des parametres
		//----------------------------------------------------------
		public override void SaveEtdConf(object element)
		{
			Settings1 conf = (Settings1)element;
			conf.LB_Mod = Modulation;
			conf.LB_Port = Porteuse;
		}
	}
}
