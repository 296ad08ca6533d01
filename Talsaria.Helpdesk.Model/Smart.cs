namespace Talsaria.Helpdesk.Model
{
    /// <summary>
    /// One SMART attribute of a disk: its id, current and worst values, raw data and whether the
    /// drive flags it as failing.
    /// </summary>
    public class Smart
    {
        public Smart(string attribute)
        {
            Attribute = attribute;
        }

        public string Attribute { get; set; }
        public int Current { get; set; }
        public int Worst { get; set; }
        public int Data { get; set; }
        public bool IsOK { get; set; }
    }
}
