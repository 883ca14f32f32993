namespace RouteOptimizer.Models
{
    /// <summary>
    /// Outcome of a planner call; Message holds the service's error text when Success is false.
    /// </summary>
    public class Result
    {
        public Result(bool success, string message)
        {
            Success = success;
            Message = message;
        }

        public bool Success { get; private set; }

        public string Message { get; private set; }
    }
}
