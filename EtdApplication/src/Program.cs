/*
 * Starts the program by running MainForm's message loop on an STA thread until that form closes.
 */
using System;
using System.Windows.Forms;

namespace EtdApplication
{
	static class Program
	{
		//==========================================================
		// Point d'entree de l'application
		//----------------------------------------------------------
		[STAThread]
		static void Main()
		{
			Application.Run(new MainForm());
		}
	}
}
