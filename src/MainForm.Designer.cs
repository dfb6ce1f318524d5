namespace AZSimpleGame
{
	partial class MainForm
	{
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.mainFigur = new System.Windows.Forms.PictureBox();
			this.imgKiller = new System.Windows.Forms.PictureBox();
			this.imgBombInaktiv = new System.Windows.Forms.PictureBox();
			this.imgBombAktiv = new System.Windows.Forms.PictureBox();
			((System.ComponentModel.ISupportInitialize)(this.mainFigur)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.imgKiller)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.imgBombInaktiv)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.imgBombAktiv)).BeginInit();
			this.SuspendLayout();
			// 
			// mainFigur
			// 
			this.mainFigur.Image = new System.Drawing.Bitmap(typeof(MainForm), "mainFigur.png");
			this.mainFigur.Location = new System.Drawing.Point(0, 0);
			this.mainFigur.Name = "mainFigur";
			this.mainFigur.Size = new System.Drawing.Size(32, 32);
			this.mainFigur.TabIndex = 0;
			this.mainFigur.TabStop = false;
			this.mainFigur.Visible = false;
			// 
			// imgKiller
			// 
			this.imgKiller.Image = new System.Drawing.Bitmap(typeof(MainForm), "imgKiller.png");
			this.imgKiller.Location = new System.Drawing.Point(0, 0);
			this.imgKiller.Name = "imgKiller";
			this.imgKiller.Size = new System.Drawing.Size(32, 32);
			this.imgKiller.TabIndex = 1;
			this.imgKiller.TabStop = false;
			this.imgKiller.Visible = false;
			// 
			// imgBombInaktiv
			// 
			this.imgBombInaktiv.Image = new System.Drawing.Bitmap(typeof(MainForm), "imgBombInaktiv.png");
			this.imgBombInaktiv.Location = new System.Drawing.Point(0, 0);
			this.imgBombInaktiv.Name = "imgBombInaktiv";
			this.imgBombInaktiv.Size = new System.Drawing.Size(32, 32);
			this.imgBombInaktiv.TabIndex = 2;
			this.imgBombInaktiv.TabStop = false;
			this.imgBombInaktiv.Visible = false;
			// 
			// imgBombAktiv
			// 
			this.imgBombAktiv.Image = new System.Drawing.Bitmap(typeof(MainForm), "imgBombAktiv.png");
			this.imgBombAktiv.Location = new System.Drawing.Point(0, 0);
			this.imgBombAktiv.Name = "imgBombAktiv";
			this.imgBombAktiv.Size = new System.Drawing.Size(32, 32);
			this.imgBombAktiv.TabIndex = 3;
			this.imgBombAktiv.TabStop = false;
			this.imgBombAktiv.Visible = false;
			// 
			// MainForm
			// 
			this.Size = new System.Drawing.Size(300, 300);
			this.Controls.Add(this.mainFigur);
			this.Controls.Add(this.imgKiller);
			this.Controls.Add(this.imgBombInaktiv);
			this.Controls.Add(this.imgBombAktiv);
			this.Name = "MainForm";
			this.Text = "AZSimpleGame";
			this.Load += new System.EventHandler(this.MainForm_Load);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.MainForm_Paint);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.MainForm_KeyDown);
			this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.MainForm_KeyUp);
			((System.ComponentModel.ISupportInitialize)(this.mainFigur)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.imgKiller)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.imgBombInaktiv)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.imgBombAktiv)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion
	}
}
