using System;
using System.Drawing;
using System.Windows.Forms;
using System.Timers;

namespace AZSimpleGame
{
	/// <summary>
	/// Class which has a Picture and a Location
	/// </summary>
	 
	public class FigurWithPictureBox : simpleFigurWithPictureBox
	{
		/// <summary>
		/// sets Form, Pos, Size(pictureBox.Size) and Image
		/// </summary>
		/// <param name="Form">main form</param>
		/// <param name="L">Position</param>
		/// <param name="S">PictureBox Size</param>
		/// <param name="I">Image</param>
		public FigurWithPictureBox(MainForm Form, Point L, Size S, Image I)
		{
			// Counter is shared by all figures, giving each picture box a unique name.
			indexCounter++;
			this.clientForm = Form;
			this.pictureBox = new System.Windows.Forms.PictureBox();

			this.pictureBox.Name = "Figur"+indexCounter.ToString();
			this.pictureBox.BackColor = Color.Transparent;
			
			this.pictureBox.Image = I;
			this.pictureBox.Size = S;
			this.pictureBox.Location = L;
			
			this.pictureBox.SizeMode = PictureBoxSizeMode.StretchImage;
			// The picture box is never shown; the form paints the image itself in Redraw.
			this.pictureBox.Visible = false;
			
			// Asks for a repaint so the new figure appears on the next redraw tick.
			this.clientForm.Redraw();
		}
		
		public override string ToString()
		{
			return this.pictureBox.Name;
		}

		public Image Image {
			get {
				return this.pictureBox.Image;
			}
			set {
				this.pictureBox.Image = value;
				this.clientForm.Redraw();
			}
		}

		/// <summary>
		/// Deaktivates this Object
		/// </summary>
		public void Dispose()
		{
		}

		private static int indexCounter = 0;
	}
}
