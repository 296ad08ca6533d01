/*
 * Immutable record of a started process. It has value equality over name, description, path,
 * version and start time, and a hand-rolled hash over the same five values.
 */
using System;
using System.Collections.Generic;

namespace Talsaria.Helpdesk.Agente.Domain.Model {
    public class ProcessStart : IEquatable<ProcessStart> {
        public string ProcessName { get; }
        public string ProcessDescription { get; }
        public string ProcessPath { get; }
        public string ProcessVersion { get; }
        public DateTime StartedTime { get; }

        public ProcessStart(string processName, string processDescription, string processPath, string processVersion, DateTime startedTime) {
            ProcessName = processName;
            ProcessDescription = processDescription;
            ProcessPath = processPath;
            ProcessVersion = processVersion;
            StartedTime = startedTime;
        }

        public bool Equals(ProcessStart other) {
            // ProcessStart does not overload ==, so this is a reference check that short-circuits
            // self-comparison.
            if (this == other) {
                return true;
            }

            if (other is null) {
                return false;
            }

            // DateTime == compares ticks only, so two equal instants with different DateTimeKind
            // still count as equal.
            return ProcessName == other.ProcessName &&
                   ProcessDescription == other.ProcessDescription &&
                   ProcessPath == other.ProcessPath &&
                   ProcessVersion == other.ProcessVersion &&
                   StartedTime == other.StartedTime;
        }

        public override bool Equals(object obj) {
            // Objects that are not a ProcessStart become null through as, and so compare unequal.
            return Equals(obj as ProcessStart);
        }

        public override int GetHashCode() {
            // Starts from this seed; each step multiplies by the constant and adds one field's
            // hash. Null strings hash to 0 through EqualityComparer<string>.Default, and overflow
            // wraps under C#'s default unchecked arithmetic.
            var hashCode = -1740897492;
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(ProcessName);
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(ProcessDescription);
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(ProcessPath);
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(ProcessVersion);
            hashCode = hashCode * -1521134295 + StartedTime.GetHashCode();
            return hashCode;
        }
    }
}
