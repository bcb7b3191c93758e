using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using Xunit;

// every test class drives the one started site and shares the users' browsers: one test at a time
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace bravoDor.Tests
{
    // A browser for the started site: keeps cookies, posts forms back with their hidden fields, follows redirects.
    public class Site
    {
        public static readonly Uri Base = new Uri("http://127.0.0.1:8080/");
        const int TimeoutMs = 60000;

        readonly CookieContainer cookies = new CookieContainer();
        public Uri Url;
        public string Html = "";
        public int Status;

        public const string Password = "Pass@123", Secondary = "sec123";

        // One browser per user for the whole run, shared by every test class: the login refuses a second session of a
        // user whose earlier session still holds its UsersAvailable row.
        static readonly Dictionary<string, Site> browsers = new Dictionary<string, Site>();

        public static Site Of(string user)
        {
            lock (browsers)
            {
                if (!browsers.ContainsKey(user))
                    browsers[user] = new Site();
                return browsers[user];
            }
        }

        // The user's browser, signed in afresh with the start password: it stands on the user's home page.
        public static Site As(string user)
        {
            Site site = Of(user);
            site.Login(user, Password, Secondary);
            return site;
        }

        public static void AssertPageRendered(Site site)
        {
            Assert.True(site.Status == 200, site.Url + " answered " + site.Status + ": " + Excerpt(site.Html));
            Assert.DoesNotContain("Server Error in", site.Html);
            string error = site.TextOf("errmsg");
            Assert.True(string.IsNullOrEmpty(error), site.Url + " shows an error: " + error);
        }

        // Posts the form with the given fields (id, value, id, value, ...) and the clicked button.
        public static void Post(Site site, string button, params string[] fields)
        {
            site.PostBack(Fields(fields), button, false);
        }

        // Posts the fields, the __EVENTTARGET target if given, and the clicked button (as an ImageButton if it is imageButton).
        public static void PostForm(Site site, string target, string button, string imageButton, params string[] pairs)
        {
            Dictionary<string, string> f = Fields(pairs);
            if (target != null)
                f["__EVENTTARGET"] = target;
            site.PostBack(f, button, button == imageButton);
        }

        // The fields given as id, value, id, value, ...
        public static Dictionary<string, string> Fields(params string[] pairs)
        {
            Dictionary<string, string> form = new Dictionary<string, string>();
            for (int i = 0; i < pairs.Length; i += 2)
                form[pairs[i]] = pairs[i + 1];
            return form;
        }

        // The value of an input by id, HTML-decoded unless decode is false; inContainer also finds it inside a naming
        // container (id "Parent_id").
        public static string ValueOf(Site site, string id, bool decode = true, bool inContainer = false)
        {
            Match input = Regex.Match(site.Html, "<input[^>]*\\bid=\"" + (inContainer ? "([^\"]*_)?" : "") + Regex.Escape(id) + "\"[^>]*>");
            string value = Regex.Match(input.Value, "value=\"([^\"]*)\"").Groups[1].Value;
            return decode ? WebUtility.HtmlDecode(value) : value;
        }

        // The message of the page's script alert, else the errmsg label's text.
        public static string Alert(Site site)
        {
            Match m = Regex.Match(site.Html, "alert\\('([^']*)'\\)");
            return m.Success ? m.Groups[1].Value : site.TextOf("errmsg");
        }

        // The items of a followed by those of b.
        public static string[] Join(string[] a, params string[] b)
        {
            string[] all = new string[a.Length + b.Length];
            a.CopyTo(all, 0);
            b.CopyTo(all, a.Length);
            return all;
        }

        // A path under the site's run folder (SITE_RUN, else run/ of the checkout).
        public static string RunFolder(string sub)
        {
            string run = Environment.GetEnvironmentVariable("SITE_RUN");
            if (string.IsNullOrEmpty(run))
            {
                DirectoryInfo dir = new DirectoryInfo(Path.GetDirectoryName(typeof(Site).Assembly.Location));
                while (!Directory.Exists(Path.Combine(dir.FullName, "db/seed")))
                    dir = dir.Parent;
                run = Path.Combine(dir.FullName, "run");
            }
            return Path.Combine(run, sub);
        }

        // Continue with every check item of the auditor's column left ticked: no objection, back to the bill in update mode.
        public static void Continue(Site site)
        {
            Dictionary<string, string> form = new Dictionary<string, string>();
            foreach (Match m in Regex.Matches(site.Html, "<input[^>]*type=\"checkbox\" name=\"([^\"]*)\" checked=\"checked\" />"))
                form[m.Groups[1].Value] = "on";
            site.PostBack(form, "btnContinue", false);
        }

        public static void AssertShows(Site site, params string[] texts)
        {
            foreach (string text in texts)
                Assert.True(site.Html.Contains(text), "expected \"" + text + "\" on " + site.Url + ": " + Excerpt(site.Html));
        }

        public static string Excerpt(string html)
        {
            string text = Regex.Replace(html, "<[^>]*>", " ");
            return text.Length > 600 ? text.Substring(0, 600) : text;
        }

        public static void AssertAt(Site site, params string[] paths)
        {
            foreach (string path in paths)
                if (string.Equals(site.Url.AbsolutePath, path, StringComparison.OrdinalIgnoreCase))
                    return;
            Assert.Fail("expected " + string.Join(" or ", paths) + ", at " + site.Url + " (" + site.TextOf("errmsg") + " " + site.TextOf("lblMessage") + ")");
        }

        public string Get(string path)
        {
            return Send(new Uri(Url ?? Base, path), null);
        }

        // Posts the current page's form: its hidden fields, the given fields (by control id or name) and the clicked
        // button (an ImageButton posts name.x/name.y; a LinkButton is an __EVENTTARGET, see PostEvent).
        public string PostBack(IDictionary<string, string> fields, string button, bool imageButton)
        {
            Dictionary<string, string> form = Hidden(Html);
            if (fields != null)
                foreach (KeyValuePair<string, string> f in fields)
                    form[NameOf(f.Key)] = f.Value;
            if (button != null)
            {
                string name = NameOf(button);
                if (imageButton)
                {
                    form[name + ".x"] = "5";
                    form[name + ".y"] = "5";
                }
                else
                    form[name] = button;
            }
            StringBuilder body = new StringBuilder();
            foreach (KeyValuePair<string, string> f in form)
                body.Append(body.Length == 0 ? "" : "&").Append(WebUtility.UrlEncode(f.Key)).Append('=').Append(WebUtility.UrlEncode(f.Value));
            Match action = Regex.Match(Html, "<form[^>]*\\baction=\"([^\"]*)\"", RegexOptions.IgnoreCase);
            Uri target = action.Success && action.Groups[1].Value.Length > 0 ? new Uri(Url, WebUtility.HtmlDecode(action.Groups[1].Value)) : Url;
            return Send(target, body.ToString());
        }

        // Raises a control's postback event (LinkButton, AutoPostBack) as __doPostBack would.
        public string PostEvent(string controlId, string argument)
        {
            string decoded = WebUtility.HtmlDecode(Html);
            Match m = Regex.Match(decoded, "(?:__doPostBack\\(|WebForm_PostBackOptions\\()[\"']([^\"']*\\b" + Regex.Escape(controlId) + ")[\"']");
            if (!m.Success)
                throw new InvalidOperationException("no postback control " + controlId + " on " + Url);
            Dictionary<string, string> fields = new Dictionary<string, string>();
            fields["__EVENTTARGET"] = m.Groups[1].Value;
            fields["__EVENTARGUMENT"] = argument;
            return PostBack(fields, null, false);
        }

        // The posted name of a control given by its id (inside naming containers the name is "Parent$id").
        public string NameOf(string id)
        {
            Match m = Regex.Match(Html, "name=\"([^\"]*\\$)?" + Regex.Escape(id) + "\"");
            return m.Success ? m.Groups[1].Value + id : id;
        }

        public static Dictionary<string, string> Hidden(string html)
        {
            Dictionary<string, string> form = new Dictionary<string, string>();
            foreach (Match input in Regex.Matches(html, "<input[^>]*type=\"hidden\"[^>]*>", RegexOptions.IgnoreCase))
            {
                Match name = Regex.Match(input.Value, "\\bname=\"([^\"]*)\"");
                Match value = Regex.Match(input.Value, "\\bvalue=\"([^\"]*)\"");
                if (name.Success)
                    form[name.Groups[1].Value] = value.Success ? WebUtility.HtmlDecode(value.Groups[1].Value) : "";
            }
            return form;
        }

        // The text of an element by id, tags removed (e.g. a Label's span).
        public string TextOf(string id)
        {
            Match m = Regex.Match(Html, "<(\\w+)[^>]*\\bid=\"([^\"]*_)?" + Regex.Escape(id) + "\"[^>]*>(.*?)</\\1>", RegexOptions.Singleline);
            return m.Success ? WebUtility.HtmlDecode(Regex.Replace(m.Groups[3].Value, "<[^>]*>", "")).Trim() : null;
        }

        // Posts the current page's form as multipart/form-data with one file (an HtmlInputFile, text content) and the clicked button.
        public string PostFile(IDictionary<string, string> fields, string button, string fileId, string fileName, string content, string type = "application/octet-stream")
        {
            Dictionary<string, string> form = Hidden(Html);
            if (fields != null)
                foreach (KeyValuePair<string, string> f in fields)
                    form[NameOf(f.Key)] = f.Value;
            form[NameOf(button)] = button;
            string boundary = "----" + Guid.NewGuid().ToString("N"), part = "--" + boundary + "\r\nContent-Disposition: form-data; name=\"";
            StringBuilder body = new StringBuilder();
            foreach (KeyValuePair<string, string> f in form)
                body.Append(part).Append(f.Key).Append("\"\r\n\r\n").Append(f.Value).Append("\r\n");
            body.Append(part).Append(NameOf(fileId)).Append("\"; filename=\"").Append(fileName)
                .Append("\"\r\nContent-Type: ").Append(type).Append("\r\n\r\n").Append(content).Append("\r\n--").Append(boundary).Append("--\r\n");
            return Send(Url, body.ToString(), "multipart/form-data; boundary=" + boundary);
        }

        string Send(Uri uri, string body, string contentType = "application/x-www-form-urlencoded")
        {
            CheckListening();
            for (int hops = 0; hops < 10; hops++)
            {
                HttpWebRequest req = (HttpWebRequest)WebRequest.Create(uri);
                req.CookieContainer = cookies;
                req.AllowAutoRedirect = false;
                req.Timeout = TimeoutMs;
                req.ReadWriteTimeout = TimeoutMs;
                if (body != null)
                {
                    req.Method = "POST";
                    req.ContentType = contentType;
                    byte[] bytes = Encoding.UTF8.GetBytes(body);
                    using (Stream s = req.GetRequestStream())
                        s.Write(bytes, 0, bytes.Length);
                }
                HttpWebResponse resp;
                try
                {
                    resp = (HttpWebResponse)req.GetResponse();
                }
                catch (WebException ex)
                {
                    resp = ex.Response as HttpWebResponse;
                    if (resp == null)
                        throw new Exception("no answer from " + uri + ": " + ex.Message, ex);
                }
                using (resp)
                {
                    Status = (int)resp.StatusCode;
                    Url = uri;
                    using (StreamReader r = new StreamReader(resp.GetResponseStream()))
                        Html = r.ReadToEnd();
                    string location = resp.Headers["Location"];
                    if (Status < 300 || Status >= 400 || location == null)
                        return Html;
                    uri = new Uri(uri, location);
                    body = null;
                }
            }
            throw new Exception("too many redirects, last " + uri);
        }

        static bool listening;

        static void CheckListening()
        {
            if (listening)
                return;
            using (TcpClient c = new TcpClient())
            {
                IAsyncResult ar = c.BeginConnect(Base.Host, Base.Port, null, null);
                if (!ar.AsyncWaitHandle.WaitOne(3000) || !c.Connected)
                    throw new Exception("the site is not running at " + Base + " (start it with ./site start)");
                c.EndConnect(ar);
            }
            listening = true;
        }

        // The staff login page: fills the user's three secrets and the captcha shown on the page, then clicks cmdLogin.
        public string Login(string user, string password, string secondary, bool rightCaptcha = true)
        {
            Get("/Admin/login.aspx");
            Match code = Regex.Match(Html, "<span[^>]*class=\"captcha\"[^>]*>([A-Z0-9]+)</span>");
            if (!code.Success)
                throw new Exception("no captcha code on the login page (" + Status + ")");
            string captcha = code.Groups[1].Value;
            if (!rightCaptcha)
                captcha = (captcha[0] == 'A' ? "B" : "A") + captcha.Substring(1);
            Dictionary<string, string> fields = new Dictionary<string, string>();
            fields["txtUserID"] = user;
            fields["txtPassword"] = password;
            fields["txtSecondaryPwd"] = secondary;
            fields["txtimgcode"] = captcha;
            return PostBack(fields, "cmdLogin", true);
        }
    }
}
