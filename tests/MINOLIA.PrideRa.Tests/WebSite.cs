using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;

namespace MINOLIA.PrideRa.Tests
{
    /// <summary>
    /// A browser's view of the hosted web site: it keeps the cookies and posts a page's form back
    /// with every field the page rendered, as a browser does.
    /// </summary>
    public class WebSite
    {
        private readonly HttpClient client = new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer() })
        {
            BaseAddress = new Uri(ConfigurationManager.AppSettings["WebSiteUrl"])
        };

        public string Html { get; private set; } = "";
        public Uri Address { get; private set; }
        public HttpResponseMessage Response { get; private set; }

        public void Get(string path)
        {
            Send(new HttpRequestMessage(HttpMethod.Get, path));
        }

        /// <summary>
        /// Posts the current page's form with the fields whose names end with the given keys
        /// changed. A button is clicked by passing its name with its caption; a link button by
        /// passing "__EVENTTARGET". A file is attached under the field whose name ends with
        /// fileField.
        /// </summary>
        public void Post(Dictionary<string, string> changes, string fileField = null, byte[] file = null, string fileName = null)
        {
            Dictionary<string, string> fields = new Dictionary<string, string>();
            foreach (Match input in Regex.Matches(Html, "<input[^>]*>"))
            {
                Dictionary<string, string> attributes = Attributes(input.Value);
                string type = attributes.GetValueOrDefault("type", "text");
                if (attributes.ContainsKey("name") && (type == "text" || type == "hidden" || type == "password" || (type == "checkbox" || type == "radio") && attributes.ContainsKey("checked")))
                    fields[attributes["name"]] = attributes.GetValueOrDefault("value", type == "checkbox" ? "on" : "");
            }
            foreach (KeyValuePair<string, string> change in changes)
                fields[FieldName(change.Key)] = change.Value;

            HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Post, Address);
            if (file == null)
                request.Content = new FormUrlEncodedContent(fields);
            else
            {
                MultipartFormDataContent content = new MultipartFormDataContent();
                foreach (KeyValuePair<string, string> field in fields)
                    content.Add(new StringContent(field.Value), field.Key);
                content.Add(new ByteArrayContent(file), FieldName(fileField), fileName);
                request.Content = content;
            }
            Send(request);
        }

        /// <summary>
        /// The full name of the page's field whose name ends with the key, or the key itself.
        /// </summary>
        private string FieldName(string key)
        {
            Match match = Regex.Match(Html, "name=\"([^\"]*" + Regex.Escape(key) + ")\"");
            return match.Success ? match.Groups[1].Value : key;
        }

        private void Send(HttpRequestMessage request)
        {
            Response = client.SendAsync(request).Result;
            Address = Response.RequestMessage.RequestUri;
            Html = Response.Content.ReadAsStringAsync().Result;
        }

        private static Dictionary<string, string> Attributes(string tag)
        {
            return Regex.Matches(tag, "([\\w-]+)=\"([^\"]*)\"").GroupBy(m => m.Groups[1].Value.ToLower())
                .ToDictionary(g => g.Key, g => WebUtility.HtmlDecode(g.First().Groups[2].Value));
        }
    }
}
