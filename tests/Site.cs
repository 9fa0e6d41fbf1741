using System.Diagnostics;

namespace SpaceLaunch.Tests
{
    /// <summary>
    /// Starts the site with the README's start command, waits until it answers, and afterwards ends
    /// every process that the command started.
    /// </summary>
    public sealed class Site : IDisposable
    {
        public const string Url = "http://127.0.0.1:8080";
        public static readonly string Root = Path.GetFullPath("../../../../", AppContext.BaseDirectory);
        private readonly Process start = Process.Start("bash", Root + "start.sh");

        public Site()
        {
            using var client = new HttpClient();
            for (var waited = Stopwatch.StartNew(); waited.Elapsed < TimeSpan.FromMinutes(5); Thread.Sleep(1000))
            {
                try
                {
                    if (client.GetAsync(Url + "/About.aspx").Result.IsSuccessStatusCode)
                        return;
                }
                catch (AggregateException)
                {
                }
            }
        }

        public void Dispose()
        {
            start.Kill(true);
        }
    }
}
