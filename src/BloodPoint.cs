/*
 * Holds one blood splatter: where it lies and its diameter in pixels.
 */
using System.Drawing;

namespace AZSimpleGame
{
	public struct BloodPoint
	{
		public Point Location;
		
		public int Size;
		
		public BloodPoint(Point l, int s)
		{
			this.Location = l;
			this.Size = s;
		}
	}
}
