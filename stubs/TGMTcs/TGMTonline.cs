// Stand-in for the maker's TGMTcs library (not to be had): written from its callers in this repo.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;

namespace TGMTcs
{
    public class TGMTonline
    {
        /// <summary>
        /// Posts the fields form-encoded and waits for the answer; the callback gets the status
        /// code and the body, or 0 and the error when no answer came.
        /// </summary>
        public static void SendPOSTrequest(string url, Dictionary<string, string> fields, Action<int, string> callback)
        {
            int status;
            string body;
            try
            {
                byte[] data = Encoding.UTF8.GetBytes(string.Join("&", fields.Select(f => Uri.EscapeDataString(f.Key) + "=" + Uri.EscapeDataString(f.Value ?? ""))));
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
                request.Method = "POST";
                request.ContentType = "application/x-www-form-urlencoded";
                request.Timeout = 10000;
                using (Stream stream = request.GetRequestStream())
                    stream.Write(data, 0, data.Length);
                using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                    status = Read(response, out body);
            }
            catch (WebException ex) when (ex.Response != null)
            {
                using (HttpWebResponse response = (HttpWebResponse)ex.Response)
                    status = Read(response, out body);
            }
            catch (Exception ex)
            {
                status = 0;
                body = ex.Message;
            }
            callback?.Invoke(status, body);
        }

        static int Read(HttpWebResponse response, out string body)
        {
            using (StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
                body = reader.ReadToEnd();
            return (int)response.StatusCode;
        }
    }
}
