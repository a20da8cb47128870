using System;

namespace SmartView.CustomLogic.UserFunction
{
    /// <summary>
    /// PID计算
    /// </summary>
    public static class PIDFunc
    {
        /// <summary>
        /// One PID step: the error and the derivative of pv are in percent of the pv span, the derivative is
        /// taken on pv, and the error sum is held so that ki * sum stays within the output limits.
        /// Where no time has passed since lastTime, the sum and the derivative take no step.
        /// </summary>
        /// <returns>{ output, new error sum, new last pv }</returns>
        public static double[] Compute(double pv, double pvmin, double pvmax, double sp, double kp, double ki, double kd, double outmin, double outmax, double Isum, double lastPV, DateTime lastTime)
        {
            double dt = (DateTime.Now - lastTime).TotalSeconds;
            double span = pvmax - pvmin;
            double error = (sp - pv) * 100 / span;
            double sum = Isum;
            double derivative = 0;
            if (dt > 0)
            {
                sum += error * dt;
                if (ki != 0)
                {
                    double low = Math.Min(outmin / ki, outmax / ki);
                    double high = Math.Max(outmin / ki, outmax / ki);
                    sum = Math.Max(low, Math.Min(high, sum));
                }
                derivative = (pv - lastPV) * 100 / span / dt;
            }
            double output = kp * error + ki * sum - kd * derivative;
            output = Math.Max(outmin, Math.Min(outmax, output));
            return new double[] { output, sum, pv };
        }
    }
}
