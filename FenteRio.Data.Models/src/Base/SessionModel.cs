using System;

namespace FenteRio.Data.Models.Base
{
    namespace SessionModel
    {
        /// <summary>
        /// State of the current login, kept in the Session table: the access token, who is logged
        /// in (user, employee, the employee a supervisor selected) and the last GPS reading.
        /// </summary>
        public class Session
        {
            public string AccessToken { get; set; }
            public string RedirectUri { get; set; }
            public int Anonymous { get; set; }
            public bool IsOffLine { get; set; }
            public int UserSeq { get; set; }
            public int UserAccessSeq { get; set; }
            public int EmployeeSeq { get; set; }
            public int EmployeeAccessSeq { get; set; }
            public int SelectedEmployeeSeq { get; set; }
            public int LocationGroupNumber { get; set; }

            /// <summary>
            /// "latitude,longitude" of the last reading.
            /// </summary>
            public string GPSLastLocation { get; set; }
            public DateTime GPSLastUpdated { get; set; }
            public int GPSGroupDistanceType { get; set; }
            public string BucketName { get; set; }

            /// <summary>
            /// Home page chosen for this login; null means the one in Settings.
            /// </summary>
            public int? nHomePageEnum { get; set; }
        }
    }
}
