/*
 * Computes inertial-scroll motion from a release velocity using MotionParameters, where speed is
 * multiplied by Friction per unit of time until it falls to ParkingSpeed. GetStopTime gives how
 * long that takes. GetStopPoint integrates the decaying velocity over that time to get the travel
 * offset. GetEasingFunction turns the same stop time into an ease-out curve.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace EltaVik.Controls
{
    internal static class PhysicsConstants
    {
        /// <summary>
        /// Gets the time when the object stops based on the initial velocity value.
        /// </summary>
        /// <param name="initialVelocity">The initial velocity value.</param>
        /// <returns>
        /// The time when the object stops.
        /// </returns>
        internal static double GetStopTime(Point initialVelocity)
        {
            // Speed is capped at MaximumSpeed, and solving speed·0.2^t = 80 gives the log ratio
            // below. For example, velocity (3000,4000) has speed 5000, capped to 4000, so t =
            // ln(0.02)/ln(0.2) ≈ 2.43; speeds at or under 80 stop at once.
            double speed = Math.Min(Math.Sqrt(initialVelocity.X * initialVelocity.X + initialVelocity.Y * initialVelocity.Y), MotionParameters.MaximumSpeed);

            if (MotionParameters.ParkingSpeed >= speed)
            {
                return 0.0;
            }

            return Math.Log(MotionParameters.ParkingSpeed / speed) / Math.Log(MotionParameters.Friction);
        }

        /// <summary>
        /// Gets the point where the object stops based on the initial velocity value.
        /// </summary>
        /// <param name="initialVelocity">The initial velocity value.</param>
        /// <returns>
        /// Where the object stops.
        /// </returns>
        internal static Point GetStopPoint(Point initialVelocity)
        {
            double speed = Math.Sqrt(initialVelocity.X * initialVelocity.X + initialVelocity.Y * initialVelocity.Y);
            Point cappedVelocity = initialVelocity;

            if (speed > MotionParameters.MaximumSpeed && speed > 0)
            {
                cappedVelocity.X *= MotionParameters.MaximumSpeed / speed;
                cappedVelocity.Y *= MotionParameters.MaximumSpeed / speed;
            }

            // cappedVelocity keeps the direction but is rescaled to the cap, and this is the
            // integral of 0.2^t from 0 to the stop time. For the capped (2400,3200), 0.2^2.43 is
            // 0.02, so (0.02−1)/ln 0.2 ≈ 0.609, giving a stop point near (1461, 1949).
            double time = (Math.Pow(MotionParameters.Friction, GetStopTime(cappedVelocity)) - 1) / Math.Log(MotionParameters.Friction);

            return new Point(cappedVelocity.X * time, cappedVelocity.Y * time);
        }

        /// <summary>
        /// This method generate the inertia easing function for smooth scrolling.
        /// </summary>
        /// <param name="stopTime">The stop time for the simulated scrolling.</param>
        /// <returns>The expoential easing function for smooth the scrolling.</returns>
        internal static IEasingFunction GetEasingFunction(double stopTime)
        {
            // stopTime·ln(Friction) equals ln(ParkingSpeed/speed), so the exponent is negative,
            // about −3.91 in the example above.
            return new ExponentialEase() { Exponent = stopTime * Math.Log(MotionParameters.Friction), EasingMode = EasingMode.EaseOut };
        }
    }
}
