/*
 * Serves pay cycle descriptions, pay periods, pay types, pay policies and pay information for the
 * data context. Pay cycle descriptions and pay policies are cached on the context and served from
 * there when non-empty. When either the user or the clock auth token is set, data comes from the
 * server and is written to the local store; otherwise the local store is read. DownloadPayPolicies
 * holds Lock_SyncOne while it syncs, reports progress through OnDataSyncStatusChange and sets
 * DataSyncStatus.PayPolicy.
 */
using FenteRio.Data.Enumerations;
using System.Collections.ObjectModel;
using System.Linq;
using FenteRio.Data.Models.WebApiModel;
using FenteRio.Data.Models.PayPolicyModel;
using System;
using FenteRio.Data.Models.PayPeriodModel;
using FenteRio.Data.Models.PayInformationModel;
using FenteRio.Data.Models.AuthenticationModel;
using System.Threading.Tasks;

namespace FenteRio.DataAccess
{
    //Data Context handle all the data queries (sqlite and webqueries) in consistent way as well as maintain user context
    public partial class DataContext : IDataContext
    {

        /// <summary>
        /// A non-empty cached list is returned as is; T only goes to the server or local call, and
        /// the return type stays PayCycleDescription.
        /// </summary>
        public async Task<DataResponseList<PayCycleDescription>> GetPayCycleDescriptions<T>()
        {
            DataResponseList<PayCycleDescription> outValue = Tools.GetDefaultResponseList<PayCycleDescription>();
            if (this.PayCycleDescriptions != null)
            {
                if (this.PayCycleDescriptions.Count > 0)
                {
                    outValue.DataList = this.PayCycleDescriptions;
                    Tools.SetDataResponseList(ref outValue, ErrorCodes.Success, Interfaces.ICMLocalAccess);
                    return outValue;
                }
            }

            //Get from server
            ObservableCollection<PayCycleDescription> descriptions = null;
            // Either token is enough to go to the server, and the server list is saved locally
            // before it is renumbered.
            if ((this.Auth.uAuthToken != null) || ((this.ClockAuth.uAuthToken != null)))
            {
                var resp = await _serverAccess.GetPayCycleDescriptions<T>();
                descriptions = resp.DataList;

                //put the data into SQLlite
                await _localAccess.RefreshPayCycleDescriptions(descriptions);
            }   
            else
            {
                var resp = await _localAccess.GetPayCycleDescriptions<T>();
                descriptions = resp.DataList;
            }

            // Each item is rebuilt with only cDescription kept and iSeq renumbered in list order
            // from 1, so three items get 1, 2 and 3 whatever sequence the source gave them.
            int seq = 1;
            ObservableCollection<PayCycleDescription> sequenced = new ObservableCollection<PayCycleDescription>();
            try
            {
                // With a null list, the cache is left unchanged and the default response from
                // GetDefaultResponseList is returned.
                if (descriptions != null)
                {
                    foreach (PayCycleDescription item in descriptions)
                    {
                        PayCycleDescription description = new PayCycleDescription();
                        description.iSeq = seq;
                        description.cDescription = item.cDescription;
                        sequenced.Add(description);
                        seq++;
                    }
                    this.PayCycleDescriptions = sequenced;
                    outValue.DataList = sequenced;
                    // The source is reported as local access even when the data came from the
                    // server.
                    Tools.SetDataResponseList(ref outValue, ErrorCodes.Success, Interfaces.ICMLocalAccess);
                }
            }
            catch (Exception ex)
            {
                // Only failures during renumbering land here; exceptions from the server or local
                // calls above are outside the try and reach the caller.
                Tools.SetDataResponseList(ref outValue, ErrorCodes.PayCycleDescriptionError, Interfaces.ICMDataAccess);
                Tools.PostError(ex);
            }

            return outValue;
        }

   

        /// <summary>
        /// Server only, with no local fallback or caching.
        /// </summary>
        public async Task<DataResponseList<T>> GetPayPeriods<T>(int pEmployeeSeq)
        {
            return await _serverAccess.GetPayPeriods<T>(pEmployeeSeq);
        }

        public async Task<DataResponse<T>> GetPayPeriodDateRange<T>(int pTimesheetSeq)
        {
            return await _serverAccess.GetPayPeriodDateRange<T>(pTimesheetSeq);
        }

        public async Task<DataResponseList<T>> GetPayTypes<T>()
        {
            return await _serverAccess.GetPayTypes<T>();
        }


        /// <summary>
        /// Reads only the local store, which DownloadPayPolicies fills.
        /// </summary>
        public async Task<DataResponseList<PayPolicy>> GetPayPolicies()
        {
            return await _localAccess.GetPayPolicies();
        }
        public async Task<DataResponseList<PayPolicy>> DownloadPayPolicies()
        {
            // Blocks the calling thread until the sync lock is free; it is released at the end on
            // both the connected and the offline path.
            Lock_SyncOne.WaitOne();
            DataResponseList<PayPolicy> pList = Tools.GetDefaultResponseList<PayPolicy>();
            // The flag is cleared first so it is true only if this run succeeds.
            DataSyncStatus.PayPolicy = false;

            // When offline, the default list is returned and no status message is raised.
            if (await IsWebConnected())
            {
                OnDataSyncStatusChange("Pay Policies Downloading....");
                //make sure the device connection and api connection is valid
                try
                {
                    //Set authentication- if it is a clock profile then it must login in in this context
                    //In case the pay policy is called before login in with iClock
                    if ((ClockAuth.uAuthToken == null) && this.ClockProfile.cDeviceDescription != "" && this.ClockProfile.cDeviceDescription != null)
                    {
                        // A clock device that has no clock token yet logs in here so the token
                        // check below can pass.
                        await GetClockAuthentication();
                    }


                    if ((this.Auth.uAuthToken != null) || ((this.ClockAuth.uAuthToken != null)))
                    {
                        //Get Policy info from server
                        DataResponseList<PayPolicy> resp = await _serverAccess.GetPayPolicies<PayPolicy>();
                        if (resp != null)
                        {
                            pList = resp;
                            if (pList.DataList != null)
                            {
                                //Save to local
                                await _localAccess.RefreshPayPolicies(pList.DataList);
                                // Policies are saved locally whenever DataList is non-null, even
                                // if the error code is not Success; only Success sets the sync
                                // flag and the cache.
                                if (resp._errorCode == ErrorCodes.Success)
                                {
                                    DataSyncStatus.PayPolicy = true;
                                    this.PayPolicyList = pList.DataList;
                                }
                            }
                            else
                            {
                                // A null DataList and a null response both report
                                // PayPolicyNotFound.
                                Tools.SetDataResponseList(ref pList, ErrorCodes.PayPolicyNotFound, Interfaces.ICMDataAccess);
                            }
                        }
                        else
                        {
                            Tools.SetDataResponseList(ref pList, ErrorCodes.PayPolicyNotFound, Interfaces.ICMDataAccess);
                        }
                        resp = null;
                    }
                    else
                    {
                        // Set when, after any clock login attempt, neither token is present.
                        Tools.SetDataResponseList(ref pList, ErrorCodes.InvalidToken, Interfaces.ICMDataAccess);
                    }


                }
                catch (Exception ex) { Tools.PostError(ex); }

                // The message comes after the try, so an exception caught above yields the
                // unsuccessful message.
                if (DataSyncStatus.PayPolicy)
                    OnDataSyncStatusChange("Pay Policies Downloading Successfully.");
                else
                    OnDataSyncStatusChange("Pay Policies Downloading Unsuccessfully.");

            }

            ReleaseSyncOneLock();
            return pList;
        }

        /// <summary>
        /// The cached list is returned if non-empty; otherwise it is loaded from the local store,
        /// never the server. If loading fails or is not Success, the current null or empty list is
        /// returned.
        /// </summary>
        public async Task<ObservableCollection<PayPolicy>> GetPayPolicys()
        {
            bool runSync = false;

            if (this.PayPolicyList == null)
            {
                runSync = true;
            }
            else if (this.PayPolicyList.Count == 0)
            {
                runSync = true;
            }
            if (runSync)
            {
                try
                {
                    DataResponseList<PayPolicy> resp;

                    resp = await GetPayPolicies();

                    if (resp._errorCode == ErrorCodes.Success)
                    {
                        PayPolicyList = resp.DataList;
                    }

                }
                catch (Exception ex) { Tools.PostError(ex); }
            }

            return PayPolicyList;
        }






        /// <summary>
        /// Server only; a non-Success reply is discarded and the default response from
        /// GetDefaultResponse is returned instead.
        /// </summary>
        public async Task<DataResponse<PayInformation>> GetPayInformation()
        {
            DataResponse<PayInformation> outValue;
            outValue = Tools.GetDefaultResponse<PayInformation>();
            try
            {
                //for mobile it want to get the date from response having current date.
                DataResponse<FenteRio.Data.Models.PayInformationModel.PayInformation> resp = await _serverAccess.GetPayInformation();

                if (resp._errorCode == ErrorCodes.Success)
                {
                    outValue = resp;
                }

            }
            catch (Exception ex) { Tools.PostError(ex); }
            return outValue;
        }
    }
}
