/*
 * Immutable triple naming a script tool, the arguments to pass it, and a file extension.
 */
namespace Talsaria.Helpdesk.Agente.Domain.Model {
    public class ScriptToolInfo {
        public ScriptToolInfo(string tool, string args, string extension) {
            Tool = tool;
            Args = args;
            Extension = extension;
        }
        public string Tool { get; }
        public string Args { get; }
        public string Extension { get; }
    }
}
