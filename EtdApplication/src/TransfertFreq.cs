/*
 * A small fixed-border window with a progress bar and a read-only text line. Both are public so
 * the code that shows it can set the progress and status text.
 */
using System;
using System.Windows.Forms;

namespace EtdApplication
{
	public class TransfertFreq : Form
	{
		public System.Windows.Forms.ProgressBar progressBar1;
		public System.Windows.Forms.TextBox textCommentaire;

		//==========================================================
		// Fenetre d'avancement de l'etude frequentielle
		//----------------------------------------------------------
		public TransfertFreq()
		{
			InitializeComponent();
		}
		//==========================================================
		// Creation des composants de la fenetre
		//----------------------------------------------------------
		private void InitializeComponent()
		{
			this.progressBar1 = new System.Windows.Forms.ProgressBar();
			this.textCommentaire = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			//
			// progressBar1
			//
			this.progressBar1.Location = new System.Drawing.Point(12, 12);
			this.progressBar1.Name = "progressBar1";
			this.progressBar1.Size = new System.Drawing.Size(260, 23);
			//
			// textCommentaire
			//
			this.textCommentaire.Location = new System.Drawing.Point(12, 45);
			this.textCommentaire.Name = "textCommentaire";
			this.textCommentaire.ReadOnly = true;
			this.textCommentaire.Size = new System.Drawing.Size(260, 20);
			//
			// TransfertFreq
			//
			this.ClientSize = new System.Drawing.Size(284, 77);
			this.Controls.Add(this.progressBar1);
			this.Controls.Add(this.textCommentaire);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "TransfertFreq";
			this.Text = "Etude fréquentielle";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
