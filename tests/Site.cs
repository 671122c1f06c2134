// A browser against the started site: cookies, redirects, forms posted with what a browser would send.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using UglyToad.PdfPig;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Url is the address after any redirects; Html is the response body as text.
/// </summary>
public class Page
{
    public string Url, Html;
    /// <summary>
    /// Drops script blocks first, then replaces each tag with a space and decodes entities, so
    /// words from neighbouring elements stay apart.
    /// </summary>
    public string Text => WebUtility.HtmlDecode(Regex.Replace(Regex.Replace(Html, "(?s)<script.*?</script>", ""), "<[^>]+>", " "));
    /// <summary>
    /// Returns the decoded text up to the next tag after the first attribute value ending in "_" +
    /// id; with no match the group is empty and the result is "".
    /// </summary>
    public string Label(string id) => WebUtility.HtmlDecode(Regex.Match(Html, "_" + id + "\"[^>]*>([^<]*)<").Groups[1].Value);
}

public class Site
{
    /// <summary>
    /// Prefix of the posted names of controls in the content area, e.g. txtName posts as
    /// ctl00$ContentPlaceHolder1$txtName.
    /// </summary>
    public const string P = "ctl00$ContentPlaceHolder1$";
    public static readonly string Base = Environment.GetEnvironmentVariable("SITE_URL") ?? "http://127.0.0.1:8180";
    public static readonly string SiteDir = Environment.GetEnvironmentVariable("SITE_DIR");
    public static readonly string RunDir = Environment.GetEnvironmentVariable("RUN_DIR");
    /// <summary>
    /// One client per test instance keeps the cookie jar, so the session from SignIn carries across
    /// calls; the handler follows redirects, so a page's Url is the final address.
    /// </summary>
    readonly HttpClient client = new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer() }) { Timeout = TimeSpan.FromSeconds(120) };

    // every test starts from the sample data
    public Site()
    {
        // RESTART IDENTITY resets the serial counters, so ids generated during a test start from
        // the same values every time before the sample data is reloaded.
        Sql("TRUNCATE ALARM_COMPANIES, ALARM_LICENSES, ALARM_RESPONSES, ALARM_ACTIONS, ALARM_PAYMENTS, ALARM_NOTES, ALARM_RELATED_NAMES, ALARM_AUDIT_TRAIL, LU2_ALARM_LETTERS, LU2_LICENSE_FEE RESTART IDENTITY");
        Psql("-f", Path.Combine(AppContext.BaseDirectory, "../../../../db/sample-data.sql"));
    }

    public static string Psql(params string[] args)
    {
        var psi = new ProcessStartInfo("psql") { RedirectStandardOutput = true };
        // -At gives bare values with '|' between columns and one row per line; ON_ERROR_STOP makes
        // a failing statement exit nonzero, which the assertion below turns into a failed test.
        foreach (var a in new[] { "-h", "127.0.0.1", "-p", "8181", "-U", "postgres", "-At", "-v", "ON_ERROR_STOP=1" }.Concat(args)) psi.ArgumentList.Add(a);
        using var p = Process.Start(psi);
        // Reads all output before waiting, so a full pipe cannot stall psql while the test waits
        // for it to exit.
        string output = p.StandardOutput.ReadToEnd();
        p.WaitForExit();
        Assert.Equal(0, p.ExitCode);
        return output.Trim();
    }

    public static string Sql(string sql) => Psql("-c", sql);

    public Page Get(string path)
    {
        // Absolute URLs are used as given; other paths are appended to Base.
        var r = client.GetAsync(path.StartsWith("http") ? path : Base + path).Result;
        return new Page { Url = r.RequestMessage.RequestUri.ToString(), Html = r.Content.ReadAsStringAsync().Result };
    }

    public static Dictionary<string, string> Form(string html)
    {
        var form = new Dictionary<string, string>();
        Func<string, Dictionary<string, string>> attrs = tag => Regex.Matches(tag, "([\\w-]+)=\"([^\"]*)\"").ToDictionary(m => m.Groups[1].Value, m => WebUtility.HtmlDecode(m.Groups[2].Value));
        foreach (Match m in Regex.Matches(html, "<input [^>]*>"))
        {
            var a = attrs(m.Value);
            if (!a.ContainsKey("name") || a.ContainsKey("disabled")) continue;
            // Keeps only the inputs a browser posts by default: hidden, text, password and ticked
            // checkboxes, with "on" for a checkbox that has no value. Buttons are left out so each
            // Submit adds the one pressed.
            if (a["type"] == "hidden" || a["type"] == "text" || a["type"] == "password" || (a["type"] == "checkbox" && a.ContainsKey("checked")))
                form[a["name"]] = a.GetValueOrDefault("value", a["type"] == "checkbox" ? "on" : "");
        }
        foreach (Match m in Regex.Matches(html, "(?s)<select name=\"([^\"]+)\".*?</select>"))
        {
            var options = Regex.Matches(m.Value, "<option [^>]*>").Select(o => attrs(o.Value)).ToList();
            // The option marked selected, or else the first, as a browser would post.
            var chosen = options.FirstOrDefault(o => o.ContainsKey("selected")) ?? options.FirstOrDefault();
            if (chosen != null) form[m.Groups[1].Value] = chosen["value"];
        }
        foreach (Match m in Regex.Matches(html, "(?s)<textarea name=\"([^\"]+)\"[^>]*>(.*?)</textarea>"))
            form[m.Groups[1].Value] = WebUtility.HtmlDecode(m.Groups[2].Value).TrimStart('\r', '\n');
        return form;
    }

    // posts the page's form back with the fields changed (names without the content prefix get it)
    public Page Submit(Page page, params (string name, string value)[] fields)
    {
        var form = Form(page.Html);
        // Names starting with '_' such as __EVENTTARGET, or already holding '$', are kept whole;
        // others get P. A later pair overwrites an earlier one with the same name.
        foreach (var (name, value) in fields) form[name.StartsWith("_") || name.Contains('$') ? name : P + name] = value;
        // Posts back to the page's own final URL, as an ASP.NET form does.
        var r = client.PostAsync(page.Url, new FormUrlEncodedContent(form)).Result;
        return new Page { Url = r.RequestMessage.RequestUri.ToString(), Html = r.Content.ReadAsStringAsync().Result };
    }

    public Page SignIn(string account = "AC100", string password = "secret123") =>
        Submit(Get("/ac/Default.aspx"), ("txtAccount", account), ("txtPassword", password), ("btnSubmit", "Sign in"));

    // the PDF that a page shows in its report window
    public string Pdf(Page page)
    {
        // The first iframe's src is appended to Base, so it must be a path from the site root; an
        // empty match fails the assertion below.
        string src = Regex.Match(page.Html, "<iframe src=\"([^\"]+)\"").Groups[1].Value;
        Assert.NotEqual("", src);
        return PdfText(client.GetByteArrayAsync(Base + src).Result);
    }

    public static string PdfText(byte[] pdf)
    {
        using var doc = PdfDocument.Open(pdf);
        // Words from every page, joined by newlines, so the tests match across them with \s+.
        return string.Join("\n", doc.GetPages().SelectMany(p => p.GetWords()).Select(w => w.Text));
    }

    public byte[] Bytes(string path) => client.GetByteArrayAsync(Base + path).Result;

    public Page Search(string radio, string term)
    {
        var page = Get("/ac/acSearch.aspx");
        // The first post acts as the radio's postback by naming it in __EVENTTARGET; the second
        // sends the term with the submit button.
        page = Submit(page, ("GSearch", radio), ("__EVENTTARGET", P + radio));
        return Submit(page, ("GSearch", radio), ("txtSearch", term), ("btnSubmit", ""));
    }
}
