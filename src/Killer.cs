using System;
using System.Drawing;
using System.Timers;
using System.Windows.Forms;

namespace AZSimpleGame
{
	public class Killer : FigurWithPictureBox
	{
		/// <summary>
		/// When you have a killer-class, the constructor must set the image and size ! Then you kan call this constructor.
		/// </summary>
		/// <param name="Form">A reference to your MainForm</param>
		public Killer (MainForm Form) : base(Form, getRandomLocation(Form, Form.imgKiller.Size), Form.imgKiller.Size, Form.imgKiller.Image) {
			instanzCounter++;
		}

		/// <summary>
		/// Picks one of the four form edges at random and a random position along it, so killers
		/// always enter from the border.
		/// </summary>
		private static Point getRandomLocation(MainForm Form, Size Size)
		{
			int w;
			int h;

			//testing in which dimension point will be
			if(randomGenerator.NextDouble() > 0.5)
			{
				if(randomGenerator.NextDouble() > 0.5)
					w = 0;
				else
					w = Form.Size.Width-Size.Width;
				// Form size must exceed the figure size, or Random.Next throws on a negative
				// bound.
				h = randomGenerator.Next(Form.Size.Height-Size.Height);
			} else {
				w = randomGenerator.Next(Form.Size.Width-Size.Width);
				if(randomGenerator.NextDouble() > 0.5)
					h = 0;
				else
					h = Form.Size.Height-Size.Height;
			}
			return new Point(w,h);
		}

		/// <summary>
		/// returns a random point on the borders of the form
		/// </summary>
		/// <returns>random point</returns>
		private Point getRandomLocation()
		{
			return getRandomLocation(this.clientForm,this.Size);
		}

		/// <summary>
		/// Deaktivates this Object
		/// </summary>
		public new void Dispose()
		{
			base.Dispose();
			this.clientForm.RemoveKiller(this);
			this.clientForm.Redraw();
			instanzCounter--;
		}

		private static int instanzCounter = 0;

		/// <summary>
		/// Returns the count of instances
		/// </summary>
		public static int AnzKillers {get {return instanzCounter;}}
		
		private static int maxMovingWidth = 4;
		private static int maxMovingHeight = 4;

		public void Move()
		{
			
			int w = this.clientForm.mainFigur.Location.X - this.Location.X;
			int h = this.clientForm.mainFigur.Location.Y - this.Location.Y;
			
			// Clamps each axis to four pixels per step while keeping direction, so killers chase
			// at limited speed.
			if(w < 0) {
				if(-w > maxMovingWidth)
					w = -maxMovingWidth;
			} else {
				if(w > maxMovingWidth)
					w = maxMovingWidth;
			}
			
			if(h < 0) {
				if(-h > maxMovingHeight)
					h = -maxMovingHeight;
			} else {
				if(h > maxMovingHeight)
					h = maxMovingHeight;
			}
			
			Point p = new Point();
			p.X = this.Location.X + w; 
			p.Y = this.Location.Y + h;
			
			// Every step a killer takes earns points equal to its distance moved.
			clientForm.Add_mainFigurPoints((int)simpleFigurWithPictureBox.getLine(this.Location, p));
			
			this.Location = p;
		}
	}
}
