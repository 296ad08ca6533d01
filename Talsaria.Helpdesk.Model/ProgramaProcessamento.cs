/*
 * Tracks one program's CPU usage across repeated samples. The caller stores a new wall-clock time
 * and total processor time in curTime and curTotalProcessorTime, then calls CalculaCPU. That call
 * adds the interval's share of all cores to cpu_usage and rolls the current sample into the last
 * one. total_verificacoes is never incremented here, so the caller must count the samples.
 * MediaCPU uses that count to average the accumulated percentages.
 */
using System;

namespace Talsaria.Helpdesk.Model
{
    public class ProgramaProcessamento
    {
        public string nome { get; set; }
        public DateTime lastTime { get; set; }
        public double lastTotalProcessorTime { get; set; }
        public DateTime curTime { get; set; }
        public double curTotalProcessorTime { get; set; }

        public int total_verificacoes { get; set; }
        public double cpu_usage { get; set; }

        public void CalculaCPU()
        {
            // Processor time must be in milliseconds to match TotalMilliseconds. For example, 500
            // ms of CPU over 1000 ms on 4 cores gives 500/1000/4 = 0.125, which adds 12.5.
            double varianceTimeMilliseconds = (curTotalProcessorTime - lastTotalProcessorTime) / curTime.Subtract(lastTime).TotalMilliseconds / Convert.ToDouble(Environment.ProcessorCount);
            cpu_usage += varianceTimeMilliseconds * 100;

            // Rolling cur into last makes the next call measure only the new interval.
            lastTime = curTime;
            lastTotalProcessorTime = curTotalProcessorTime;
        }

        /// <summary>
        /// The sum of per-sample percentages divided by the sample count, rounded to two places. A
        /// count of 0 yields Infinity or NaN rather than an exception.
        /// </summary>
        public double MediaCPU()
        {
            return Math.Round(cpu_usage / total_verificacoes, 2);
        }
    }
}
