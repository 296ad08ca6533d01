/*
 * Immutable record of one process start: name, description, path, version and start time. Equals
 * and GetHashCode give it value semantics over all five fields. Two instances describing the same
 * start therefore compare equal and hash alike, so they collapse to one entry in a hash set or
 * dictionary key.
 */
using System;

namespace Talsaria.Helpdesk.Model
{
    public class ProcessStart
    {
        public string ProcessName { get; }
        public string ProcessDescription { get; }
        public string ProcessPath { get; }
        public string ProcessVersion { get; }
        public DateTime StartedTime { get; }

        public ProcessStart(string processName, string processDescription, string processPath, string processVersion, DateTime startedTime)
        {
            this.ProcessName = processName;
            this.ProcessDescription = processDescription;
            this.ProcessPath = processPath;
            this.ProcessVersion = processVersion;
            this.StartedTime = startedTime;
        }

        /// <summary>
        /// Returns false for null or any non-ProcessStart object. Strings use ordinal ==
        /// comparison; DateTime == compares ticks only, ignoring Kind.
        /// </summary>
        public override bool Equals(object obj)
        {
            var start = obj as ProcessStart;
            return start != null &&
                   ProcessName == start.ProcessName &&
                   ProcessDescription == start.ProcessDescription &&
                   ProcessPath == start.ProcessPath &&
                   ProcessVersion == start.ProcessVersion &&
                   StartedTime == start.StartedTime;
        }

        public override int GetHashCode()
        {
            // Seed-and-multiply combining over the same five fields Equals checks, which keeps
            // equal objects at equal hashes. Arithmetic is unchecked by default, so overflow wraps
            // instead of throwing.
            var hashCode = -1740897492;
            // EqualityComparer<string>.Default returns 0 for a null string, so null fields do not
            // throw.
            hashCode = hashCode * -1521134295 + System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(ProcessName);
            hashCode = hashCode * -1521134295 + System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(ProcessDescription);
            hashCode = hashCode * -1521134295 + System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(ProcessPath);
            hashCode = hashCode * -1521134295 + System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(ProcessVersion);
            hashCode = hashCode * -1521134295 + StartedTime.GetHashCode();
            return hashCode;
        }
    }
}
