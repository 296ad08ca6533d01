namespace Talsaria.Helpdesk.Model
{
    /// <summary>
    /// Paging of a list answer: the current and last page, and the positions of the first and
    /// last item shown out of the total.
    /// </summary>
    public class Paginate
    {
        public int current_page { get; set; }
        public int last_page { get; set; }
        public int from { get; set; }
        public int to { get; set; }
        public int total { get; set; }
    }
}
