using solnerex;

namespace EtdApplication
{
	//==========================================================
	// Modulation bande de base
	//----------------------------------------------------------
	public class etdModBB : etd_element
	{
		public uint Code = 0; // 0 NRZ, 1 RZ, 2 Manchester, 3 AMI
		public uint Debit = 1000; // bits/s

		public etdModBB() : base("etd_mod_bb")
		{
		}
		//==========================================================
		// Commandes : parametres de 0, demarrage de 100
		//----------------------------------------------------------
		public override string ConfEtd(int n)
		{
			switch (n)
			{
				case 0: return "BB CODE " + Code;
				case 1: return "BB DEBIT " + Debit;
				case 100: return "BB ON";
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
			Code = conf.BB_Code;
			Debit = conf.BB_Debit;
		}
		//==========================================================
		// Sauvegarde des parametres
		//----------------------------------------------------------
		public override void SaveEtdConf(object element)
		{
			Settings1 conf = (Settings1)element;
			conf.BB_Code = Code;
			conf.BB_Debit = Debit;
		}
	}
}
