// Stand-in for the phone the Android heads run on (stubs/Device): it does the host's part of a start
// and no more. It "installs" the head (loads its assembly, building it first when it is not at hand),
// gives the app a fresh data folder, starts the server replacement (stubs/Server) in-process and
// points the app at it with FENTERIO_SERVER_URI, creates the head's launcher activity through the
// Android stand-in (stubs/Android), which runs OnCreate, OnStart and OnResume, and then plays the
// screen and touch in text (see Phone).
//
//   dotnet run --project stubs/Device -- FenteRio        (or NorbeRo, or the path of another head's .csproj)
// options:
//   --server URL     start the server there (default: FENTERIO_SERVER_URI, else http://127.0.0.1:5080,
//                    else a free port)
//   --no-server      start no server; the app uses FENTERIO_SERVER_URI as it is
//   --data DIR       keep the app's data in DIR (default: a new folder each run, a fresh install)
//   --no-build       load the head as last built, without building it
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using Android.StandIn;
using Microsoft.Extensions.Hosting;
using Host = Android.StandIn.Host;

namespace FenteRio.Device
{
	public static class Program
	{
		public static int Main(string[] args)
		{
			string cHeadName = args.FirstOrDefault(a => !a.StartsWith("--", StringComparison.Ordinal) && !IsOptionValue(args, a));
			Head cHead = Head.Find(cHeadName);
			if (cHead == null)
			{
				Console.Error.WriteLine("usage: dotnet run --project stubs/Device -- FenteRio|NorbeRo|HEAD.csproj [--server URL | --no-server] [--data DIR] [--no-build]");
				return 2;
			}

			// Installing the app: its assembly and what it references.
			Assembly cAssembly;
			try
			{
				cAssembly = cHead.Load(!args.Contains("--no-build"), Console.Out);
			}
			catch (Exception ex)
			{
				Console.Error.WriteLine("[phone] " + cHead.Name + " cannot be installed: " + ex.Message);
				return 1;
			}
			Type cLauncher = Phone.FindLauncher(cAssembly);
			if (cLauncher == null)
			{
				Console.Error.WriteLine("[phone] " + cAssembly.GetName().Name + " has no activity with MainLauncher = true");
				return 1;
			}

			// The app's own folders: what Environment.SpecialFolder.Personal and LocalApplicationData
			// give on Android is the app's files folder, so here they lie under a home of its own;
			// external storage is the host's storage root.
			string cData = ArgValue(args, "--data") ?? Path.Combine(Path.GetTempPath(), "fenterio-phone", cHead.Name + "-" + DateTime.UtcNow.ToString("yyyyMMddHHmmss") + "-" + Environment.ProcessId);
			string cHome = Path.Combine(cData, "home");
			string cStorage = Path.Combine(cData, "storage");
			Directory.CreateDirectory(Path.Combine(cHome, "Documents"));
			Directory.CreateDirectory(Path.Combine(cHome, ".local", "share"));
			Directory.CreateDirectory(Path.Combine(cHome, ".config"));
			Directory.CreateDirectory(cStorage);
			Environment.SetEnvironmentVariable("HOME", cHome);
			Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(cHome, ".local", "share"));
			Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(cHome, ".config"));
			Environment.SetEnvironmentVariable("FENTERIO_STORAGE", cStorage);
			Host.StorageRoot = cStorage;
			Console.WriteLine("[phone] " + cHead.Name + " installed; its data: " + cData);

			// The server replacement, for the app's web services.
			Microsoft.AspNetCore.Builder.WebApplication cServer = null;
			if (!args.Contains("--no-server"))
			{
				string cUrl = ArgValue(args, "--server") ?? Environment.GetEnvironmentVariable(FenteRio.Server.Program.ServerUriSetting) ?? FreeUrl(FenteRio.Server.Program.DefaultUrl);
				try
				{
					cServer = FenteRio.Server.Program.Build(new[] { "--urls", cUrl });
					cServer.Start();
				}
				catch (Exception ex)
				{
					Console.Error.WriteLine("[phone] the server replacement cannot start on " + cUrl + ": " + ex.Message);
					return 1;
				}
				Environment.SetEnvironmentVariable(FenteRio.Server.Program.ServerUriSetting, cUrl);
				Console.WriteLine("[phone] server replacement on " + cUrl + " (" + FenteRio.Server.Program.ServerUriSetting + ")");
			}
			else
				Console.WriteLine("[phone] no server started; " + FenteRio.Server.Program.ServerUriSetting + "=" + Environment.GetEnvironmentVariable(FenteRio.Server.Program.ServerUriSetting));

			int cExit = 0;
			using (var cPhone = new Phone(Console.Out) { Echo = Console.IsInputRedirected })
			{
				Console.WriteLine("[phone] starting " + cLauncher.FullName + " (tap N, type N TEXT, enter N, back, ok/cancel/pick N, open N, home, start, screen, help, quit)");
				if (cPhone.Start(cLauncher) == null)
					cExit = 1;
				if (cExit == 0)
				{
					cPhone.Run(Console.In);
					try
					{
						if (Host.TopActivity != null)
							Host.Destroy(Host.TopActivity);
					}
					catch (Exception ex)
					{
						Console.WriteLine("FATAL EXCEPTION: main " + ex);
					}
				}
			}
			if (cServer != null)
				cServer.StopAsync().Wait(TimeSpan.FromSeconds(5));
			// The app's own threads end with it, as its process does on the phone.
			Environment.Exit(cExit);
			return cExit;
		}

		static bool IsOptionValue(string[] args, string pArg)
		{
			int cAt = Array.IndexOf(args, pArg);
			return cAt > 0 && (args[cAt - 1] == "--server" || args[cAt - 1] == "--data");
		}

		static string ArgValue(string[] args, string pName)
		{
			int cAt = Array.IndexOf(args, pName);
			return cAt >= 0 && cAt + 1 < args.Length ? args[cAt + 1] : null;
		}

		/// <summary>The default URL when its port is free, else the same host on a free port.</summary>
		static string FreeUrl(string pDefault)
		{
			var cUri = new Uri(pDefault);
			try
			{
				var cProbe = new TcpListener(IPAddress.Loopback, cUri.Port);
				cProbe.Start();
				cProbe.Stop();
				return pDefault;
			}
			catch (SocketException)
			{
				var cAny = new TcpListener(IPAddress.Loopback, 0);
				cAny.Start();
				int cPort = ((IPEndPoint)cAny.LocalEndpoint).Port;
				cAny.Stop();
				return cUri.Scheme + "://" + cUri.Host + ":" + cPort;
			}
		}
	}
}
