// Stand-in for the eFlow client library's transport: JSON over HTTP to the instance stand-in.
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Web.Script.Serialization;
using com.efi.eflow.netclient.exception;

namespace com.efi.eflow.netclient.api
{
    internal static class Http
    {
        internal static readonly JavaScriptSerializer Json = new JavaScriptSerializer();

        static Http()
        {
            // Long polls of consumers and services run beside other calls to the same instance.
            ServicePointManager.DefaultConnectionLimit = 100;
        }

        /// <summary>
        /// Posts the body as JSON to the instance and returns its answer; an error text that it
        /// answers, or an instance that can't be reached, throws.
        /// </summary>
        internal static Dictionary<string, object> Post(string baseUrl, string path, object body, int timeoutSeconds = 10)
        {
            try
            {
                var request = (HttpWebRequest)WebRequest.Create(baseUrl.TrimEnd('/') + "/" + path);
                request.Method = "POST";
                request.ContentType = "application/json";
                request.Proxy = null;
                request.KeepAlive = false;
                request.Timeout = request.ReadWriteTimeout = timeoutSeconds * 1000;
                var bytes = Encoding.UTF8.GetBytes(Json.Serialize(body));
                using (var stream = request.GetRequestStream())
                    stream.Write(bytes, 0, bytes.Length);
                using (var response = request.GetResponse())
                    return Json.Deserialize<Dictionary<string, object>>(Read(response));
            }
            catch (WebException ex) when (ex.Response != null)
            {
                throw new eFlowException(Read(ex.Response));
            }
            catch (System.Exception ex) when (!(ex is eFlowException))
            {
                throw new eFlowException($"Unable to reach {baseUrl}: {ex.Message}");
            }
        }

        private static string Read(WebResponse response)
        {
            using (var reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
                return reader.ReadToEnd();
        }
    }
}
