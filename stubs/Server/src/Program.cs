// Stand-in for the vendor's web services the app calls (the central registration service, the
// client farm lookup, the client's time-clock web API and the HR services): a small ASP.NET Core
// server on 127.0.0.1 that answers every base URI family under one origin, from seed.json.
//
// Start: dotnet run --project stubs/Server -- --urls http://127.0.0.1:5080
// (or set FENTERIO_SERVER_URI=http://127.0.0.1:5080 for both the server and the app).
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;

namespace FenteRio.Server
{
    public class Program
    {
        /// <summary>The setting the app reads for the server's base URI; the server listens there when no --urls is given.</summary>
        public const string ServerUriSetting = "FENTERIO_SERVER_URI";
        public const string SeedSetting = "FENTERIO_SERVER_SEED";
        public const string DefaultUrl = "http://127.0.0.1:5080";

        public static void Main(string[] args)
        {
            WebApplication app = Build(args);
            app.Start();
            Console.WriteLine("[server] listening on " + string.Join(", ", app.Urls) + " (set " + ServerUriSetting + " to this for the app)");
            app.WaitForShutdown();
        }

        /// <summary>
        /// Builds the server. args may hold --urls URL and --seed PATH; pState replaces the state
        /// made from the seed file (tests pass their own).
        /// </summary>
        public static WebApplication Build(string[] args, ServerState pState = null)
        {
            string cUrls = ArgValue(args, "--urls")
                           ?? Environment.GetEnvironmentVariable("ASPNETCORE_URLS")
                           ?? Environment.GetEnvironmentVariable(ServerUriSetting)
                           ?? DefaultUrl;
            string cSeed = ArgValue(args, "--seed")
                           ?? Environment.GetEnvironmentVariable(SeedSetting)
                           ?? Path.Combine(AppContext.BaseDirectory, "seed.json");

            WebApplicationBuilder builder = WebApplication.CreateBuilder(new WebApplicationOptions
            {
                Args = args.Where(a => a != null).ToArray(),
                ContentRootPath = AppContext.BaseDirectory
            });
            builder.Logging.ClearProviders();
            builder.WebHost.UseUrls(cUrls.TrimEnd('/'));

            ServerState oState = pState ?? new ServerState(Seed.Load(cSeed));
            Routes oRoutes = new Routes(oState);

            WebApplication app = builder.Build();
            app.Run(async (HttpContext context) => await oRoutes.HandleAsync(context));
            return app;
        }

        private static string ArgValue(string[] args, string pName)
        {
            for (int i = 0; i < args.Length - 1; i++)
            {
                if (string.Equals(args[i], pName, StringComparison.OrdinalIgnoreCase))
                    return args[i + 1];
            }
            string cPrefix = pName + "=";
            return args.FirstOrDefault(a => a.StartsWith(cPrefix, StringComparison.OrdinalIgnoreCase))?.Substring(cPrefix.Length);
        }
    }
}
