// Stand-in for the crash upload server and the CRCN product preference server, bound to
// 127.0.0.1 on the given port (0 takes a free one; the address is printed).
// Usage: CrashServer <port> <upload folder> [<product>;<version>=<preference> ...]
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json.Nodes;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;

namespace CrashServer
{
    public static class Program
    {
        public static async Task Main(string[] args)
        {
            var preferences = args.Skip(2).Select(entry => entry.Split('=', 2)).ToDictionary(pair => pair[0], pair => pair[1]);
            WebApplication server = await StartAsync(int.Parse(args[0]), args[1], preferences);
            Console.WriteLine("Crash server listening on " + server.Urls.First());
            await server.WaitForShutdownAsync();
        }

        /// <summary>
        /// Starts the server. The upload endpoint stores each uploaded file under its name in the
        /// upload folder and answers "Active" when it stored a non-empty one. The preference
        /// endpoint answers each product and version of the request that the table names with
        /// "&lt;n&gt;_&lt;preference&gt;", n taken from the request's own preference.
        /// </summary>
        public static async Task<WebApplication> StartAsync(int port, string uploadFolder, IDictionary<string, string> preferences)
        {
            Directory.CreateDirectory(uploadFolder);
            WebApplicationBuilder builder = WebApplication.CreateSlimBuilder();
            builder.WebHost.UseUrls("http://127.0.0.1:" + port);
            builder.Logging.ClearProviders();
            WebApplication server = builder.Build();

            server.MapPost("/headlights/FileDataCaptureServlet", async (HttpRequest request) =>
            {
                bool stored = false;
                foreach (IFormFile file in (await request.ReadFormAsync()).Files)
                {
                    using (FileStream output = File.Create(Path.Combine(uploadFolder, Path.GetFileName(file.FileName))))
                    {
                        await file.CopyToAsync(output);
                    }
                    stored |= 0 < file.Length;
                }
                return stored ? "Active" : "Inactive";
            });

            server.MapPost("/crcn/PvbPreference/uwp", async (HttpRequest request) =>
            {
                var answer = new JsonArray();
                foreach (JsonNode product in (await JsonNode.ParseAsync(request.Body)).AsArray())
                {
                    string name = (string)product["product"];
                    string version = (string)product["version"];
                    if (preferences.TryGetValue(name + ";" + version, out string preference))
                    {
                        string number = ((string)product["preferences"] ?? "0").Split('_')[0];
                        answer.Add(new JsonObject { ["product"] = name, ["version"] = version, ["preferences"] = number + "_" + preference });
                    }
                }
                return Results.Text(answer.ToJsonString(), "application/json");
            });

            await server.StartAsync();
            return server;
        }
    }
}
