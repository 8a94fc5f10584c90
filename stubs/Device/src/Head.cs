// Part of the phone stand-in (stubs/Device): installing a head on the phone. The head's assembly is
// taken as loaded when the phone was built with it; otherwise its project is built (as an APK would
// be) and its output folder becomes the app's: the assemblies and native libraries the head brings
// are loaded from there, next to the phone's own host stand-in and Xamarin.Forms.
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.Loader;

namespace FenteRio.Device
{
	internal sealed class Head
	{
		public string Name { get; private set; }
		public string AssemblyName { get; private set; }
		/// <summary>The head's project, from the repository root.</summary>
		public string Project { get; private set; }

		static readonly Head[] _heads =
		{
			new Head { Name = "FenteRio", AssemblyName = "FenteRio.Droid", Project = "FenteRio.Droid/FenteRio.Droid.csproj" },
			new Head { Name = "NorbeRo", AssemblyName = "NorbeRo.Droid", Project = "NorbeRo.Droid/NorbeRo.Droid.csproj" },
		};

		internal static Head Find(string pName)
		{
			if (string.IsNullOrEmpty(pName))
				return null;
			if (pName.EndsWith(".csproj", StringComparison.OrdinalIgnoreCase) && File.Exists(pName))
			{
				// Any other head, by its project file.
				string cAssembly = System.Xml.Linq.XDocument.Load(pName).Descendants("AssemblyName").Select(e => e.Value).FirstOrDefault();
				return new Head { Name = Path.GetFileNameWithoutExtension(pName), AssemblyName = cAssembly ?? Path.GetFileNameWithoutExtension(pName), Project = Path.GetFullPath(pName) };
			}
			return _heads.FirstOrDefault(h => string.Equals(h.Name, pName, StringComparison.OrdinalIgnoreCase) || string.Equals(h.AssemblyName, pName, StringComparison.OrdinalIgnoreCase));
		}

		internal Assembly Load(bool pBuild, TextWriter pLog)
		{
			try
			{
				return Assembly.Load(new AssemblyName(AssemblyName));
			}
			catch (FileNotFoundException)
			{
				// Not built with the phone: build the head's project and load it from its output.
			}
			string cRoot = RepositoryRoot();
			if (cRoot == null)
				throw new InvalidOperationException("the repository (FenteRio.sln) is not found from " + Directory.GetCurrentDirectory());
			string cArtifacts = Path.Combine(Path.GetTempPath(), "fenterio-device-heads");
			string cProjectName = Path.GetFileNameWithoutExtension(Project);
			string cOutput = Path.Combine(cArtifacts, "bin", cProjectName, "debug");
			if (pBuild)
			{
				pLog.WriteLine("[phone] building " + Project + " ...");
				pLog.Flush();
				var cStart = new ProcessStartInfo("dotnet") { WorkingDirectory = cRoot, UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true };
				foreach (string cArg in new[] { "build", Path.Combine(cRoot, Project), "--artifacts-path", cArtifacts, "-v", "q", "-nologo", "-clp:NoSummary" })
					cStart.ArgumentList.Add(cArg);
				using (Process cBuild = Process.Start(cStart))
				{
					var cErrors = cBuild.StandardError.ReadToEndAsync();
					string cText = cBuild.StandardOutput.ReadToEnd();
					cBuild.WaitForExit();
					if (cBuild.ExitCode != 0)
					{
						string[] cLines = (cText + cErrors.Result).Split('\n').Where(l => l.Contains(" error ")).Distinct().Take(20).ToArray();
						throw new InvalidOperationException(Project + " does not build:" + Environment.NewLine + string.Join(Environment.NewLine, cLines));
					}
				}
			}
			string cDll = Path.Combine(cOutput, AssemblyName + ".dll");
			if (!File.Exists(cDll))
				throw new FileNotFoundException(cDll + " is not there (build " + Project + ")");
			UseFolder(cOutput);
			return AssemblyLoadContext.Default.LoadFromAssemblyPath(cDll);
		}

		/// <summary>Assemblies and native libraries not found with the phone's own are taken from the app's folder.</summary>
		static void UseFolder(string pFolder)
		{
			AssemblyLoadContext.Default.Resolving += (context, name) =>
			{
				string cPath = Path.Combine(pFolder, name.Name + ".dll");
				return File.Exists(cPath) ? context.LoadFromAssemblyPath(cPath) : null;
			};
			AssemblyLoadContext.Default.ResolvingUnmanagedDll += (assembly, name) =>
			{
				string cRuntimes = Path.Combine(pFolder, "runtimes");
				if (!Directory.Exists(cRuntimes))
					return IntPtr.Zero;
				string cArch = RuntimeInformation.ProcessArchitecture.ToString().ToLowerInvariant();
				string cOs = RuntimeInformation.IsOSPlatform(OSPlatform.Windows) ? "win" : RuntimeInformation.IsOSPlatform(OSPlatform.OSX) ? "osx" : "linux";
				string[] cFiles = { name, "lib" + name + ".so", "lib" + name + ".dylib", name + ".dll", name + ".so" };
				foreach (string cRid in new[] { RuntimeInformation.RuntimeIdentifier, cOs + "-" + cArch })
				{
					foreach (string cFile in cFiles)
					{
						string cPath = Path.Combine(cRuntimes, cRid, "native", cFile);
						if (File.Exists(cPath))
							return NativeLibrary.Load(cPath);
					}
				}
				return IntPtr.Zero;
			};
		}

		static string RepositoryRoot()
		{
			foreach (string cStart in new[] { Directory.GetCurrentDirectory(), AppContext.BaseDirectory })
			{
				for (DirectoryInfo cDir = new DirectoryInfo(cStart); cDir != null; cDir = cDir.Parent)
				{
					if (File.Exists(Path.Combine(cDir.FullName, "FenteRio.sln")))
						return cDir.FullName;
				}
			}
			return null;
		}
	}
}
