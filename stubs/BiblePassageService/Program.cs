// Stands in for the public Bible passage web service (not reachable from these machines):
// GET /data lists the translations, GET /<reference>?translation=<id> answers the passage from verses.json.
using Newtonsoft.Json.Linq;
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;

namespace BiblePassageService
{
    class Program
    {
        static JArray translations;
        /// <summary>
        /// Only one reference with at most one range is accepted, unlike the public service, which
        /// also takes lists such as verses joined by commas.
        /// </summary>
        static Regex referenceRegex = new Regex(@"^\s*(?<book>(\d\s*)?[^\d:]+?)\s*(?<c1>\d{1,3})(:(?<v1>\d{1,3})(-((?<c2>\d{1,3}):)?(?<v2>\d{1,3}))?)?\s*$");

        static void Main(string[] args)
        {
            translations = (JArray)JObject.Parse(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "verses.json")))["translations"];
            string prefix = "http://127.0.0.1:" + args[0] + "/";
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add(prefix);
            listener.Start();
            Console.WriteLine("listening on " + prefix);
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                try
                {
                    string path = Uri.UnescapeDataString(context.Request.RawUrl.Split('?')[0].TrimStart('/').Replace('+', ' '));
                    JObject answer = path == "data" ? Data() : Passage(path, context.Request.QueryString["translation"]);
                    if (answer == null)
                    {
                        context.Response.StatusCode = 404;
                        answer = new JObject { ["error"] = "not found" };
                    }
                    byte[] body = Encoding.UTF8.GetBytes(answer.ToString());
                    context.Response.ContentType = "application/json; charset=utf-8";
                    context.Response.ContentLength64 = body.Length;
                    context.Response.OutputStream.Write(body, 0, body.Length);
                    context.Response.Close();
                }
                catch (Exception ex)
                {
                    Console.WriteLine(context.Request.RawUrl + ": " + ex.Message);
                    context.Response.Abort();
                }
            }
        }

        static JObject Data()
        {
            return new JObject { ["translations"] = new JArray(translations.Select(t => new JObject
            {
                ["identifier"] = t["identifier"],
                ["name"] = t["name"],
                ["language"] = t["language"],
                ["license"] = t["license"]
            })) };
        }

        static JObject Passage(string reference, string translationId)
        {
            // An empty translation gives the first one in verses.json here; the public service
            // defaults to its World English Bible.
            JToken translation = string.IsNullOrEmpty(translationId) ? translations.First
                : translations.FirstOrDefault(t => string.Equals((string)t["identifier"], translationId, StringComparison.OrdinalIgnoreCase));
            Match match = referenceRegex.Match(reference);
            if (translation == null || !match.Success)
                return null;
            string bookName = match.Groups["book"].Value.Trim();
            JProperty book = ((JObject)translation["books"]).Properties()
                .FirstOrDefault(b => b.Name.StartsWith(bookName, StringComparison.OrdinalIgnoreCase));
            if (book == null)
                return null;

            int c1 = int.Parse(match.Groups["c1"].Value);
            int v1 = match.Groups["v1"].Success ? int.Parse(match.Groups["v1"].Value) : 1;
            int c2 = match.Groups["c2"].Success ? int.Parse(match.Groups["c2"].Value) : c1;
            int v2 = match.Groups["v2"].Success ? int.Parse(match.Groups["v2"].Value) : (match.Groups["v1"].Success ? v1 : int.MaxValue);
            JArray verses = new JArray();
            for (int chapter = c1; chapter <= c2; chapter++)
            {
                JObject chapterVerses = (JObject)book.Value[chapter.ToString()];
                if (chapterVerses == null)
                    continue;
                foreach (JProperty verse in chapterVerses.Properties().OrderBy(v => int.Parse(v.Name)))
                {
                    int number = int.Parse(verse.Name);
                    if ((chapter > c1 || number >= v1) && (chapter < c2 || number <= v2))
                        verses.Add(new JObject { ["book_name"] = book.Name, ["chapter"] = chapter, ["verse"] = number, ["text"] = (string)verse.Value + "\n" });
                }
            }
            if (verses.Count == 0)
                return null;

            string canonical = book.Name + " " + c1;
            if (match.Groups["v1"].Success)
                canonical += ":" + v1;
            if (match.Groups["v2"].Success)
                canonical += "-" + (match.Groups["c2"].Success ? c2 + ":" : "") + v2;
            return new JObject
            {
                ["reference"] = canonical,
                ["verses"] = verses,
                ["text"] = string.Concat(verses.Select(v => (string)v["text"])),
                ["translation_id"] = translation["identifier"],
                ["translation_name"] = translation["name"],
                ["translation_note"] = translation["license"]
            };
        }
    }
}
