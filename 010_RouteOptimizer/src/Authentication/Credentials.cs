namespace RouteOptimizer.Authentication
{
    /// <summary>
    /// Where and as whom a route planner signs in to its optimization service.
    /// </summary>
    public class Credentials
    {
        public string ApiUrl { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }
        public string ApiKey { get; set; }
    }
}
