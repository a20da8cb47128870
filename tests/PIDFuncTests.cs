/*
 * Checks PIDFunc.Compute by tracing the proportional, integral, derivative, clamping and no-time
 * cases with hand-worked numbers.
 */
using System;
using SmartView.CustomLogic.UserFunction;
using Xunit;

namespace Tests
{
    /// <summary>
    /// PIDFunc.Compute with pv spanning 100 to 300 (span 200), sp 200 and the output held within -100 to 100
    /// </summary>
    public class PIDFuncTests
    {
        private static double[] Compute(double pv, double kp, double ki, double kd, double Isum, double lastPV, double secondsAgo)
        {
            // lastTime is set secondsAgo before now; a negative value puts it in the future, so dt
            // comes out negative.
            return PIDFunc.Compute(pv, 100, 300, 200, kp, ki, kd, -100, 100, Isum, lastPV, DateTime.Now.AddSeconds(-secondsAgo));
        }

        [Fact]
        public void ProportionalAloneGivesKpTimesErrorInPercentOfSpan()
        {
            // error = (200-150)*100/200 = 25, so the output is 2*25 = 50.
            double[] result = Compute(150, 2, 0, 0, 0, 150, 1);
            Assert.Equal(50.0, result[0], 9);
            Assert.Equal(150.0, result[2]);
        }

        [Fact]
        public void OutputIsHeldWithinItsLimits()
        {
            Assert.Equal(100.0, Compute(100, 10, 0, 0, 0, 100, 1)[0]);
            Assert.Equal(-100.0, Compute(300, 10, 0, 0, 0, 300, 1)[0]);
        }

        [Fact]
        public void SumGrowsWithTimeUpToTheAntiWindupBound()
        {
            // A sum of 10 plus 25*2 gives 60, or slightly more since dt is at least 2.
            Assert.InRange(Compute(150, 0, 0.5, 0, 10, 150, 2)[1], 60.0, 60.5);

            // The bound is 100/0.5 = 200, so 190+50 is held at 200 and the output is 0.5*200 =
            // 100.
            double[] held = Compute(150, 0, 0.5, 0, 190, 150, 2);
            Assert.Equal(200.0, held[1]);
            Assert.Equal(100.0, held[0]);
        }

        [Fact]
        public void RisingPvLowersTheOutputThroughKd()
        {
            // Here error = 20 and derivative = 10*100/200/1 = 5, so the output is 20-5 = 15.
            Assert.InRange(Compute(160, 1, 0, 1, 0, 150, 1)[0], 14.9, 15.1);
        }

        [Fact]
        public void NoTimePassedTakesNoSumOrDerivativeStep()
        {
            // With dt below 0 the sum stays at 10 and the derivative at 0, so the output is 0.5*10
            // = 5.
            double[] result = Compute(150, 0, 0.5, 1, 10, 100, -5);
            Assert.Equal(10.0, result[1]);
            Assert.Equal(5.0, result[0]);
        }
    }
}
