// Stand-in for an eFlow instance, which can't be had here: in-memory, HTTP with JSON on localhost,
// one line on standard output for each request that it serves.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using System.Web.Script.Serialization;

namespace eFlowServer
{
    class Program
    {
        private static readonly JavaScriptSerializer json = new JavaScriptSerializer();

        /// <summary>
        /// Arguments: port (default 8081) and name (default "eFlow").
        /// </summary>
        static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 8081;
            var instance = new Instance(args.Length > 1 ? args[1] : "eFlow", $"http://localhost:{port}/messages/");
            var listener = new HttpListener();
            listener.Prefixes.Add($"http://localhost:{port}/");
            listener.Prefixes.Add($"http://127.0.0.1:{port}/");
            listener.Start();
            Console.WriteLine($"eFlow instance {instance.Id} \"{instance.Name}\" on http://localhost:{port}/");
            while (true)
            {
                var context = listener.GetContext();
                new Thread(() => Serve(instance, context)) { IsBackground = true }.Start();
            }
        }

        private static void Serve(Instance instance, HttpListenerContext context)
        {
            var path = context.Request.Url.AbsolutePath.Trim('/');
            string answer;
            int code = 200;
            try
            {
                Dictionary<string, object> body;
                using (var reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
                    body = json.Deserialize<Dictionary<string, object>>(reader.ReadToEnd()) ?? new Dictionary<string, object>();
                string line;
                answer = json.Serialize(instance.Handle(path, body, out line));
                Console.WriteLine($"{path}: {line}");
            }
            catch (Exception ex)
            {
                // Refusals say so; other faults are refused with their own text.
                code = 400;
                answer = ex is Refused ? ex.Message : "Refused: " + ex.Message;
                Console.WriteLine($"{path}: {answer}");
            }
            var bytes = Encoding.UTF8.GetBytes(answer);
            context.Response.StatusCode = code;
            context.Response.ContentType = code == 200 ? "application/json" : "text/plain";
            context.Response.ContentLength64 = bytes.Length;
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }
    }
}
