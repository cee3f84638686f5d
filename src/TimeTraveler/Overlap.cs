using System.Drawing;

namespace TimeTraveler
{
	internal class Overlap
	{
		/// <summary>
		/// Order of the ends on each side does not matter since they are swapped first. Touching
		/// edges do not count, and identical spans return false; a span inside the other that
		/// shares one end with it overlaps.
		/// </summary>
		private static bool Overlapped(int ALeft, int ARight, int BLeft, int BRight)
		{
			int Temp;
			if (ALeft > ARight)
			{
				Temp = ALeft;
				ALeft = ARight;
				ARight = Temp;
			}
			if (BLeft > BRight)
			{
				Temp = BLeft;
				BLeft = BRight;
				BRight = Temp;
			}
			return 
				ALeft < BLeft && BLeft < ARight ||
				ALeft < BRight && BRight < ARight ||
				BLeft <= ALeft && ARight < BRight ||
				BLeft < ALeft && ARight <= BRight ;
		}

		/// <summary>
		/// Only A's ends are put in order; B must already have BLeft &lt;= BRight. True when B lies
		/// strictly inside A.
		/// </summary>
		private static bool Enclosed(int ALeft, int ARight, int BLeft, int BRight)
		{
			if (ALeft > ARight)
			{
				int Temp = ALeft;
				ALeft = ARight;
				ARight = Temp;
			}
			return ALeft < BLeft && BRight < ARight;
		}

		public static bool Overlapped(Rectangle R1, Rectangle R2) 
		{
			return Overlapped(R1.Left, R1.Right, R2.Left, R2.Right) && Overlapped(R1.Top, R1.Bottom, R2.Top, R2.Bottom);
		}

		/// <summary>
		/// True when R2 lies strictly inside R1 on both axes.
		/// </summary>
		public static bool Enclosed(Rectangle R1, Rectangle R2)
		{
			return Enclosed(R1.Left, R1.Right, R2.Left, R2.Right) && Enclosed(R1.Top, R1.Bottom, R2.Top, R2.Bottom);
		}
	}
}
