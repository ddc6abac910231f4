/*
 * Launches the site once per test class that uses it as an xUnit class fixture, by walking up from
 * the test output folder to the folder that holds the run script and starting it there. The
 * constructor then polls the site root every half second through the shared Client until the
 * answer is anything but Bad Gateway, giving up after three minutes or when run exits. Dispose
 * kills run together with every process it started.
 */
using System.Diagnostics;
using System.Net;

namespace GridJsonBinding.Tests;

/// <summary>
/// Starts the site with the repository's ./run, as the README does, and stops it afterwards.
/// </summary>
public sealed class SiteFixture : IDisposable {
    private readonly Process site;

    public HttpClient Client { get; } = new() { BaseAddress = new Uri("http://127.0.0.1:8080/") };

    public SiteFixture() {
        string root = AppContext.BaseDirectory;
        // AppContext.BaseDirectory ends with a separator, so the first step only trims it; at the
        // file system root GetDirectoryName gives null and the search throws.
        while (!File.Exists(Path.Combine(root, "run"))) {
            root = Path.GetDirectoryName(root) ?? throw new InvalidOperationException("no ./run above the tests");
        }
        site = Process.Start(new ProcessStartInfo(Path.Combine(root, "run")) { WorkingDirectory = root })!;
        for (DateTime end = DateTime.Now.AddMinutes(3); ; Thread.Sleep(500)) {
            // A refused connection surfaces through .Result as an AggregateException, which is
            // swallowed so the loop retries after the 500 ms sleep.
            try {
                // nginx answers Bad Gateway until Mono's server listens.
                if (Client.GetAsync("").Result.StatusCode != HttpStatusCode.BadGateway) {
                    return;
                }
            } catch (AggregateException) {
            }
            if (DateTime.Now > end || site.HasExited) {
                // The processes are killed before throwing, since a fixture whose constructor
                // throws is never disposed.
                Dispose();
                throw new TimeoutException("the site did not answer");
            }
        }
    }

    public void Dispose() {
        // Killing the whole tree also stops the servers that run started, not just the script.
        site.Kill(entireProcessTree: true);
        site.WaitForExit();
    }
}
