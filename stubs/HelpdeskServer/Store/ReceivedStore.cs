// Stand-in of the helpdesk server: keeps every request and socket message the agents send, so tests
// can read them back (GET /test/received).
using System.Text.Json.Nodes;

namespace HelpdeskServer.Store;

public class ReceivedStore
{
    private readonly List<ReceivedEntry> _entries = new List<ReceivedEntry>();
    private readonly string _file;

    /// <summary>
    /// With a file name, each entry is also appended to that file as one JSON line.
    /// </summary>
    public ReceivedStore(string file)
    {
        _file = string.IsNullOrEmpty(file) ? null : Path.GetFullPath(file);
    }

    public void Add(ReceivedEntry entry)
    {
        lock (_entries)
        {
            _entries.Add(entry);
            if (_file != null)
            {
                File.AppendAllText(_file, entry.ToJson().ToJsonString() + Environment.NewLine);
            }
        }
    }

    /// <summary>
    /// Route and method are matched without regard to case; a null route or method matches all.
    /// </summary>
    public List<ReceivedEntry> Find(string route, string method)
    {
        route = route?.Trim('/');
        lock (_entries)
        {
            return _entries
                .Where(e => route == null || string.Equals(e.Route, route, StringComparison.OrdinalIgnoreCase))
                .Where(e => method == null || string.Equals(e.Method, method, StringComparison.OrdinalIgnoreCase))
                .ToList();
        }
    }

    public void Clear()
    {
        lock (_entries)
        {
            _entries.Clear();
        }
    }
}

public class ReceivedEntry
{
    public string Method { get; set; }
    public string Route { get; set; }
    public string Query { get; set; }
    public string Token { get; set; }
    /// <summary>
    /// The body when it is JSON; otherwise Text holds it as sent.
    /// </summary>
    public JsonNode Body { get; set; }
    public string Text { get; set; }
    public int Status { get; set; }
    public DateTime Time { get; set; } = DateTime.Now;

    public JsonObject ToJson() => new JsonObject
    {
        ["method"] = Method,
        ["route"] = Route,
        ["query"] = Query,
        ["token"] = Token,
        ["body"] = Body?.DeepClone(),
        ["text"] = Text,
        ["status"] = Status,
        ["time"] = Time.ToString("o")
    };
}
