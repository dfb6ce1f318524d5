/*
 * Gives a figure its form and picture box: location and size come from the box, moving asks the
 * form to redraw, and Damage turns a blast point into score, lost energy and blood.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Timers;

namespace AZSimpleGame
{
	public class simpleFigurWithPictureBox : Figur
	{
		protected MainForm clientForm;
		
		protected PictureBox pictureBox;
		
		/// <summary>
		/// sets nothing
		/// </summary>
		public simpleFigurWithPictureBox()
		{
		}
		
		/// <summary>
		/// sets clientForm and pictureBox
		/// </summary>
		/// <param name="Form">clientForm</param>
		public simpleFigurWithPictureBox(MainForm Form, PictureBox pb)
		{
			this.clientForm = Form;
			this.pictureBox = pb;
		}

		public Point Location {
			get {
				return this.pictureBox.Location;
			}
			set {
				this.pictureBox.Location = value;
				this.clientForm.Redraw();
			}
		}

		public Size Size {
			get {
				return this.pictureBox.Size;
			}
		}
		
		public void Damage(Point DamageCreator)
		{
			int S = Math.Max(Size.Width,Size.Height)/2;
			// S is half the larger side, and force falls linearly from 200 at the midpoint to 0 at
			// distance 4S. With 32 pixels, S = 16: 32 pixels away gives 100. The uncapped value is
			// scored before the cap.
			int force = (int)(((double)(S*4-(int)getLine(this.midPoint, DamageCreator))/(S*4))*200);
			this.clientForm.Add_mainFigurPoints(force);
			if(force <= 0) return;
			if(force > 100) force = 100;
			base.Damage(force);


			for(int x = 0; x <= this.Size.Width; x++)
			{
				for(int y = 0; y <= this.Size.Height; y++)
				{
					Point P = this.Location + new Size(x,y);
					if(getLine(P,this.midPoint) <= S)
					{
						double d = ((getLine(DamageCreator,P) - (getLine(DamageCreator,this.midPoint)-S))/(S*2))*(force/100d);
						
						// The chance is roughly d/100. d grows from 0 at the edge nearest the
						// blast to the force share at the far edge, so blood sprays away from the
						// bomb.
						if(randomGenerator.Next(0, (int)Math.Min(100000/d, int.MaxValue)) <= 1000)
						{
							clientForm.newBlood(P, randomGenerator.Next((int)(d*S*2)));
						}
					}
				}
			}
		}

		public static double getLine(Point p1, Point p2)
		{
			return Math.Sqrt(Math.Pow(p1.X-p2.X, 2) + Math.Pow(p1.Y-p2.Y, 2));
		}
		
		public Point midPoint {get {return this.Location+this.clientForm.getHalfSize(this.Size);}}
	}
}
