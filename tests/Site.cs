/*
 * Copies src into a fresh temp folder, starts it with the repository's start.sh on a free loopback
 * port, and waits until AboutUs.aspx answers. xUnit shares one instance across the "Site"
 * collection, so every test class there sees the same server and files. Dispose stops the server
 * and deletes the folder after the last test.
 */
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using Xunit;

namespace Cyvotia.Tests;

/// <summary>A copy of src/ served by the project's start script on a free loopback port.</summary>
public sealed class Site : IDisposable
{
    /// <summary>
    /// A new GUID per run keeps concurrent runs from sharing a folder.
    /// </summary>
    public readonly string Folder = Path.Combine(Path.GetTempPath(), "cyvotia-" + Guid.NewGuid().ToString("N"));
    public readonly Uri Root;
    private readonly Process server;

    public Site()
    {
        string repo = AppContext.BaseDirectory;
        // Walks up from the test binaries to the first folder holding start.sh. If none exists,
        // GetDirectoryName eventually returns null and Path.Combine throws instead of looping
        // forever.
        while (!File.Exists(Path.Combine(repo, "start.sh")))
            repo = Path.GetDirectoryName(repo)!;
        Copy(Path.Combine(repo, "src"), Folder);
        // Port 0 lets the OS pick a free port, which is read and then released so the server can
        // bind it.
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        int port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        Root = new Uri($"http://127.0.0.1:{port}/");
        server = Process.Start("bash", $"{Path.Combine(repo, "start.sh")} {port} {Folder}")!;
        using var client = Client();
        // Polls every half second and gives up after three minutes.
        for (var until = DateTime.Now.AddMinutes(3); !Answers(client); Thread.Sleep(500))
            if (DateTime.Now > until)
                throw new TimeoutException("The site did not answer on " + Root);
    }

    private static bool Answers(HttpClient client)
    {
        // Connection failures surface from .Result as AggregateException and count as not ready,
        // as does any non-success status.
        try { return client.GetAsync("AboutUs.aspx").Result.IsSuccessStatusCode; }
        catch (AggregateException) { return false; }
    }

    /// <summary>
    /// Copies recursively, skipping every directory named obj at any depth.
    /// </summary>
    private static void Copy(string from, string to)
    {
        Directory.CreateDirectory(to);
        foreach (var file in Directory.GetFiles(from))
            File.Copy(file, Path.Combine(to, Path.GetFileName(file)));
        foreach (var dir in Directory.GetDirectories(from).Where(d => Path.GetFileName(d) != "obj"))
            Copy(dir, Path.Combine(to, Path.GetFileName(dir)));
    }

    /// <summary>
    /// Each client gets its own cookie container, so a sign-in never leaks to other clients, and
    /// redirects are not followed.
    /// </summary>
    public HttpClient Client() =>
        new(new HttpClientHandler { AllowAutoRedirect = false, CookieContainer = new CookieContainer() }) { BaseAddress = Root };

    public async Task<HttpClient> Admin()
    {
        var client = Client();
        // Signs in with the configured admin credentials, leaving the Admin cookie in this
        // client's container.
        await PostBack(client, "Manager/Login.aspx", ("txtName", "admin"), ("txtPassword", "cyvotia"), ("btnLogin", "登录"));
        return client;
    }

    /// <summary>Posts the form of the page at url as a browser would: its fields as they are, then the given ones.</summary>
    public static async Task<HttpResponseMessage> PostBack(HttpClient client, string url, params (string Name, string Value)[] fields)
    {
        // The page is fetched first so its hidden ASP.NET state fields, such as view state, are
        // posted back.
        string page = await client.GetStringAsync(url);
        var form = new Dictionary<string, string>();
        foreach (Match input in Regex.Matches(page, "<input[^>]*>"))
        {
            var a = Regex.Matches(input.Value, "(\\w+)=\"([^\"]*)\"").ToDictionary(m => m.Groups[1].Value, m => WebUtility.HtmlDecode(m.Groups[2].Value));
            // Submit buttons are left out so that only a button named in fields counts as clicked;
            // radio inputs are kept only when checked.
            if (a.ContainsKey("name") && a.GetValueOrDefault("type") != "submit" && (a.GetValueOrDefault("type") != "radio" || a.ContainsKey("checked")))
                form[a["name"]] = a.GetValueOrDefault("value", "");
        }
        // Textarea text is decoded and stripped of leading line breaks.
        foreach (Match area in Regex.Matches(page, "<textarea[^>]*name=\"([^\"]+)\"[^>]*>(.*?)</textarea>", RegexOptions.Singleline))
            form[area.Groups[1].Value] = WebUtility.HtmlDecode(area.Groups[2].Value).TrimStart('\r', '\n');
        foreach (Match select in Regex.Matches(page, "<select[^>]*name=\"([^\"]+)\"[^>]*>(.*?)</select>", RegexOptions.Singleline))
        {
            // The pattern expects selected before value, as the options are rendered. Without a
            // selected option the first value is used, as a browser would.
            var chosen = Regex.Match(select.Groups[2].Value, "<option selected=\"selected\" value=\"([^\"]*)\"");
            form[select.Groups[1].Value] = (chosen.Success ? chosen : Regex.Match(select.Groups[2].Value, "value=\"([^\"]*)\"")).Groups[1].Value;
        }
        // Given fields override anything read from the page.
        foreach (var (name, value) in fields)
            form[name] = value;
        return await client.PostAsync(url, new FormUrlEncodedContent(form));
    }

    public void Dispose()
    {
        // Sends SIGTERM to the bash process and waits up to ten seconds before deleting the copy.
        Process.Start("kill", $"-TERM {server.Id}").WaitForExit();
        server.WaitForExit(10000);
        Directory.Delete(Folder, true);
    }
}

[CollectionDefinition("Site")]
public class SiteCollection : ICollectionFixture<Site> { }
