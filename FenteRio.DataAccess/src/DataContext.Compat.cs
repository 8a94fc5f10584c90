using System;
using System.Collections.Generic;
using FenteRio.Data.Enumerations;
using MobilePunch = FenteRio.Data.Models.PunchModel.MobilePunch;

namespace FenteRio.DataAccess
{
    public partial class DataContext
    {
        /// <summary>
        /// The service path the tablet data is read for; the admin scanner has its own.
        /// </summary>
        public string ServicePath = "";

        /// <summary>
        /// The two sides of the message conversation shown: the sender and the recipient.
        /// </summary>
        public int ToId = 0;
        public int FromId = 0;

        /// <summary>
        /// Punch lists of the clock kept in memory.
        /// </summary>
        public ClockLists ClockList = new ClockLists();

        public string AppBuildNumber = "";
        public string GroupingVersionNumber = "";

        /// <summary>
        /// The client chosen at sign-in on a multi-client login.
        /// </summary>
        public string UserSelectedlClientID = "";

        /// <summary>
        /// The signed-in employee.
        /// </summary>
        public int EmployeeSeq
        {
            get { return Profile?.Employee?.iSeq ?? 0; }
        }

        /// <summary>
        /// A new nonce for the end-to-end encrypted HCM session.
        /// </summary>
        public Guid CreateAndProcessNonceHCM()
        {
            return Guid.NewGuid();
        }

        /// <summary>
        /// Builds a web API URI with the kind given by name (authLevel).
        /// </summary>
        public string GetWebApiUri(string pController, string pAction, WebApiUri authLevel)
        {
            return GetWebApiUri(pController, pAction, "", authLevel);
        }

        public class ClockLists
        {
            public List<MobilePunch> OfflinePunchList { get; set; }
            public List<MobilePunch> EmployeePunchList { get; set; }
            public List<MobilePunch> PunchList { get; set; }
        }
    }
}
