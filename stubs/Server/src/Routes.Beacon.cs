// Part of the stand-in for the vendor's web services: the punch beacons of the seed data. Each
// beacon (UUID, major ID, serial number) is bound to a group value (its location); every employee
// gets the company's beacons in the mobile access (the multi auto-punch beacon lists the app
// reads), and a punch posted for a beacon (Punch/AutoPostPunch with UUID and MajorID) is taken at
// its location (and checked against that location's geofence with the GPS position sent).
using System;
using System.Collections.Generic;
using System.Linq;

namespace FenteRio.Server
{
    public partial class SeedCompany
    {
        public List<SeedBeacon> beacons { get; set; } = new List<SeedBeacon>();
    }

    public class SeedBeacon
    {
        public string uuid { get; set; }
        public int major { get; set; }
        public string serialNumber { get; set; }
        public string description { get; set; }
        /// <summary>Function key code: 54 moves the employee to the beacon's group value (auto transfer); any other punches.</summary>
        public int function { get; set; }
        public int groupValueSeq { get; set; }
        /// <summary>Minutes after a punch before the beacon punches again.</summary>
        public int elapsedTime { get; set; }
    }

    public partial class Routes
    {
        /// <summary>
        /// The company's beacons, in the employee access's multi auto-punch lists: UUIDs
        /// comma-separated, every other field one ';' group per UUID whose items are comma-separated.
        /// </summary>
        private static void BeaconAccessOf(SeedCompany pCompany, SeedEmployee pEmployee, FenteRio.Data.Models.Base.AccessModel.Access pAccess)
        {
            if (pEmployee == null)
                return;
            SeedBeacon[] aBeacons = pCompany.beacons.ToArray();
            if (aBeacons.Length == 0)
                return;
            // The phone's GPS position goes with a beacon punch when a beacon's location has a geofence.
            pAccess.lGPSLocationTracking = aBeacons.Any(b => pCompany.FindGroupValue(b.groupValueSeq)?.latitude != null);
            var lByUuid = aBeacons.GroupBy(b => b.uuid.ToLowerInvariant()).ToList();
            string Join(Func<SeedBeacon, string> pField) => string.Join(";", lByUuid.Select(g => string.Join(",", g.Select(pField))));
            pAccess.lBeaconEnabled = true;
            pAccess.nBeaconTriggerDistance = 0;
            pAccess.cMultiAutoPunchBeaconUUID = string.Join(",", lByUuid.Select(g => g.Key));
            pAccess.cMultiAutoPunchBeaconMajorID = Join(b => b.major.ToString());
            pAccess.cMultiAutoPunchBeaconSerialNumber = Join(b => b.serialNumber);
            pAccess.cMultiAutoPunchBeaconDescription = Join(b => b.description);
            pAccess.cMultiAutoPunchBeaconFunction = Join(b => b.function.ToString());
            pAccess.cMultiAutoPunchBeaconGroup = Join(b => pCompany.GroupOf(pCompany.FindGroupValue(b.groupValueSeq))?.groupNumber.ToString() ?? "");
            pAccess.cMultiAutoPunchBeaconGroupValue = Join(b => pCompany.FindGroupValue(b.groupValueSeq)?.value ?? "");
            pAccess.cMultiAutoPunchBeaconElapsedTime = Join(b => b.elapsedTime.ToString());
        }

        /// <summary>
        /// The group slots of a punch posted for a beacon (UUID and MajorID): the beacon's group value
        /// fills its group's slot. Without a beacon of the company the slots stay as sent.
        /// </summary>
        private static string BeaconGroups(Call pCall, Session pSession, string pGroups)
        {
            string cUuid = pCall.Get("UUID");
            string cMajor = pCall.Get("MajorID");
            if (string.IsNullOrEmpty(cUuid) || string.IsNullOrEmpty(cMajor))
                return pGroups;
            SeedCompany oCompany = pSession.Company;
            SeedBeacon oBeacon = oCompany.beacons.FirstOrDefault(b => string.Equals(b.uuid, cUuid, StringComparison.OrdinalIgnoreCase) && b.major.ToString() == cMajor.Trim());
            SeedGroupValue oValue = oBeacon == null ? null : oCompany.FindGroupValue(oBeacon.groupValueSeq);
            if (oValue == null)
                return pGroups;
            int nGroup = oCompany.GroupOf(oValue).groupNumber;
            List<string> lSlots = (pGroups ?? "").Split(',').ToList();
            while (lSlots.Count < nGroup)
                lSlots.Add("");
            lSlots[nGroup - 1] = oValue.value;
            return string.Join(",", lSlots);
        }
    }
}
