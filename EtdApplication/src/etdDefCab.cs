using solnerex;

namespace EtdApplication
{
	//==========================================================
	// Defauts de cablage
	//----------------------------------------------------------
	public class etdDefCab : etd_element
	{
		public uint Defaut = 0; // bit k a 1 = defaut k actif

		public etdDefCab() : base("etd_def_cab")
		{
		}
		//==========================================================
		// Commandes : parametres de 0, pas de demarrage
		//----------------------------------------------------------
		public override string ConfEtd(int n)
		{
			switch (n)
			{
				case 0: return "CAB DEF " + Defaut;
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
			Defaut = conf.Cab_Def;
		}
		//==========================================================
		// Sauvegarde des parametres
		//----------------------------------------------------------
		public override void SaveEtdConf(object element)
		{
			Settings1 conf = (Settings1)element;
			conf.Cab_Def = Defaut;
		}
	}
}
