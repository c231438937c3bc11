/*
 * Drives the site as a browser would, with one HttpClient per instance that has its own cookie
 * container and automatic redirects turned off. Every call records the raw answer: Status, the
 * resolved Location, the body as Page and Bytes, and the request address as PageUri. Post rebuilds
 * the last page's form from its hidden fields, so callers must load the page whose form they
 * submit first. Hidden, Options and FormAction read that markup with regular expressions that
 * depend on the site's exact attribute order.
 */
using System.Net;
using System.Text.Json;
using System.Text.RegularExpressions;

namespace CommonXIAdmission.Tests;

// Drives the running site as a browser would: keeps cookies, reads a page's hidden fields and posts its form back.
public class Browser
{
    public const string Site = "http://127.0.0.1:8080";
    readonly HttpClient http = new(new HttpClientHandler { AllowAutoRedirect = false, CookieContainer = new CookieContainer(), UseProxy = false });
    public string Page { get; private set; } = "";
    public HttpStatusCode Status { get; private set; }
    /// <summary>
    /// Null when the last answer had no Location header.
    /// </summary>
    public string Location { get; private set; }
    public Uri PageUri { get; private set; }
    /// <summary>
    /// Raw body of the last answer, kept for binary downloads such as the export.
    /// </summary>
    public byte[] Bytes { get; private set; }

    public async Task<string> Get(string url) => await Send(new HttpRequestMessage(HttpMethod.Get, Absolute(url)));

    // Posts the last page's hidden fields with the given ones; multipart when files are given.
    public async Task<string> Post(string url, Dictionary<string, string> fields, Dictionary<string, string> files = null, bool hidden = true)
    {
        // With hidden false only the given fields are sent.
        var all = hidden ? Hidden(Page) : new Dictionary<string, string>();
        // Given fields overwrite hidden fields of the same name.
        foreach (var f in fields) all[f.Key] = f.Value;
        HttpContent content = new FormUrlEncodedContent(all);
        if (files != null)
        {
            var multipart = new MultipartFormDataContent();
            foreach (var f in all) multipart.Add(new StringContent(f.Value), f.Key);
            // Each file entry maps a field name to a file name; every upload carries the same six
            // GIF89a bytes as its content.
            foreach (var f in files) multipart.Add(new ByteArrayContent("GIF89a"u8.ToArray()), f.Key, f.Value);
            content = multipart;
        }
        return await Send(new HttpRequestMessage(HttpMethod.Post, Absolute(url)) { Content = content });
    }

    // Follows the last answer's redirect.
    public async Task<string> Follow() => await Get(Location);

    /// <summary>
    /// An input matches only if type comes before name and value follows later in the tag. A name
    /// seen twice keeps its first value, and names and values are HTML-decoded.
    /// </summary>
    public static Dictionary<string, string> Hidden(string html) =>
        Regex.Matches(html, "<input type=\"hidden\" name=\"([^\"]*)\"[^>]*?value=\"([^\"]*)\"")
            .GroupBy(m => m.Groups[1].Value).ToDictionary(g => WebUtility.HtmlDecode(g.Key), g => WebUtility.HtmlDecode(g.First().Groups[2].Value));

    // The first form's action, as an address resolved against the last page's.
    public string FormAction(string html) => new Uri(PageUri, WebUtility.HtmlDecode(Regex.Match(html, "<form[^>]*action=\"([^\"]*)\"").Groups[1].Value)).ToString();

    // The options of a select list: value and text.
    public static List<(string Value, string Text)> Options(string html, string name) =>
        Regex.Matches(Regex.Match(html, "<select name=\"" + name + "\".*?</select>", RegexOptions.Singleline).Value, "<option[^>]*value=\"([^\"]*)\">([^<]*)</option>")
            .Select(m => (WebUtility.HtmlDecode(m.Groups[1].Value), WebUtility.HtmlDecode(m.Groups[2].Value))).ToList();

    /// <summary>
    /// Uses this instance's client but bypasses Send, so Page, Status and Location stay as they
    /// were.
    /// </summary>
    public async Task<JsonElement> Json(string url) => JsonDocument.Parse(await http.GetStringAsync(url)).RootElement;

    async Task<string> Send(HttpRequestMessage request)
    {
        using var response = await http.SendAsync(request);
        Status = response.StatusCode;
        PageUri = request.RequestUri;
        // A relative Location is resolved against the request address, so a redirect to
        // /Login.aspx after a post to Admin/Admin.aspx becomes Site plus /Login.aspx.
        Location = response.Headers.Location == null ? null : new Uri(request.RequestUri, response.Headers.Location).ToString();
        Bytes = await response.Content.ReadAsByteArrayAsync();
        // Page is the body decoded as UTF-8 even for binary answers; Bytes keeps the raw form.
        Page = System.Text.Encoding.UTF8.GetString(Bytes);
        return Page;
    }

    /// <summary>
    /// Anything starting with http is taken as absolute, which lets Follow pass the absolute
    /// Location straight in. Other paths lose leading slashes and are joined to Site.
    /// </summary>
    static string Absolute(string url) => url.StartsWith("http") ? url : Site + "/" + url.TrimStart('/');
}
