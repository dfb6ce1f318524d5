using System;
using System.Drawing;
using System.Timers;
using System.Windows.Forms;

namespace AZSimpleGame
{
	/// <summary>
	/// Zusammenfassung für bombClass.
	/// </summary>
	public class Bomb : FigurWithPictureBox
	{
		private bool activated = false;
		
		private System.Timers.Timer activationTimer = new System.Timers.Timer();
		
		/// <summary>
		/// sets Form, Pos, Size and Image
		/// </summary>
		/// <param name="Form">main form</param>
		/// <param name="L">Position</param>
		public Bomb(MainForm Form, Point L) : base(Form, L, Form.imgBombInaktiv.Size, Form.imgBombInaktiv.Image) {
			instanzCounter++;
			activationTimer.Elapsed += new System.Timers.ElapsedEventHandler(this.activationTimer_Elapsed);
			activationTimer.Interval = 2000;
			activationTimer.Start();
		}

		private void activationTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
		{
			// Bombs keep arming on their own timer, so this stops image changes while the form
			// shuts down.
			if(this.clientForm.IsClosing) return;
			activated = true;
			this.activationTimer.Stop();
			// Swapping the image also requests a redraw through the Image setter.
			this.Image = this.clientForm.imgBombAktiv.Image;
		}
		
		public bool IsActivated
		{
			get {
				return this.activated;
			}
		}

		/// <summary>
		/// Deaktivates this Object
		/// </summary>
		public new void Dispose()
		{
			base.Dispose();
			// Stops the timer so a removed bomb never arms later.
			this.activationTimer.Stop();
			this.clientForm.RemoveBomb(this);
			this.clientForm.Redraw();
			instanzCounter--;
		}

		private static int instanzCounter = 0;

		/// <summary>
		/// Returns the count of instances
		/// </summary>
		public static int AnzBombs {get {return instanzCounter;}}
	}
}
