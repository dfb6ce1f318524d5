/*
 * Tracks a figure's energy from 100; Damage subtracts positive amounts only, and the figure counts
 * as dead once energy reaches zero or less.
 */
using System;
using System.Windows.Forms;
using System.Timers;

namespace AZSimpleGame
{
	public class Figur
	{
		protected static Random randomGenerator = new Random();
		
		private int energy = 100;
		
		public void Damage(int force)
		{
			if(force <= 0) return;
			
			this.energy -= force;
		}
		
		public bool IsDead {
			get {
				return (energy <= 0);
			}
		}
		//Debug only
		public int Energy {
			get {
				return energy;
			}
		}
		
		public Figur()
		{
			
		}

	}
}
