// Plain stand-in of the Windows Update Agent: what the agent knows, read from wuapi.ini beside
// this assembly.
namespace WUApiLib {
    using System;
    using System.Collections.Generic;
    using System.IO;

    internal class UpdateAgentFile {
        private const string FileName = "wuapi.ini";

        /// <summary>
        /// "ServiceEnabled=1" when the Automatic Updates service is on.
        /// </summary>
        public bool ServiceEnabled { get; private set; }

        /// <summary>
        /// One "Update=" line each, its fields written as a search criteria.
        /// </summary>
        public List<IDictionary<string, string>> Updates { get; } = new List<IDictionary<string, string>>();

        public static UpdateAgentFile Load() {
            var path = Path.Combine(Path.GetDirectoryName(typeof(UpdateAgentFile).Assembly.Location), FileName);
            var file = new UpdateAgentFile();
            foreach(var line in File.ReadAllLines(path)) {
                int equals = line.IndexOf('=');
                // Blank lines and ";" comments hold no setting.
                if(line.TrimStart().StartsWith(";") || equals < 0) {
                    continue;
                }

                var value = line.Substring(equals + 1).Trim();
                switch(line.Substring(0, equals).Trim()) {
                    case "ServiceEnabled":
                        file.ServiceEnabled = value == "1" || value.Equals("true", StringComparison.OrdinalIgnoreCase);
                        break;

                    case "Update":
                        file.Updates.Add(SearchCriteria.Parse(value));
                        break;
                }
            }

            return file;
        }
    }
}
