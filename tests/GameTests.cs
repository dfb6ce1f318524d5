using System;
using System.Collections;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Xunit;

namespace AZSimpleGame.Tests
{
	/// <summary>
	/// The game's form as the program builds it, with the events raised as Windows Forms raises
	/// them; the game's own timers do the work.
	/// </summary>
	class GameForm : MainForm
	{
		public Point PaintedAt { get; private set; }

		protected override void OnPaint(PaintEventArgs e)
		{
			PaintedAt = mainFigur.Location;
			base.OnPaint(e);
		}

		public void RaiseLoad() { OnLoad(EventArgs.Empty); }

		public void Key(Keys key, bool down)
		{
			if(down)
				OnKeyDown(new KeyEventArgs(key));
			else
				OnKeyUp(new KeyEventArgs(key));
		}

		public T Get<T>(string field)
		{
			return (T)typeof(MainForm).GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(this);
		}

		public int Points { get { return Get<int>("mainFigurPoints"); } }
	}

	// One class, so the timed tests run one after another.
	public class GameTests
	{
		/// <summary>
		/// A control touched from another thread than its own throws, as under a debugger.
		/// </summary>
		static GameTests()
		{
			Control.CheckForIllegalCrossThreadCalls = true;
		}

		static void Until(Func<bool> condition)
		{
			Stopwatch watch = Stopwatch.StartNew();
			while(!condition())
			{
				Assert.True(watch.ElapsedMilliseconds < 5000, "timed out");
				Thread.Sleep(5);
			}
		}

		/// <summary>
		/// Waits for the message box with this title, reads its text and clicks OK, as a user would.
		/// </summary>
		static Task<string> CloseBox(string title)
		{
			return Task.Run(() => {
				Form box = null;
				Until(() => (box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Text == title && f.IsHandleCreated)) != null);
				string text = (string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box);
				box.Invoke(new MethodInvoker(() => box.AcceptButton.PerformClick()));
				return text;
			});
		}

		static int Step(int d) { return Math.Max(-4, Math.Min(4, d)); }

		[Fact]
		public void StartPutsTheFaceInTheMiddle()
		{
			GameForm form = new GameForm();
			Assert.Equal(new Size(300, 300), form.Size);
			Assert.Equal(new Rectangle(128, 128, 32, 32), form.mainFigur.Bounds);
		}

		[Fact]
		public void HeldArrowMovesTheFaceUntilReleaseOrEdge()
		{
			GameForm form = new GameForm();
			form.Key(Keys.Right, true);
			form.Key(Keys.Right, true);
			Until(() => form.mainFigur.Location.X == 138);
			Until(() => form.mainFigur.Location.X == 148);
			form.Key(Keys.Right, false);
			form.Key(Keys.Right, false);
			Thread.Sleep(150);
			Point stopped = form.mainFigur.Location;
			Thread.Sleep(300);
			Assert.Equal(stopped, form.mainFigur.Location);

			form.mainFigur.Location = new Point(258, 128);
			form.Key(Keys.Right, true);
			Until(() => form.mainFigur.Location.X == 268);
			Thread.Sleep(300);
			Assert.Equal(new Point(268, 128), form.mainFigur.Location);

			// Shown, the form moves the face and paints it there on its own thread.
			form = new GameForm();
			form.Show();
			form.Key(Keys.Right, true);
			Until(() => { Application.DoEvents(); return form.PaintedAt.X > 128; });
			form.Close();
		}

		[Fact]
		public void SpaceDropsOneBombThatArmsAfterTwoSeconds()
		{
			GameForm form = new GameForm();
			Stopwatch watch = Stopwatch.StartNew();
			form.Key(Keys.Space, true);
			form.Key(Keys.Space, true);
			ArrayList bombs = form.Get<ArrayList>("Bombs");
			Bomb first = (Bomb)Assert.Single(bombs);
			Assert.Equal(new Point(128, 128), first.Location);
			Assert.Same(form.imgBombInaktiv.Image, first.Image);

			for(int i = 0; i < 10; i++)
			{
				form.Key(Keys.Space, false);
				form.Key(Keys.Space, true);
			}
			Assert.Equal(10, bombs.Count);

			// The face steps aside, so the armed bombs touch nothing.
			form.mainFigur.Location = new Point(0, 0);
			Until(() => first.IsActivated);
			Assert.InRange(watch.ElapsedMilliseconds, 1900, 2500);
			Assert.Same(form.imgBombAktiv.Image, first.Image);
		}

		[Fact]
		public void KillerEntersAtTheBorderAndChasesTheFaceForPoints()
		{
			GameForm form = new GameForm();
			form.RaiseLoad();
			Killer killer = (Killer)Assert.Single(form.Get<ArrayList>("Killers"));
			Point p = killer.Location;
			Assert.True(p.X == 0 || p.X == 268 || p.Y == 0 || p.Y == 268, p.ToString());

			Until(() => killer.Location != p);
			Point from = killer.Location;
			int points = form.Points;
			Until(() => killer.Location != from);
			Point to = killer.Location;
			Assert.Equal(new Point(from.X + Step(128 - from.X), from.Y + Step(128 - from.Y)), to);
			Assert.Equal(points + (int)simpleFigurWithPictureBox.getLine(from, to), form.Points);
		}

		[Fact]
		public void ArmedBombTouchedByKillersExplodesOnceAndDoublesThem()
		{
			GameForm form = new GameForm();
			for(int i = 0; i < 3; i++)
				form.RaiseLoad();
			form.Key(Keys.Space, true);
			// The face's middle is 48 px from the bomb's: a blast there takes 50 of its energy.
			form.mainFigur.Location = new Point(176, 128);
			ArrayList bombs = form.Get<ArrayList>("Bombs");
			Bomb bomb = (Bomb)bombs[0];
			Until(() => bomb.IsActivated);
			Killer[] killers = form.Get<ArrayList>("Killers").Cast<Killer>().ToArray();
			foreach(Killer k in killers)
				k.Location = bomb.Location;

			Until(() => bombs.Count == 0);
			Thread.Sleep(600);
			Assert.All(killers, k => Assert.Equal(0, k.Energy));
			Assert.Equal(50, form.Get<simpleFigurWithPictureBox>("mainFigurData").Energy);
			Assert.NotEmpty(form.Get<ArrayList>("BloodPoints"));
			Assert.Equal(5, form.Get<ArrayList>("Killers").Count);
			Assert.False(form.IsClosing);
		}

		[Fact]
		public void BlastBeyondFourRadiiNeitherHurtsNorCostsPoints()
		{
			GameForm form = new GameForm();
			simpleFigurWithPictureBox face = new simpleFigurWithPictureBox(form, form.mainFigur);
			face.Damage(new Point(144 + 80, 144));
			Assert.Equal(100, face.Energy);
			Assert.Equal(0, form.Points);
		}

		[Fact]
		public void BloodKeepsTheNewest200Points()
		{
			GameForm form = new GameForm();
			for(int i = 0; i <= 200; i++)
				form.newBlood(new Point(i, 0), 4);
			ArrayList blood = form.Get<ArrayList>("BloodPoints");
			Assert.Equal(200, blood.Count);
			Assert.Equal(new Point(1, 0), ((BloodPoint)blood[0]).Location);
		}

		[Fact]
		public void EscapeOrDeathStopsTheGameAndShowsThePoints()
		{
			GameForm form = new GameForm();
			form.RaiseLoad();
			Killer killer = (Killer)form.Get<ArrayList>("Killers")[0];
			Until(() => form.Points > 0);
			Task<string> box = CloseBox("You have given up!");
			form.Key(Keys.Escape, true);
			Assert.True(form.IsClosing);
			Assert.StartsWith(form.Points + " Points !!!", box.Result);
			Point at = killer.Location;
			form.Key(Keys.Right, true);
			Thread.Sleep(300);
			Assert.Equal(at, killer.Location);
			Assert.Equal(new Point(128, 128), form.mainFigur.Location);

			// An armed bomb under the face: 200 points for the blast, and the face is dead.
			// With its handle made, the form runs its timers on its own thread, which pumps here.
			GameForm dying = new GameForm();
			IntPtr handle = dying.Handle;
			box = CloseBox("You are dead!");
			dying.Key(Keys.Space, true);
			Until(() => { Application.DoEvents(); return box.IsCompleted; });
			Assert.StartsWith("200 Points !!!", box.Result);
			Assert.True(dying.IsClosing);
		}
	}
}
