/*
 * Passes the name etd_constellation to the etd_element constructor and adds no commands, requests
 * or parameters of its own.
 */
using solnerex;

namespace EtdApplication
{
	//==========================================================
	// Constellation : la vue utilise l'element etd_enregistrement
	//----------------------------------------------------------
	public class etdConstellation : etd_element
	{
		public etdConstellation() : base("etd_constellation")
		{
		}
	}
}
