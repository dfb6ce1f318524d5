/*
 * Runs the game. The form holds the player's picture box, the lists of killers, bombs and blood
 * points, and four timers that fire on the form's thread: one applies the arrow-key velocity, one
 * steps the killers toward the player, one detonates bombs and replaces dead killers, and one
 * repaints. Figures never repaint directly; they call Redraw to set a flag, and the Paint handler
 * draws from snapshots of the lists.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading;
using System.Timers;

namespace AZSimpleGame
{
	public partial class MainForm : System.Windows.Forms.Form
	{
		public PictureBox mainFigur;
		
		public PictureBox imgKiller;
		
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private int mainFigurPoints = 0;
		/// <summary>
		/// Wraps the player's picture box so the player takes blast damage and has a midPoint like
		/// the other figures.
		/// </summary>
		private simpleFigurWithPictureBox mainFigurData;
		
		[STAThread]
		private static void Main()
		{
			MessageBox.Show("Welcome to this poor game!\n\nKeys:\n arrow-keys - move your face\n space - drop a bomb\n esc - quit\n\nDescription:\n Kill all the silly killers on the screen with your bombs,\n but be carefull, the bombs can also kill you.\n Enjoy the splashing blood!\n\nHave fun!", "AZSimpleGame");

			Application.Run(new MainForm());
		}

		private int maxKillersCount = 5;
		private ArrayList Killers = new ArrayList();

		private void MainForm_Load(object sender, System.EventArgs e)
		{
			// Only one killer starts; more appear only when killers die in
			// checkBombsTimer_Elapsed.
			newKiller();
		}
		
		
		
		public void Add_mainFigurPoints(int p) {
			// Damage passes a negative force when the blast centre lies beyond its reach, so such
			// calls add nothing.
			if(p < 0) return;
			this.mainFigurPoints += p;
		}

		public void RemoveKiller (Killer obj)
		{
			Killers.Remove(obj);
		}

		private Killer newKiller()
		{
			if(Killers.Count >= maxKillersCount) return null;
			Killer result = new Killer(this);
			Killers.Add(result);
			return result;
		}

		private bool hasToRedraw = false;
		private System.Timers.Timer redrawTimer = new System.Timers.Timer();

		private void MainForm_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			Redraw(e.Graphics);
		}		
		
		public PictureBox imgBombInaktiv;
		public PictureBox imgBombAktiv;

		private int maxBombsCount = 10;
		private System.Collections.ArrayList Bombs = new System.Collections.ArrayList();

		private System.Timers.Timer checkBombsTimer = new System.Timers.Timer();
		
		
		
		
		
		private void drawObject(System.Drawing.Graphics Graphics, FigurWithPictureBox obj) {
			Graphics.DrawImage(obj.Image, obj.Location.X, obj.Location.Y, obj.Size.Width, obj.Size.Height);
		}
		
		private bool closing = false;
		
		private int maxBloodPointsCount = 200;
		private ArrayList BloodPoints = new ArrayList();
		private System.Timers.Timer movingKillersTimer = new System.Timers.Timer();
		private System.Timers.Timer movingTimer = new System.Timers.Timer();
		
		private void Redraw(System.Drawing.Graphics Graphics)
		{
			// Works on a snapshot of each list.
			Object[] blood = this.BloodPoints.ToArray();
			for(int i = 0; i < blood.Length; i++)
			{
				BloodPoint obj = (BloodPoint)blood[i];
				// Fades by age. The newest point gets d = 1/200 and stays near pure red. With 200
				// points, the oldest (i = 0) gets d = 1 and turns grey (128,128,128). Halfway, i =
				// 100 gives d = 0.5 and colour (192,64,64).
				double d = 1-(double)(i + this.maxBloodPointsCount - blood.Length) / this.maxBloodPointsCount;
				
				using(System.Drawing.SolidBrush brush = new System.Drawing.SolidBrush(Color.FromArgb(255-(int)(d*127), (int)(d*128), (int)(d*128))))
					Graphics.FillEllipse(brush, obj.Location.X+obj.Size/2, obj.Location.Y+obj.Size/2, obj.Size, obj.Size);
			}


			foreach(Bomb b in this.Bombs.ToArray())
				if(b != null)
					drawObject(Graphics, b);
			
			foreach(Killer k in this.Killers.ToArray())
				if(k != null)
					drawObject(Graphics, k);
					
			Graphics.DrawImage(this.mainFigur.Image, this.mainFigur.Location.X, this.mainFigur.Location.Y, this.mainFigur.Size.Width, this.mainFigur.Size.Height);
		}

		/// <summary>
		/// Only marks the form dirty, so figures can call this on every change without each call
		/// repainting.
		/// </summary>
		public void Redraw()
		{
			this.hasToRedraw = true;
		}

		/// <summary>
		/// Runs on the form's thread and coalesces many Redraw requests into at most one Refresh per
		/// 100 ms tick.
		/// </summary>
		private void redrawTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
		{
			if(this.hasToRedraw)
			{
				this.hasToRedraw = false;
				this.Refresh();
			}
		}

		public void RemoveBomb (Bomb obj)
		{
			Bombs.Remove(obj);
		}

		private Bomb newBomb(System.Drawing.Point L)
		{
			// At most ten bombs exist at once; further Space presses do nothing until one
			// explodes.
			if(Bombs.Count >= maxBombsCount) return null;
			Bomb result = new Bomb(this, L);
			Bombs.Add(result);
			return result;
		}
		
		private void checkBombsTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
		{
			foreach(Bomb b in this.Bombs.ToArray())
				if(b != null && b.IsActivated)
				{
					checkBomb(b, this.mainFigurData);
					// Iterates the live list, so killers must not be removed inside this loop;
					// checkBomb passes over this bomb once it has exploded.
					foreach(Killer k in this.Killers)
						checkBomb(b, k);
					
				}
			// Every dead killer is replaced by two, still limited by maxKillersCount. With five
			// killers and two dead, nK is 4, but only two of the four newKiller calls succeed.
			int nK = 0;
			foreach(Killer k in this.Killers.ToArray())
				if(k != null && k.IsDead)
				{
					k.Dispose();
					nK+=2;
				}
			for(int i = 1; i <= nK; i++) 
				this.newKiller();
				
			this.checkDead();
		}
		
		private void checkDead()
		{
			if(this.mainFigurData.IsDead)
				quitGame("You are dead!");
		}
		
		private void quitGame(string Title)
		{
			// Set first so pending bomb activation ticks, which check IsClosing, leave the bombs
			// alone.
			this.closing = true;
			this.checkBombsTimer.Stop();
			this.movingTimer.Stop();
			this.movingKillersTimer.Stop();
			MessageBox.Show(this, mainFigurPoints.ToString()+" Points !!!\n\n\nThis game was created to test C# and .NET by:\n| (c) Sam Example \n| mailto:admin@game.example \n| http://www.game.example/",Title);
			this.Close();
		}
		
		public bool IsClosing {
			get {
				return closing;
			}
		}
		
		private void checkBomb(Bomb b, simpleFigurWithPictureBox obj)
		{
			// Contains passes over a bomb that an earlier call in the same tick already exploded,
			// because Dispose removes it from Bombs.
			if(this.Bombs.Contains(b) && getRectangle(b).IntersectsWith(getRectangle(obj)))
			{
				// The blast hurts every killer and the player, each by its distance from the
				// bomb's centre, not only the figure that touched it.
				foreach(Killer k in this.Killers.ToArray())
					if(k != null)
						k.Damage(b.Location + getHalfSize(b.Size));
				this.mainFigurData.Damage(b.Location + getHalfSize(b.Size));
				b.Dispose();
			}
		}

		public Size getHalfSize(Size s)
		{
			return new Size(s.Width / 2, s.Height / 2);
		}
		
		public void newBlood(System.Drawing.Point p, int s)
		{
			this.BloodPoints.Add(new BloodPoint(p,s));
			// Keeps at most 200 points by dropping the oldest at index 0, which is the order
			// Redraw relies on for fading.
			if(this.BloodPoints.Count > this.maxBloodPointsCount)
				this.BloodPoints.RemoveAt(0);
			this.Redraw();
		}
		
		private void movingKillersTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
		{
			foreach(Killer k in this.Killers.ToArray())
				if(k != null)
					k.Move();
		}
		
		private int maxMoving = 10;
		private int movingWidth = 0;
		private int movingHeight = 0;
		private void movingTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
		{
			if(movingWidth == 0 && movingHeight == 0) return;
			
			Point newLocation = this.mainFigur.Location;
			
			newLocation.X += movingWidth;
			newLocation.Y += movingHeight;
		
			// The step is taken only if the figure stays fully inside the form's Size; otherwise
			// the whole step is dropped rather than clamped.
			if(comparePoints(newLocation, new Point(0,0)) && comparePoints(new Point(this.Size),newLocation + this.mainFigur.Size))
			{
				this.mainFigur.Location = newLocation;
				this.Redraw();
			}	
		}

		private bool comparePoints (Point p1, Point p2)
		{
			if(p1.X >= p2.X && p1.Y >= p2.Y)
				return true;
			else
				return false;
		}
		
		private System.Collections.ArrayList usedKeys = new System.Collections.ArrayList();

		private void MainForm_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Held keys repeat KeyDown; recording each key until KeyUp makes it count once, so
			// each axis velocity stays -10, 0 or +10.
			if(usedKeys.IndexOf(e.KeyData) != -1) return;
			
			usedKeys.Add(e.KeyData);
			
			switch(e.KeyData)
			{
				case Keys.Up:
					movingHeight += -maxMoving;
					break;
				case Keys.Down:
					movingHeight += maxMoving;
					break;
				case Keys.Left:
					movingWidth += -maxMoving;
					break;
				case Keys.Right:
					movingWidth += maxMoving;
					break;
				case Keys.Space:
					newBomb(this.mainFigur.Location);
					break;
				case Keys.Escape:
					quitGame("You have given up!");
					break;
			}
		}

		private void MainForm_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(usedKeys.IndexOf(e.KeyData) == -1) return;
			
			usedKeys.Remove(e.KeyData);
			
			switch(e.KeyData)
			{
				case Keys.Up:
					movingHeight -= -maxMoving;
					break;
				case Keys.Down:
					movingHeight -= maxMoving;
					break;
				case Keys.Left:
					movingWidth -= -maxMoving;
					break;
				case Keys.Right:
					movingWidth -= maxMoving;
					break;
			}
		}
		
		
		private Rectangle getRectangle(simpleFigurWithPictureBox obj)
		{
			return new Rectangle(obj.Location, obj.Size);
		}
		
		
		public MainForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			
			// Killers and both bomb images take the player's size, so every figure shares one size
			// for drawing and collisions.
			imgKiller.Size = mainFigur.Size;
			imgBombInaktiv.Size = mainFigur.Size;
			imgBombAktiv.Size = mainFigur.Size;
			
			// Centres the player and snaps it to a grid of its own size. A 600 pixel high form and
			// a 32 pixel figure give (600 - 32) / 2 = 284 and 284 / 32 = 8.875, which rounds to 9,
			// so Y = 288.
			mainFigur.Location = new Point((int)(Math.Round(((double)((Size.Width - mainFigur.Size.Width) / 2) / mainFigur.Size.Width)))*mainFigur.Size.Width, (int)(Math.Round(((double)((Size.Height - mainFigur.Size.Height) / 2) / mainFigur.Size.Height)))*mainFigur.Size.Height );

			movingTimer.Elapsed += new System.Timers.ElapsedEventHandler(this.movingTimer_Elapsed);
			movingTimer.Interval = 100;
			// Elapsed then runs on the form's thread, so the handlers can touch the form's
			// controls; at 100 ms and 10 pixels per step the player moves 100 pixels per second.
			movingTimer.SynchronizingObject = this;
			movingTimer.Start();
			
			redrawTimer.Elapsed += new System.Timers.ElapsedEventHandler(this.redrawTimer_Elapsed);
			redrawTimer.Interval = 100;
			redrawTimer.SynchronizingObject = this;
			redrawTimer.Start();
			
			checkBombsTimer.Elapsed += new System.Timers.ElapsedEventHandler(this.checkBombsTimer_Elapsed);
			checkBombsTimer.Interval = 500;
			checkBombsTimer.SynchronizingObject = this;
			checkBombsTimer.Start();
			
			movingKillersTimer.Elapsed += new System.Timers.ElapsedEventHandler(this.movingKillersTimer_Elapsed);
			// Killers step every 200 ms by at most 4 pixels per axis, so the player outruns them.
			movingKillersTimer.Interval = 200;
			movingKillersTimer.SynchronizingObject = this;
			movingKillersTimer.Start();
			
			mainFigurData = new simpleFigurWithPictureBox(this, mainFigur);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
	}
}
