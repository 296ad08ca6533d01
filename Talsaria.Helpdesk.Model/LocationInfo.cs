/*
 * A geographic position as latitude and longitude doubles.
 */
namespace Talsaria.Helpdesk.Model
{
    public class LocationInfo
    {
        public double latitude { get; set; }
        public double longitude { get; set; }
    }
}
