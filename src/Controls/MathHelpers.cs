using System;
using System.Linq;
using System.Windows;
using Microsoft.Xna.Framework;

namespace EltaVik.Controls {
	/// <summary>
	/// Helper methods.
	/// </summary>
	static class MathHelpers {

		/// <summary>
		/// Gets the angle in degrees.
		/// </summary>
		/// <param name="deltaX">Delta x.</param>
		/// <param name="deltaY">Delta y.</param>
		/// <returns>The angle in degrees, from 0 to 360.</returns>
		public static double GetAngle(double deltaX, double deltaY) {
			double angle = Math.Atan2(deltaY, deltaX);
			if (angle < 0)
				angle = 2.0 * Math.PI + angle;

			return angle * 360.0 / (2.0 * Math.PI);
		}

		public static double GetDistance(Point p0, Point p1) {
			double deltaX = p0.X - p1.X;
			double deltaY = p0.Y - p1.Y;
			return Math.Sqrt(deltaX * deltaX + deltaY * deltaY);
		}

		public static Point ToPoint(this Vector2 v) {
			return new Point(v.X, v.Y);
		}

	}
}
