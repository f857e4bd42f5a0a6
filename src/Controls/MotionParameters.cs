/*
 * Holds the constants for the inertia scrolling in PhysicsConstants: a top speed, a speed below
 * which motion stops, and a decay factor applied per unit of time.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Windows.Media.Effects;

namespace EltaVik.Controls
{
    internal static class MotionParameters
    {
        /// <summary>
        /// Maximum speed of inertia simulation.
        /// </summary>
        public static double MaximumSpeed
        {
            get
            {
                // The scale factor is fixed at 1, so this returns 4000 and ParkingSpeed returns
                // 80, both in the units of the velocities passed in.
                double dpiScale = 1d;

                return dpiScale * 4000;
            }
        }

        /// <summary>
        /// Parking speed of inertia simulation.
        /// </summary>
        public static double ParkingSpeed
        {
            get
            {
                double dpiScale = 1d;

                return dpiScale * 80;
            }
        }

        /// <summary>
        /// Friction coefficient of inertia simulation.
        /// </summary>
        public static double Friction
        {
            get
            {
                return 0.2;
            }
        }
    }
}
