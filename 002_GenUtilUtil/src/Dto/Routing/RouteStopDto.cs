namespace GenUtil.Dto.Routing
{
    /// <summary>
    /// A stop of a route as the routing service writes it: "type{#}description", e.g.
    /// "Address{#}100 Main St, Toronto". StopType is the stop's role (origin, via, destination).
    /// </summary>
    public class RouteStopDto
    {
        public string routetype { get; set; }
        public string fullStopString { get; set; }
        public string StopType { get; set; }

        public static RouteStopDto setStringObject(string stop)
        {
            string[] parts = stop.Split(new string[] { "{#}" }, System.StringSplitOptions.None);
            return new RouteStopDto { routetype = parts[0], fullStopString = parts.Length > 1 ? parts[1] : "" };
        }
    }
}
