// Stand-in for the Java beacon SDK (com.syveza.sdk.android) that the Com.Syveza.Sdk.Android binding wraps: the parts
// the heads call, as Java code the host holds (see Runtime/JavaSide.cs). The proximity manager
// connects (OnServiceReadyListener.onServiceReady), and while it scans it reports, every device
// update interval, the beacons in range of the phone (Android.StandIn.Beacons, from
// FENTERIO_BEACONS) that match its iBeacon regions (every beacon when none is set): onRegionEntered / onIBeaconDiscovered /
// onIBeaconsUpdated / onIBeaconLost / onRegionAbandoned, on the UI thread, as the SDK does.
// Bluetooth off: nothing is seen. The SDK's cloud keeps the configuration created for a device
// until the app syncs the device's answer back (without network execute() fails with the
// IOException a phone gets when the cloud cannot be reached); a device connection to a beacon in
// range writes the cloud's secure configuration to that beacon, so the next scan reports it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Android.Runtime;

namespace Android.StandIn
{
	/// <summary>One beacon in range of the phone.</summary>
	public sealed class BeaconReading
	{
		public string ProximityUUID;
		public int Major;
		public int Minor;
		public int Rssi;
		public string UniqueId;
		public int TxPower;
		public bool Shuffled;
	}

	/// <summary>
	/// The beacons in range, set from the environment at start and changeable in a run:
	///   FENTERIO_BEACONS="uuid:major:minor:rssi:uniqueId[:txPower];..."   (none when unset)
	/// </summary>
	public static class Beacons
	{
		static readonly object _lock = new object();
		static List<BeaconReading> _inRange = Parse(System.Environment.GetEnvironmentVariable("FENTERIO_BEACONS"));

		public static List<BeaconReading> Parse(string pValue)
		{
			var cList = new List<BeaconReading>();
			if (string.IsNullOrWhiteSpace(pValue))
				return cList;
			foreach (string cItem in pValue.Split(';'))
			{
				string[] cParts = cItem.Trim().Split(':');
				int cMajor, cMinor, cRssi, cTx = 0;
				if (cParts.Length < 5 || !Guid.TryParse(cParts[0], out _) || !int.TryParse(cParts[1], out cMajor)
					|| !int.TryParse(cParts[2], out cMinor) || !int.TryParse(cParts[3], out cRssi)
					|| (cParts.Length > 5 && !int.TryParse(cParts[5], out cTx)))
					continue;
				cList.Add(new BeaconReading { ProximityUUID = cParts[0].ToLowerInvariant(), Major = cMajor, Minor = cMinor, Rssi = cRssi, UniqueId = cParts[4], TxPower = cTx });
			}
			return cList;
		}

		/// <summary>The beacons in range now (none while Bluetooth is off).</summary>
		public static List<BeaconReading> InRange
		{
			get { lock (_lock) return Host.BluetoothOn ? _inRange.ToList() : new List<BeaconReading>(); }
			set { lock (_lock) _inRange = value?.ToList() ?? new List<BeaconReading>(); }
		}
	}

	static class SyvezaSdk
	{
		const string Pkg = "com/syveza/sdk/android/";
		const int Any = -1;

		internal static void Define()
		{
			JNIEnv.DefineJavaClass(Pkg + "SyvezaSDK").Static("initialize", null, (s, a) => null);

			// ---- the proximity manager ----
			JNIEnv.DefineJavaClass(Pkg + "ble/manager/ProximityManagerFactory").Static("create", null, (s, a) =>
			{
				JavaInstance cManager = JNIEnv.DefineJavaClass(Pkg + "ble/manager/ProximityManager").New();
				cManager["regions"] = new List<JavaInstance>();
				cManager["interval"] = 3000L;
				cManager["spaces"] = JNIEnv.DefineJavaClass(Pkg + "ble/manager/configuration/SpacesConfigurator").New();
				((JavaInstance)cManager["spaces"])["manager"] = cManager;
				cManager["configuration"] = JNIEnv.DefineJavaClass(Pkg + "ble/manager/configuration/GeneralConfigurator").New();
				((JavaInstance)cManager["configuration"])["manager"] = cManager;
				return cManager.Handle;
			});
			JNIEnv.DefineJavaClass(Pkg + "ble/manager/ProximityManager")
				.Method("spaces", null, (s, a) => ((JavaInstance)s["spaces"]).Handle)
				.Method("configuration", null, (s, a) => ((JavaInstance)s["configuration"]).Handle)
				.Method("setIBeaconListener", null, (s, a) => Keep(s, "beaconListener", a))
				.Method("setSpaceListener", null, (s, a) => Keep(s, "spaceListener", a))
				.Method("setSecureProfileListener", null, (s, a) => Keep(s, "secureProfileListener", a))
				.Method("setEddystoneListener", null, (s, a) => Keep(s, "eddystoneListener", a))
				.Method("setScanStatusListener", null, (s, a) => Keep(s, "scanStatusListener", a))
				.Method("isConnected", null, (s, a) => Equals(s["connected"], true))
				.Method("isScanning", null, (s, a) => Equals(s["scanning"], true))
				.Method("connect", null, (s, a) =>
				{
					s["connected"] = true;
					Keep(s, "serviceReadyListener", a);
					IntPtr cListener = JNIEnv.ArgHandle(a, 0);
					Host.Post(() =>
					{
						if (Equals(s["connected"], true))
							Call(cListener, "onServiceReady", "()V");
					});
					return null;
				})
				.Method("disconnect", null, (s, a) => { Stop(s); s["connected"] = false; return null; })
				.Method("stopScanning", null, (s, a) => { Stop(s); return null; })
				.Method("restartScanning", null, (s, a) => { Stop(s); Start(s); return null; })
				.Method("startScanning", null, (s, a) => { Start(s); return null; });
			JNIEnv.DefineJavaClass(Pkg + "ble/manager/configuration/SpacesConfigurator")
				.Method("iBeaconRegions", null, (s, a) =>
				{
					var cManager = (JavaInstance)s["manager"];
					var cItems = JNIEnv.ArgObject(a, 0) as System.Collections.IEnumerable;
					cManager["regions"] = cItems == null ? new List<JavaInstance>()
						: cItems.Cast<object>().Select(i => JNIEnv.GetJavaInstance(((IJavaObject)i).Handle)).Where(r => r != null).ToList();
					return s.Handle;
				})
				.Method("iBeaconRegion", null, (s, a) =>
				{
					var cRegion = JNIEnv.GetJavaInstance(JNIEnv.ArgHandle(a, 0));
					if (cRegion != null)
						((List<JavaInstance>)((JavaInstance)s["manager"])["regions"]).Add(cRegion);
					return s.Handle;
				})
				.Method("eddystoneNamespace", null, (s, a) => s.Handle)
				.Method("eddystoneNamespaces", null, (s, a) => s.Handle);
			JavaClass cGeneral = JNIEnv.DefineJavaClass(Pkg + "ble/manager/configuration/GeneralConfigurator");
			foreach (string cName in new[] { "scanMode", "scanPeriod", "activityCheckConfiguration", "forceScanConfiguration", "cacheFileName",
				"eddystoneFrameTypes", "monitoringEnabled", "monitoringSyncInterval", "resolveShuffledInterval", "rssiCalculator" })
				cGeneral.Method(cName, null, (s, a) => s.Handle);
			cGeneral.Method("deviceUpdateCallbackInterval", null, (s, a) => { ((JavaInstance)s["manager"])["interval"] = JNIEnv.ArgLong(a, 0); return s.Handle; });

			// ---- iBeacon regions and devices ----
			JNIEnv.DefineJavaClass(Pkg + "ble/device/BeaconRegion$Builder")
				.Method("identifier", null, (s, a) => { s["identifier"] = JNIEnv.ArgString(a, 0); return s.Handle; })
				.Method("proximity", null, (s, a) => { s["proximity"] = JNIEnv.ArgString(a, 0); return s.Handle; })
				.Method("major", null, (s, a) => { s["major"] = JNIEnv.ArgInt(a, 0); return s.Handle; })
				.Method("minor", null, (s, a) => { s["minor"] = JNIEnv.ArgInt(a, 0); return s.Handle; })
				.Method("build", null, (s, a) =>
				{
					JavaInstance cRegion = JNIEnv.DefineJavaClass(Pkg + "ble/device/BeaconRegion").New();
					cRegion["identifier"] = s["identifier"];
					cRegion["proximity"] = s["proximity"];
					cRegion["major"] = s["major"] ?? Any;
					cRegion["minor"] = s["minor"] ?? Any;
					return cRegion.Handle;
				});
			JNIEnv.DefineJavaClass(Pkg + "ble/device/BeaconRegion")
				.Method("getIdentifier", null, (s, a) => JNIEnv.NewString((string)s["identifier"]))
				.Method("getProximity", null, (s, a) => NewUuid((string)s["proximity"]))
				.Method("getSecureProximity", null, (s, a) => IntPtr.Zero)
				.Method("getMajor", null, (s, a) => s["major"])
				.Method("getMinor", null, (s, a) => s["minor"]);
			JNIEnv.DefineJavaClass(Pkg + "ble/device/BeaconDevice")
				.Method("getProximityUUID", null, (s, a) => NewUuid(Reading(s).ProximityUUID))
				.Method("getMajor", null, (s, a) => Reading(s).Major)
				.Method("getMinor", null, (s, a) => Reading(s).Minor)
				.Method("getRssi", null, (s, a) => Reading(s).Rssi)
				.Method("getTxPower", null, (s, a) => Reading(s).TxPower)
				.Method("getUniqueId", null, (s, a) => JNIEnv.NewString(Reading(s).UniqueId))
				.Method("getName", null, (s, a) => JNIEnv.NewString(Reading(s).UniqueId))
				.Method("getAddress", null, (s, a) => JNIEnv.NewString(Reading(s).UniqueId))
				.Method("getTimestamp", null, (s, a) => DateTimeOffset.UtcNow.ToUnixTimeMilliseconds())
				.Method("isShuffled", null, (s, a) => Reading(s).Shuffled);

			// ---- the cloud: a configuration created for devices is kept for each of them; the secure
			// form of it is what the device is given, and its answer synced back ends it ----
			JNIEnv.DefineJavaClass(Pkg + "cloud/SyvezaCloudFactory").Static("create", null, (s, a) =>
			{
				JavaInstance cCloud = JNIEnv.DefineJavaClass(Pkg + "cloud/SyvezaCloud").New();
				cCloud["apiKey"] = JNIEnv.ArgString(a, 0);
				return cCloud.Handle;
			});
			JNIEnv.DefineJavaClass(Pkg + "cloud/SyvezaCloud")
				.Method("configs", null, (s, a) => JNIEnv.DefineJavaClass(Pkg + "cloud/api/ConfigsApi").New().Handle)
				.Method("devices", null, (s, a) => JNIEnv.DefineJavaClass(Pkg + "cloud/api/DevicesApi").New().Handle);
			JNIEnv.DefineJavaClass(Pkg + "cloud/api/ConfigsApi")
				.Method("create", null, (s, a) => Request("create", JNIEnv.GetJavaInstance(JNIEnv.ArgHandle(a, 0))))
				.Method("secure", null, (s, a) => Request("secure", null))
				.Method("fetch", null, (s, a) => Request("fetch", null));
			JNIEnv.DefineJavaClass(Pkg + "cloud/api/DevicesApi").Method("applySecureConfigs", null, (s, a) => Request("apply", JNIEnv.ArgObject(a, 0)));
			JavaClass cExecutor = JNIEnv.DefineJavaClass(Pkg + "cloud/api/executor/RequestExecutor");
			foreach (string cName in new[] { "forDevices", "withIds" })
				cExecutor.Method(cName, null, (s, a) => { s["ids"] = Strings(JNIEnv.ArgObject(a, 0)); return s.Handle; });
			cExecutor.Method("withType", null, (s, a) => s.Handle);
			cExecutor.Method("execute", null, (s, a) => Execute(s));
			JNIEnv.DefineJavaClass(Pkg + "cloud/response/paginated/Configs")
				.Method("getConfigsList", null, (s, a) => ((JavaList)s["list"]).Handle);
			JNIEnv.DefineJavaClass(Pkg + "common/model/Config")
				.Method("getSecureRequest", null, (s, a) => JNIEnv.NewString((string)s["secureRequest"]))
				.Method("applySecureResponse", null, (s, a) => { s["secureResponse"] = JNIEnv.ArgString(a, 0); return null; });

			// ---- a device connection: opened to a beacon in range, it writes a secure configuration
			// to it ----
			JNIEnv.DefineJavaClass(Pkg + "ble/connection/SyvezaDeviceConnectionFactory").Static("create", null, (s, a) =>
			{
				JavaInstance cConnection = JNIEnv.DefineJavaClass(Pkg + "ble/connection/SyvezaDeviceConnection").New();
				cConnection["device"] = JNIEnv.GetJavaInstance(JNIEnv.ArgHandle(a, 1));
				Keep(cConnection, "listener", new[] { a[2] });
				return cConnection.Handle;
			});
			JNIEnv.DefineJavaClass(Pkg + "ble/connection/SyvezaDeviceConnection")
				.Method("isConnected", null, (s, a) => Equals(s["connected"], true))
				.Method("connect", null, (s, a) =>
				{
					IntPtr cListener = (IntPtr)s["listener"];
					Host.Post(() =>
					{
						if (Beacon(s) == null)
						{
							Call(cListener, "onErrorOccured", "(I)V", new JValue(133));
							return;
						}
						s["connected"] = true;
						Call(cListener, "onConnectionOpened", "()V");
						JavaInstance cCharacteristics = JNIEnv.DefineJavaClass(Pkg + "common/profile/RemoteBluetoothDevice$Characteristics").New();
						Call(cListener, "onAuthenticationSuccess", "(" + Profile + "RemoteBluetoothDevice$Characteristics;)V", new JValue(cCharacteristics.Handle));
					});
					return true;
				})
				.Method("applySecureConfig", null, (s, a) =>
				{
					string cRequest = JNIEnv.ArgString(a, 0);
					IntPtr cListener = JNIEnv.ArgHandle(a, 1);
					Keep(s, "writeListener", new[] { a[1] });
					Host.Post(() => Write(s, cRequest, cListener));
					return null;
				})
				.Method("close", null, (s, a) =>
				{
					if (Equals(s["connected"], true))
					{
						s["connected"] = false;
						IntPtr cListener = (IntPtr)s["listener"];
						Host.Post(() => Call(cListener, "onDisconnected", "()V"));
					}
					return null;
				});
			JNIEnv.DefineJavaClass(Pkg + "ble/connection/WriteListener$WriteResponse")
				.Method("getExtra", null, (s, a) => JNIEnv.NewString((string)s["extra"]))
				.Method("getUnixTimestamp", null, (s, a) => s["unixTimestamp"]);
			JNIEnv.DefineJavaClass(Pkg + "common/model/Config$Builder")
				.Method("shuffled", null, (s, a) => { s["shuffled"] = JNIEnv.ArgBool(a, 0); return s.Handle; })
				.Method("proximity", null, (s, a) => { s["proximity"] = JNIEnv.ArgString(a, 0); return s.Handle; })
				.Method("major", null, (s, a) => { s["major"] = JNIEnv.ArgInt(a, 0); return s.Handle; })
				.Method("txPower", null, (s, a) => { s["txPower"] = JNIEnv.ArgInt(a, 0); return s.Handle; })
				.Method("build", null, (s, a) =>
				{
					JavaInstance cConfig = JNIEnv.DefineJavaClass(Pkg + "common/model/Config").New();
					foreach (var cField in s.Fields)
						cConfig[cField.Key] = cField.Value;
					return cConfig.Handle;
				});
		}

		/// <summary>The configurations the cloud holds for devices (by unique ID) until their answer is synced.</summary>
		static readonly Dictionary<string, JavaInstance> _cloudConfigs = new Dictionary<string, JavaInstance>();

		static IntPtr Request(string pKind, object pValue)
		{
			JavaInstance cRequest = JNIEnv.DefineJavaClass(Pkg + "cloud/api/executor/RequestExecutor").New();
			cRequest["kind"] = pKind;
			cRequest["value"] = pValue;
			return cRequest.Handle;
		}

		static List<string> Strings(object pValue)
		{
			return pValue is string cOne ? new List<string> { cOne }
				: ((System.Collections.IEnumerable)pValue ?? new string[0]).Cast<object>().Select(i => i.ToString()).ToList();
		}

		/// <summary>
		/// A cloud request. create: the configuration is kept for each device named; secure: the
		/// configurations kept for the devices named, each with the request that device is given;
		/// apply: a configuration the device answered ends what the cloud kept for it.
		/// </summary>
		static object Execute(JavaInstance pRequest)
		{
			if (Host.Network == "none")
				throw new Java.IO.IOException("Unable to resolve host of the beacon cloud: no address associated with hostname");
			var cIds = (List<string>)pRequest["ids"] ?? new List<string>();
			lock (_cloudConfigs)
			{
				switch ((string)pRequest["kind"])
				{
					case "create":
						var cConfig = (JavaInstance)pRequest["value"];
						foreach (string cId in cIds)
						{
							JavaInstance cKept = JNIEnv.DefineJavaClass(Pkg + "common/model/Config").New();
							foreach (var cField in cConfig.Fields)
								cKept[cField.Key] = cField.Value;
							cKept["uniqueId"] = cId;
							cKept["secureRequest"] = string.Join(";", cKept.Fields.Where(f => f.Key != "secureRequest").Select(f => f.Key + "=" + f.Value));
							_cloudConfigs[cId] = cKept;
						}
						return cConfig.Handle;
					case "secure":
						JavaInstance cConfigs = JNIEnv.DefineJavaClass(Pkg + "cloud/response/paginated/Configs").New();
						cConfigs["list"] = new JavaList(cIds.Where(i => _cloudConfigs.ContainsKey(i))
							.Select(i => Java.Lang.Object.GetObject(_cloudConfigs[i].Handle, JniHandleOwnership.DoNotTransfer)).ToList());
						return cConfigs.Handle;
					case "apply":
						foreach (JavaInstance cApplied in ((System.Collections.IEnumerable)pRequest["value"]).Cast<object>()
							.Select(i => JNIEnv.GetJavaInstance(((IJavaObject)i).Handle)).Where(c => c != null))
						{
							string cId = (string)cApplied["uniqueId"];
							JavaInstance cKept;
							if (cId == null || !_cloudConfigs.TryGetValue(cId, out cKept) || cKept != cApplied || (string)cApplied["secureResponse"] != (string)cApplied["secureRequest"])
								throw new Java.IO.IOException("The beacon cloud holds no configuration so answered for " + cId);
							_cloudConfigs.Remove(cId);
						}
						return null;
				}
			}
			return null;
		}

		/// <summary>The beacon in range the connection's device is, or null.</summary>
		static BeaconReading Beacon(JavaInstance pConnection)
		{
			var cDevice = (JavaInstance)pConnection["device"];
			string cId = cDevice == null ? null : Reading(cDevice).UniqueId;
			return Beacons.InRange.FirstOrDefault(b => b.UniqueId == cId);
		}

		/// <summary>
		/// The secure request written to the beacon: it takes it when it is meant for it, and its
		/// answer (what it applied) goes back to the app to be synced with the cloud.
		/// </summary>
		static void Write(JavaInstance pConnection, string pRequest, IntPtr pListener)
		{
			BeaconReading cBeacon = Beacon(pConnection);
			var cValues = (pRequest ?? "").Split(';').Select(p => p.Split(new[] { '=' }, 2)).Where(p => p.Length == 2).ToDictionary(p => p[0], p => p[1]);
			string cId;
			if (!Equals(pConnection["connected"], true) || cBeacon == null || !cValues.TryGetValue("uniqueId", out cId) || cId != cBeacon.UniqueId)
			{
				Call(pListener, "onWriteFailure", "(Lcom/syveza/sdk/android/ble/connection/ErrorCause;)V", new JValue(JNIEnv.DefineJavaClass(Pkg + "ble/connection/ErrorCause").New().Handle));
				return;
			}
			string cValue;
			if (cValues.TryGetValue("proximity", out cValue) && cValue.Length > 0)
				cBeacon.ProximityUUID = cValue.ToLowerInvariant();
			if (cValues.TryGetValue("major", out cValue) && cValue.Length > 0)
				cBeacon.Major = int.Parse(cValue);
			if (cValues.TryGetValue("txPower", out cValue) && cValue.Length > 0)
				cBeacon.TxPower = int.Parse(cValue);
			if (cValues.TryGetValue("shuffled", out cValue))
				cBeacon.Shuffled = bool.Parse(cValue);
			JavaInstance cResponse = JNIEnv.DefineJavaClass(Pkg + "ble/connection/WriteListener$WriteResponse").New();
			cResponse["extra"] = pRequest;
			cResponse["unixTimestamp"] = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
			Call(pListener, "onWriteSuccess", "(Lcom/syveza/sdk/android/ble/connection/WriteListener$WriteResponse;)V", new JValue(cResponse.Handle));
		}

		/// <summary>A listener handed to Java is held by it (a global reference keeps the managed peer).</summary>
		static object Keep(JavaInstance pSelf, string pName, JValue[] pArgs)
		{
			pSelf[pName] = JNIEnv.ArgHandle(pArgs, 0);
			pSelf[pName + "Peer"] = JNIEnv.ArgObject(pArgs, 0);
			return null;
		}

		static BeaconReading Reading(JavaInstance pDevice) => (BeaconReading)pDevice["reading"];

		static IntPtr NewUuid(string pValue)
		{
			if (pValue == null)
				return IntPtr.Zero;
			return JNIEnv.AddLocalRef(Java.Util.UUID.FromString(pValue));
		}

		static void Call(IntPtr pListener, string pName, string pSignature, params JValue[] pArgs)
		{
			if (pListener == IntPtr.Zero)
				return;
			JNIEnv.CallVoidMethod(pListener, JNIEnv.GetMethodID(JNIEnv.GetObjectClass(pListener), pName, pSignature), pArgs);
		}

		static void Start(JavaInstance pManager)
		{
			if (Equals(pManager["scanning"], true))
				return;
			pManager["scanning"] = true;
			long cInterval = Math.Max(100L, (long)pManager["interval"]);
			pManager["timer"] = new Timer(_ => Host.Post(() => Scan(pManager)), null, 0, cInterval);
		}

		static void Stop(JavaInstance pManager)
		{
			pManager["scanning"] = false;
			(pManager["timer"] as Timer)?.Dispose();
			pManager["timer"] = null;
		}

		const string Profile = "Lcom/syveza/sdk/android/common/profile/";

		/// <summary>One scan cycle: the beacons in range matched against each region, reported to the listeners.</summary>
		static void Scan(JavaInstance pManager)
		{
			if (!Equals(pManager["scanning"], true))
				return;
			var cRegions = (List<JavaInstance>)pManager["regions"];
			// No region set: the SDK ranges every iBeacon (its default "everywhere" region).
			if (cRegions.Count == 0)
			{
				if (pManager["everywhere"] == null)
				{
					JavaInstance cEverywhere = JNIEnv.DefineJavaClass(Pkg + "ble/device/BeaconRegion").New();
					cEverywhere["identifier"] = "Everywhere";
					cEverywhere["major"] = Any;
					cEverywhere["minor"] = Any;
					pManager["everywhere"] = cEverywhere;
				}
				cRegions = new List<JavaInstance> { (JavaInstance)pManager["everywhere"] };
			}
			var cSeen = pManager["seen"] as Dictionary<IntPtr, Dictionary<string, JavaInstance>>;
			if (cSeen == null)
				pManager["seen"] = cSeen = new Dictionary<IntPtr, Dictionary<string, JavaInstance>>();
			List<BeaconReading> cInRange = Beacons.InRange;
			IntPtr cBeaconListener = (IntPtr)(pManager["beaconListener"] ?? IntPtr.Zero);
			IntPtr cSpaceListener = (IntPtr)(pManager["spaceListener"] ?? IntPtr.Zero);
			foreach (JavaInstance cRegion in cRegions.ToList())
			{
				Dictionary<string, JavaInstance> cBefore;
				if (!cSeen.TryGetValue(cRegion.Handle, out cBefore))
					cBefore = new Dictionary<string, JavaInstance>();
				var cNow = new Dictionary<string, JavaInstance>();
				foreach (BeaconReading cReading in cInRange.Where(b => Matches(cRegion, b)))
				{
					JavaInstance cDevice;
					if (!cBefore.TryGetValue(cReading.UniqueId, out cDevice))
						cDevice = JNIEnv.DefineJavaClass(Pkg + "ble/device/BeaconDevice").New();
					cDevice["reading"] = cReading;
					cNow[cReading.UniqueId] = cDevice;
				}
				cSeen[cRegion.Handle] = cNow;
				if (cBefore.Count == 0 && cNow.Count > 0)
					Call(cSpaceListener, "onRegionEntered", "(" + Profile + "IBeaconRegion;)V", new JValue(cRegion.Handle));
				foreach (var cNew in cNow.Where(d => !cBefore.ContainsKey(d.Key)))
					Call(cBeaconListener, "onIBeaconDiscovered", "(" + Profile + "IBeaconDevice;" + Profile + "IBeaconRegion;)V", new JValue(cNew.Value.Handle), new JValue(cRegion.Handle));
				if (cNow.Count > 0)
				{
					var cList = new JavaList(cNow.Values.Select(d => new Java.Lang.Object(d.Handle, JniHandleOwnership.DoNotTransfer)).ToList());
					Call(cBeaconListener, "onIBeaconsUpdated", "(Ljava/util/List;" + Profile + "IBeaconRegion;)V", new JValue(cList.Handle), new JValue(cRegion.Handle));
					GC.KeepAlive(cList);
				}
				foreach (var cGone in cBefore.Where(d => !cNow.ContainsKey(d.Key)))
					Call(cBeaconListener, "onIBeaconLost", "(" + Profile + "IBeaconDevice;" + Profile + "IBeaconRegion;)V", new JValue(cGone.Value.Handle), new JValue(cRegion.Handle));
				if (cBefore.Count > 0 && cNow.Count == 0)
					Call(cSpaceListener, "onRegionAbandoned", "(" + Profile + "IBeaconRegion;)V", new JValue(cRegion.Handle));
			}
		}

		static bool Matches(JavaInstance pRegion, BeaconReading pReading)
		{
			string cUuid = (string)pRegion["proximity"];
			int cMajor = (int)pRegion["major"];
			int cMinor = (int)pRegion["minor"];
			return (cUuid == null || string.Equals(cUuid, pReading.ProximityUUID, StringComparison.OrdinalIgnoreCase))
				&& (cMajor == Any || cMajor == pReading.Major)
				&& (cMinor == Any || cMinor == pReading.Minor);
		}
	}
}
