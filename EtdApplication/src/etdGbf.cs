/*
 * Holds the generator's waveform, frequency and amplitude and turns them into text commands.
 * ConfEtd gives one command for each n from 0 to 2, GBF ON for n = 100, and null otherwise.
 * Stepping n up from 0 therefore yields three commands before the null at 3. LitEtdConf and
 * SaveEtdConf copy the three values from and to Settings1.
 */
using System.Globalization;
using solnerex;

namespace EtdApplication
{
	//==========================================================
	// Generateur basse frequence
	//----------------------------------------------------------
	public class etdGbf : etd_element
	{
		public uint Forme = 0; // 0 sinus, 1 carré, 2 triangle
		public float Frequence = 1000; // Hz
		public float Amplitude = 1; // V

		public etdGbf() : base("etd_gbf")
		{
		}
		//==========================================================
		// Commandes : parametres de 0, demarrage de 100
		//----------------------------------------------------------
		public override string ConfEtd(int n)
		{
			switch (n)
			{
				case 0: return "GBF FORME " + Forme;
				// The invariant culture keeps the decimal point as '.', so 1500.5 Hz is sent as
				// GBF FREQ 1500.5 even under a French locale.
				case 1: return "GBF FREQ " + Frequence.ToString(CultureInfo.InvariantCulture);
				case 2: return "GBF AMPL " + Amplitude.ToString(CultureInfo.InvariantCulture);
				case 100: return "GBF ON";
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
			Forme = conf.Gbf_Forme;
			Frequence = conf.Gbf_Freq;
			Amplitude = conf.Gbf_Ampl;
		}
		//==========================================================
		// Sauvegarde des parametres
		//----------------------------------------------------------
		public override void SaveEtdConf(object element)
		{
			Settings1 conf = (Settings1)element;
			conf.Gbf_Forme = Forme;
			conf.Gbf_Freq = Frequence;
			conf.Gbf_Ampl = Amplitude;
		}
	}
}
