/*
 * Provides PumpUntil, which pumps the calling thread's messages so browser callbacks can run, and
 * turns off xUnit test parallelization for the whole assembly.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// Pumps the test thread's window messages until a condition holds.
    /// </summary>
    internal static class Ui
    {
        public static bool PumpUntil(Func<bool> _condition, int _timeoutMs = 10000)
        {
            Stopwatch watch = Stopwatch.StartNew();
            // The condition is checked before each pump, so one already true returns at once;
            // after the timeout, 10 seconds by default, false comes back so callers can assert
            // instead of hanging.
            while (!_condition())
            {
                if (watch.ElapsedMilliseconds > _timeoutMs)
                    return false;
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
            return true;
        }
    }
}
