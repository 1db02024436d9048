/*
 * Copies the site's source tree to a fresh temporary directory, starts it on a free loopback port
 * through the start script, and waits until the page answers. Sql runs statements on the copy's
 * database with the sqlite3 tool, and Dispose stops the server and deletes the copy. Browser keeps
 * the last HTML it got and rebuilds each post from that page's fields.
 */
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using System.Text.RegularExpressions;

/// <summary>
/// Serves a copy of the built site, with a fresh database, through the project's start script.
/// </summary>
public sealed class Site : IDisposable
{
    /// <summary>
    /// A GUID in the name keeps each fixture in its own directory.
    /// </summary>
    public readonly string Dir = Path.Combine(Path.GetTempPath(), "changeptn-" + Guid.NewGuid().ToString("N"));
    public readonly string Url;
    readonly Process server;

    public Site()
    {
        // The source tree is found four directory levels above the test binaries.
        string src = Path.GetFullPath(Path.Combine(AppContext.BaseDirectory, "../../../../src"));
        foreach (string file in Directory.GetFiles(src, "*", SearchOption.AllDirectories))
        {
            string copy = Path.Combine(Dir, Path.GetRelativePath(src, file));
            // Build output, databases and logs are skipped, so the copy starts with no earlier
            // database or error.log.
            if (copy.Contains("/obj/") || copy.EndsWith(".db") || copy.EndsWith(".log")) continue;
            Directory.CreateDirectory(Path.GetDirectoryName(copy));
            File.Copy(file, copy);
        }
        // Binding to port 0 lets the system pick a free port, which the listener then releases for
        // the server.
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        int port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        Url = $"http://127.0.0.1:{port}/ChangePTNM.aspx";
        server = Process.Start(Path.Combine(src, "../start"), $"{Dir} {port}");
        using var http = new HttpClient();
        // Polls every half second for up to 120 tries; failed connections surface from Result as
        // AggregateException and are ignored.
        for (int i = 0; i < 120; i++, Thread.Sleep(500))
        {
            try { if (http.GetAsync(Url).Result.IsSuccessStatusCode) return; } catch (AggregateException) { }
        }
        throw new TimeoutException(Url);
    }

    /// <summary>Runs SQL on the copy's database; what it prints.</summary>
    public string Sql(string sql)
    {
        // sqlite3 prints each row with its columns joined by pipes.
        var run = Process.Start(new ProcessStartInfo("sqlite3", new[] { Path.Combine(Dir, "App_Data/ChangePTN.db"), sql }) { RedirectStandardOutput = true });
        string output = run.StandardOutput.ReadToEnd().Trim();
        run.WaitForExit();
        return output;
    }

    public void Dispose()
    {
        // Kill(true) stops the whole process tree, including the server the script launched.
        server.Kill(true);
        Directory.Delete(Dir, true);
    }
}

/// <summary>
/// One visitor of the page: its cookies, and the form it last got back.
/// </summary>
public sealed class Browser
{
    readonly HttpClient http = new HttpClient();
    readonly string url;
    public string Html;

    public Browser(Site site, string agent = "Mozilla/5.0 (X11; Linux x86_64) Chrome/120.0")
    {
        url = site.Url;
        http.DefaultRequestHeaders.UserAgent.ParseAdd(agent);
        Html = http.GetStringAsync(url).Result;
    }

    /// <summary>Posts the form back, as a browser does, with the named fields changed.</summary>
    public void Post(params string[] changes)
    {
        var form = new Dictionary<string, string>();
        // Only hidden and text inputs are collected, view state among them, so no button is posted
        // unless named in changes; that is how each post picks one button.
        foreach (Match input in Regex.Matches(Html, "<input type=\"(?:hidden|text)\"[^>]*>"))
            form[Attr(input.Value, "name")] = Attr(input.Value, "value");
        foreach (Match select in Regex.Matches(Html, "<select name=\"([^\"]*)\".*?</select>", RegexOptions.Singleline))
            form[select.Groups[1].Value] = Attr(Regex.Match(select.Value, "<option selected=\"selected\"[^>]*>").Value, "value");
        // changes alternates name and value, and its pairs override what the page had.
        for (int i = 0; i < changes.Length; i += 2)
            form[changes[i]] = changes[i + 1];
        Html = http.PostAsync(url, new FormUrlEncodedContent(form)).Result.Content.ReadAsStringAsync().Result;
    }

    public string Value(string name) => Attr(Regex.Match(Html, $"<input[^>]* name=\"{Regex.Escape(name)}\"[^>]*>").Value, "value");

    /// <summary>
    /// Reads the element's text only up to its first inner tag, HTML-decoded; an id not found gives
    /// empty text.
    /// </summary>
    public string Text(string id) => WebUtility.HtmlDecode(Regex.Match(Html, $"id=\"{id}\"[^>]*>([^<]*)<").Groups[1].Value);

    static string Attr(string tag, string name) => WebUtility.HtmlDecode(Regex.Match(tag, $" {name}=\"([^\"]*)\"").Groups[1].Value);
}
