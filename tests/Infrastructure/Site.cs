using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;

namespace Tests.Infrastructure
{
    /// <summary>
    /// A page as the browser received it.
    /// </summary>
    public class Page
    {
        public Uri Url;
        public string Html;
        public int Status;

        /// <summary>Texts of the alert('...') calls the page runs.</summary>
        public List<string> Alerts =>
            Regex.Matches(Html, @"alert\(\s*['""]((?:[^'""\\]|\\.)*)['""]").Cast<Match>().Select(m => m.Groups[1].Value).ToList();

        /// <summary>Targets of the Redirect('...') / location.href='...' calls the page runs.</summary>
        public List<string> Redirects =>
            Regex.Matches(Html, @"(?:Redirect\(|location\.href\s*=\s*)['""]([^'""]*)['""]").Cast<Match>().Select(m => m.Groups[1].Value).ToList();

        public bool Has(string text) => Html.Contains(text);

        /// <summary>The current value of a form field, as a browser would send it.</summary>
        public string Field(string name) => Site.FormFields(Html).TryGetValue(name, out var v) ? v : null;

        public override string ToString() => Url + "\n" + Html;
    }

    /// <summary>
    /// Drives the started site over HTTP as a browser does: cookies, forms posted back with their
    /// hidden state, redirects followed.
    /// </summary>
    public class Site
    {
        public static readonly Uri Root = new Uri(Environment.GetEnvironmentVariable("CRM_URL") ?? "http://127.0.0.1:8080/");
        readonly CookieContainer cookies = new CookieContainer();

        /// <summary>A browser logged in as the given user (the seed's administrator by default).</summary>
        public static Site LoggedIn(string user = "admin", string password = "admin")
        {
            var site = new Site();
            var page = site.Post(site.Get("Login.aspx"), null, new Dictionary<string, string> { { "txtUserName", user }, { "txtPwd", password } }, "imgBtnLogin");
            if (!page.Has("index.html")) throw new InvalidOperationException("login failed: " + page);
            return site;
        }

        public Page Get(string url) => Send(new Uri(Root, url), "GET", null, null);

        public string Cookie(string name) => cookies.GetCookies(Root)[name]?.Value;

        /// <summary>
        /// Posts the page's form back: every field keeps its value unless given in values; eventTarget
        /// is a control raising a postback (__doPostBack), button the name of a submit or image button.
        /// </summary>
        public Page Post(Page page, string eventTarget = null, IDictionary<string, string> values = null, string button = null, string eventArgument = "")
        {
            var fields = FormFields(page.Html);
            if (values != null) foreach (var kv in values) fields[kv.Key] = kv.Value;
            fields["__EVENTTARGET"] = eventTarget ?? "";
            fields["__EVENTARGUMENT"] = eventArgument;
            if (button != null)
            {
                if (Regex.IsMatch(page.Html, "<input[^>]*type=\"image\"[^>]*name=\"" + Regex.Escape(button) + "\""))
                {
                    fields[button + ".x"] = "5";
                    fields[button + ".y"] = "5";
                }
                else
                {
                    var m = Regex.Match(page.Html, "<input[^>]*name=\"" + Regex.Escape(button) + "\"[^>]*>");
                    fields[button] = m.Success ? Attr(m.Value, "value") ?? "" : "";
                }
            }
            var action = Regex.Match(page.Html, "<form[^>]*action=\"([^\"]*)\"");
            var target = action.Success ? new Uri(page.Url, HttpUtility.HtmlDecode(action.Groups[1].Value)) : page.Url;
            var body = string.Join("&", fields.Select(kv => HttpUtility.UrlEncode(kv.Key) + "=" + HttpUtility.UrlEncode(kv.Value ?? "")));
            return Send(target, "POST", "application/x-www-form-urlencoded", Encoding.UTF8.GetBytes(body));
        }

        /// <summary>Posts the page's form as multipart/form-data with one file in the file field, pressing button.</summary>
        public Page PostFile(Page page, string button, string field, string fileName, string content)
        {
            var boundary = "----" + Guid.NewGuid().ToString("N");
            var body = new StringBuilder();
            var fields = FormFields(page.Html);
            fields[button] = "";
            foreach (var kv in fields)
                body.Append("--" + boundary + "\r\nContent-Disposition: form-data; name=\"" + kv.Key + "\"\r\n\r\n" + kv.Value + "\r\n");
            body.Append("--" + boundary + "\r\nContent-Disposition: form-data; name=\"" + field + "\"; filename=\"" + fileName + "\"\r\nContent-Type: text/plain\r\n\r\n" + content + "\r\n--" + boundary + "--\r\n");
            return Send(page.Url, "POST", "multipart/form-data; boundary=" + boundary, Encoding.UTF8.GetBytes(body.ToString()));
        }

        /// <summary>Calls a page method ([WebMethod]) as the page's script does; returns the "d" value as JSON text.</summary>
        public string PageMethod(string url, string method, string json = "{}")
        {
            var page = Send(new Uri(Root, url + "/" + method), "POST", "application/json; charset=utf-8", Encoding.UTF8.GetBytes(json));
            return page.Html;
        }

        Page Send(Uri url, string method, string contentType, byte[] body)
        {
            bool retried = false;
            for (int hop = 0; ; hop++)
            {
                var req = (HttpWebRequest)WebRequest.Create(url);
                req.Method = method;
                req.CookieContainer = cookies;
                req.AllowAutoRedirect = false;
                req.Timeout = 120000;
                if (body != null)
                {
                    req.ContentType = contentType;
                    using (var s = req.GetRequestStream()) s.Write(body, 0, body.Length);
                }
                HttpWebResponse resp;
                try { resp = (HttpWebResponse)req.GetResponse(); }
                catch (WebException e) when (e.Response != null) { resp = (HttpWebResponse)e.Response; }
                using (resp)
                {
                    var status = (int)resp.StatusCode;
                    if (status >= 300 && status < 400 && resp.Headers["Location"] != null && hop < 10)
                    {
                        url = new Uri(url, resp.Headers["Location"]);
                        method = "GET"; body = null;
                        continue;
                    }
                    string html;
                    using (var r = new StreamReader(resp.GetResponseStream(), Encoding.UTF8)) html = r.ReadToEnd();
                    // The Mono host now and then raises, in a request after one that ended its
                    // response (Response.End, Redirect), that request's thread abort again, as soon
                    // as the page starts: the request is sent once more then.
                    if (status == 500 && !retried && html.Contains("Unable to reset abort because no abort was requested"))
                    {
                        retried = true;
                        continue;
                    }
                    return new Page { Url = url, Html = html, Status = status };
                }
            }
        }

        static string Attr(string tag, string name)
        {
            var m = Regex.Match(tag, "\\s" + name + "=\"([^\"]*)\"", RegexOptions.IgnoreCase);
            return m.Success ? HttpUtility.HtmlDecode(m.Groups[1].Value) : null;
        }

        // A tag whose quoted attribute values may hold '>'.
        const string Tag = "(?:[^>\"']|\"[^\"]*\"|'[^']*')*";

        /// <summary>The fields a browser sends for the first form of the page (no buttons, no disabled fields).</summary>
        public static Dictionary<string, string> FormFields(string html)
        {
            var f = new Dictionary<string, string>();
            foreach (Match m in Regex.Matches(html, "<input" + Tag + ">", RegexOptions.IgnoreCase))
            {
                var name = Attr(m.Value, "name");
                if (name == null || Attr(m.Value, "disabled") != null) continue;
                var type = (Attr(m.Value, "type") ?? "text").ToLowerInvariant();
                if (type == "submit" || type == "image" || type == "button" || type == "file" || type == "reset") continue;
                if ((type == "checkbox" || type == "radio"))
                {
                    if (Regex.IsMatch(m.Value, "\\schecked", RegexOptions.IgnoreCase)) f[name] = Attr(m.Value, "value") ?? "on";
                    continue;
                }
                f[name] = Attr(m.Value, "value") ?? "";
            }
            foreach (Match m in Regex.Matches(html, "<textarea(" + Tag + ")>(.*?)</textarea>", RegexOptions.Singleline | RegexOptions.IgnoreCase))
            {
                var name = Attr(m.Groups[1].Value, "name");
                if (name != null && Attr(m.Groups[1].Value, "disabled") == null) f[name] = HttpUtility.HtmlDecode(m.Groups[2].Value.TrimStart('\r', '\n'));
            }
            foreach (Match m in Regex.Matches(html, "<select(" + Tag + ")>(.*?)</select>", RegexOptions.Singleline | RegexOptions.IgnoreCase))
            {
                var name = Attr(m.Groups[1].Value, "name");
                if (name == null || Attr(m.Groups[1].Value, "disabled") != null) continue;
                var options = Regex.Matches(m.Groups[2].Value, "<option[^>]*>", RegexOptions.IgnoreCase).Cast<Match>().ToList();
                var chosen = options.FirstOrDefault(o => Regex.IsMatch(o.Value, "selected", RegexOptions.IgnoreCase)) ?? options.FirstOrDefault();
                if (chosen != null) f[name] = Attr(chosen.Value, "value") ?? "";
            }
            return f;
        }

        /// <summary>The option values of a select, with their texts.</summary>
        public static Dictionary<string, string> Options(Page page, string name)
        {
            var m = Regex.Match(page.Html, "<select[^>]*name=\"" + Regex.Escape(name) + "\"[^>]*>(.*?)</select>", RegexOptions.Singleline);
            return Regex.Matches(m.Groups[1].Value, "<option[^>]*value=\"([^\"]*)\"[^>]*>([^<]*)</option>").Cast<Match>()
                .GroupBy(o => HttpUtility.HtmlDecode(o.Groups[1].Value)).ToDictionary(g => g.Key, g => HttpUtility.HtmlDecode(g.First().Groups[2].Value));
        }
    }
}
