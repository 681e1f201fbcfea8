// Stand-in for TallaLor's web API server, which can't be had here: the five endpoints that TallaLor
// posts to, with the data in memory, seeded from a JSON file.
using System;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Web;
using Newtonsoft.Json.Linq;

namespace ApiServer
{
    static class Program
    {
        static JObject s_data;

        /// <summary>
        /// ApiServer.exe [config.ini] [seed.json]: listens at the host and port that TallaLor's
        /// config.ini names, which should be this machine (http://127.0.0.1 or http://localhost).
        /// </summary>
        static void Main(string[] args)
        {
            string[] config = File.ReadAllLines(args.Length > 0 ? args[0] : "config.ini");
            string host = Setting(config, "host", "http://localhost");
            string port = Setting(config, "port", "80");
            s_data = JObject.Parse(File.ReadAllText(args.Length > 1 ? args[1] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "seed.json"), Encoding.UTF8));

            HttpListener listener = new HttpListener();
            listener.Prefixes.Add(host.TrimEnd('/') + ":" + port + "/api/");
            listener.Start();
            Console.WriteLine("Listening on " + host + ":" + port + "/api/");
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                int status = 200;
                string body;
                try
                {
                    string text = new StreamReader(context.Request.InputStream, Encoding.UTF8).ReadToEnd();
                    body = Handle(context.Request.Url.AbsolutePath, HttpUtility.ParseQueryString(text), ref status);
                }
                catch (Exception ex)
                {
                    status = 400;
                    body = ex.Message;
                }
                Console.WriteLine(status + " " + context.Request.Url.AbsolutePath);
                byte[] bytes = Encoding.UTF8.GetBytes(body);
                context.Response.StatusCode = status;
                context.Response.ContentType = status == 200 ? "application/json; charset=utf-8" : "text/plain; charset=utf-8";
                context.Response.ContentLength64 = bytes.Length;
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                context.Response.Close();
            }
        }

        static string Setting(string[] lines, string key, string defaultValue)
        {
            string line = lines.FirstOrDefault(l => l.Trim().StartsWith(key + "=", StringComparison.OrdinalIgnoreCase));
            return line == null ? defaultValue : line.Substring(line.IndexOf('=') + 1).Trim();
        }

        static string Handle(string path, NameValueCollection form, ref int status)
        {
            if (form["secretkey"] != (string)s_data["secretKey"])
            {
                status = 401;
                return "Wrong secret key";
            }
            JArray persons = (JArray)s_data["persons"];
            switch (path)
            {
                case "/api/persongroup/getList":
                    return s_data["groups"].ToString();
                case "/api/device/getList":
                    return s_data["devices"].ToString();
                case "/api/person/find":
                    string search = form["search_string"] ?? "";
                    return new JArray(persons.Where(p => ((string)p["fullName"]).IndexOf(search, StringComparison.OrdinalIgnoreCase) >= 0
                        || ((string)p["cmnd"]).Contains(search))).ToString();
                case "/api/person/add":
                    JObject added = new JObject(new JProperty("_id", new JObject(new JProperty("$oid", Guid.NewGuid().ToString("N").Substring(0, 24)))));
                    persons.Add(Fill(added, form));
                    return added.ToString();
                case "/api/person/update":
                    JObject person = (JObject)persons.FirstOrDefault(p => (string)p["_id"]["$oid"] == form["pk"]);
                    if (person != null)
                        return Fill(person, form).ToString();
                    status = 404;
                    return "No person " + form["pk"];
                default:
                    status = 404;
                    return "No such call";
            }
        }

        /// <summary>
        /// Takes the person's fields from the form; dates come as yyyy-MM-dd and are kept as
        /// {"$date": milliseconds}, as the person records are read back.
        /// </summary>
        static JObject Fill(JObject person, NameValueCollection form)
        {
            foreach (string key in new[] { "fullName", "gender", "cmnd", "address", "groupName", "group_pk" })
                person[key] = form[key] ?? "";
            foreach (string key in new[] { "birthday", "lastTimeAppear" })
            {
                DateTime date;
                if (DateTime.TryParseExact(form[key], "yyyy-MM-dd", null, System.Globalization.DateTimeStyles.AssumeUniversal | System.Globalization.DateTimeStyles.AdjustToUniversal, out date) && date.Year > 1)
                    person[key] = new JObject(new JProperty("$date", new DateTimeOffset(date).ToUnixTimeMilliseconds()));
            }
            return person;
        }
    }
}
