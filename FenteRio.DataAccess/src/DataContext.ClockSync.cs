/*
 * Uploads punches that are still stored locally to the server in batches, and passes security-code
 * validation through to the server. SyncClockAsync waits on Lock_SyncOne before it starts and
 * calls ReleaseSyncOneLock at the end. In between it checks connectivity, gets a clock token if
 * one is missing, reads the remaining punches from local storage and normalizes their employee
 * sequences. It then sends each batch of up to 100 punches as JSON. Punches the server accepts are
 * matched back by ID, marked uploaded and saved locally once all batches are done. Any tables the
 * server reports as updated are resynced. Exceptions are posted and never rethrown, so callers see
 * results only through the DataResponse and the status events.
 */
namespace FenteRio.DataAccess
{
    using FenteRio.Data;
    using Geolocator = Plugin.Geolocator;
    using Location = Plugin.Geolocator.Abstractions;
    using Microsoft.AppCenter.Crashes;
    using NLog;
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.Net.Http.Headers;
    using System.Threading.Tasks;
    using System.Xml.Serialization;
    using Newtonsoft.Json;
    using FenteRio.Data.Models.WebApiModel;
    using FenteRio.Data.Models.PunchModel;
    using FenteRio.Data.Enumerations;

    public partial class DataContext : IDataContext
    {
        public delegate string KeystoreDecryptionEventHandler(object sender, EventArgs args);
        public delegate byte[] KeystoreEncryptionEventHandler(object sender, EventArgs args);

        #region Authentication

        /// <summary>
        /// Data holds the number of punches marked uploaded when at least one batch was accepted;
        /// otherwise it keeps its default. When the device is offline the default response from
        /// Tools.GetDefaultResponse is returned unchanged.
        /// </summary>
        public async Task<DataResponse<int>> SyncClockAsync()
        {
            // The outer catch swallows every exception, so control always falls through to
            // ReleaseSyncOneLock below. A return added inside the try would skip that release and
            // leave the lock held for later syncs.
            Lock_SyncOne.WaitOne();
            DataResponse<int> _response = Tools.GetDefaultResponse<int>();

            try
            {
                var isConnected = await IsWebConnected();
                if (isConnected)
                {
                    // A clock token is requested only when none is held and the clock profile has
                    // a non-empty device description.
                    if ((ClockAuth.uAuthToken == null) && (ClockProfile.cDeviceDescription != "" && ClockProfile.cDeviceDescription != null))
                    {
                        await GetClockAuthentication("", "", true, "");
                    }
                    // Either a user token or a clock token allows the upload; with neither, the
                    // response is set to UnAuthorizedAccess.
                    if ((Auth.uAuthToken != null) || (ClockAuth.uAuthToken != null))
                    {
                        List<MobilePunch> punches = new List<MobilePunch>();
                        try
                        {
                            // If this read throws, punches keeps the empty list created above, so
                            // flow continues into the zero-count branch below.
                            punches = await _localAccess.GetPunches(PunchDataType.Remaining, 0);
                        }
                        catch (Exception ex)
                        {
                            Tools.SetDataResponse(ref _response, ErrorCodes.LocaleError, Interfaces.FunctionKey);
                            Tools.PostError(ex);
                        }

                        if (punches != null)
                        {
                            try
                            {
                                if (punches.Count > 0)
                                {
                                    for (int i = 0; i < punches.Count; i++)
                                    {
                                        try
                                        {
                                            if (punches[i] != null)
                                            {
                                                // A null, empty or "0" employee sequence is sent to
                                                // the server as "-1".
                                                if (punches[i].cEmployeeSeqs == null || punches[i].cEmployeeSeqs == "0" || punches[i].cEmployeeSeqs == "")
                                                    punches[i].cEmployeeSeqs = "-1";
                                            }
                                        }
                                        catch (Exception ex)
                                        {
                                            Tools.PostError(ex);
                                        }
                                    }

                                    OnDataSyncStatusChange("Punches Uploading....");

                                    int BatchSize = 100;
                                    List<MobilePunch> UploadPunches = new List<MobilePunch>();
                                    // Ceiling division, so a partial final batch gets its own
                                    // pass. For example, 250 punches give 2 + 1 = 3 batches, while
                                    // 200 give 2 + 0 = 2.
                                    int BatchCount = (punches.Count / BatchSize) + ((punches.Count % BatchSize) < 1 ? 0 : 1);
                                    int SuccessfullyUploadedPunchBatchCount = 0;

                                    ObservableCollection<MobilePunch> UploadedPunches = new ObservableCollection<MobilePunch>();

                                    for (int BatchCounter = 1; BatchCounter <= BatchCount; BatchCounter++)
                                    {
                                        try
                                        {
                                            OnDataSyncStatusChange("Punches Uploading (Batch " + BatchCounter.ToString() + " of " + BatchCount.ToString() + ")....");

                                            // For batch 3 of 250 punches this skips 200 and takes
                                            // the last 50.
                                            UploadPunches = punches.Skip(BatchSize * (BatchCounter - 1)).Take(BatchSize).ToList();

                                            string PunchJSONString = JsonConvert.SerializeObject(UploadPunches);

                                            var DataResponse = await _serverAccess.UploadPunches(PunchJSONString);

                                            // A batch is processed further only when the server
                                            // returns a non-empty UploadedPunchList.
                                            if ((DataResponse != null) && (DataResponse.Data?.UploadedPunchList?.Count > 0))
                                            {
                                                Tools.SaveText("Upload Punch Time Batch " + BatchCounter.ToString() + " of " + BatchCount.ToString() + " (Success)");
                                                // Punches rejected as INVALID_EMPLOYEE or
                                                // EMPLOYEE_INACTIVE are handled the same as
                                                // successes, so they are also marked uploaded below.
                                                var SuccessfullyUploadedPunches = DataResponse.Data.UploadedPunchList.Where(x => x.Success || x.ErrorCode == (int)ErrorCodes.INVALID_EMPLOYEE || x.ErrorCode == (int)ErrorCodes.EMPLOYEE_INACTIVE).ToList();

                                                if (SuccessfullyUploadedPunches?.Count > 0)
                                                {
                                                    SuccessfullyUploadedPunchBatchCount = SuccessfullyUploadedPunchBatchCount + 1;

                                                    // Server entries are matched to local punches by Seq
                                                    // equal to ID. Local punches with no matching
                                                    // accepted entry stay unmarked.
                                                    var AllPunchesSelected = UploadPunches.Join(SuccessfullyUploadedPunches,
                                                    Punch => Punch.ID,
                                                    UploadedPunch => UploadedPunch.Seq,
                                                    (Punch, UploadedPunch) => new
                                                    {
                                                        Punch = Punch
                                                    }).ToList();

                                                    foreach (var PunchDetail in AllPunchesSelected)
                                                    {
                                                        PunchDetail.Punch.lUploaded = true;
                                                        UploadedPunches.Add(PunchDetail.Punch);
                                                    }

                                                    if (DataResponse != null)
                                                    {
                                                        if (DataResponse.Data?.UpdatedList?.Length > 0)
                                                        {
                                                            // SyncRequestedTables runs once for each accepted
                                                            // batch that reports updated tables, before the next
                                                            // batch is sent.
                                                            await SyncRequestedTables(DataResponse.Data.UpdatedList);
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                        catch (Exception ex)
                                        {
                                            // A failed batch is posted and the loop goes on to the
                                            // next batch, so earlier accepted punches are still
                                            // saved afterwards.
                                            Tools.PostError(ex);
                                        }
                                    }

                                    // Local storage is written once, after every batch has been
                                    // tried. If no batch was accepted, nothing is written and the
                                    // pending count is left alone.
                                    if (SuccessfullyUploadedPunchBatchCount > 0)
                                    {
                                        await _localAccess.UpdatePunch(UploadedPunches);
                                        await _localAccess.RemoveExacUploadedPuches();

                                        _response.Data = UploadedPunches.Count;

                                        // The pending count is clamped at zero in case more
                                        // punches were uploaded than it recorded.
                                        PendingUploadPunchCount = PendingUploadPunchCount - UploadedPunches.Count;
                                        if (PendingUploadPunchCount < 0)
                                            PendingUploadPunchCount = 0;

                                        OnPunchCountChange(0);
                                    }

                                    UploadPunches = null;
                                    UploadedPunches = null;

                                    // "Successfully" requires every batch to have at least one
                                    // accepted punch. A batch with only some punches accepted
                                    // still counts toward this.
                                    if (SuccessfullyUploadedPunchBatchCount == BatchCount)
                                    {
                                        OnDataSyncStatusChange("Punches Uploading Successfully.");
                                    }
                                    else
                                    {
                                        OnDataSyncStatusChange("Punches Uploading unsuccessfully.");
                                    }

                                    // Success is set even when some batches failed; the outcome
                                    // per batch shows only in Data and the status message.
                                    Tools.SetDataResponse(ref _response, FenteRio.Data.Enumerations.ErrorCodes.Success, Interfaces.Punch);
                                }
                                else
                                {
                                    // With no remaining punches, listeners are still notified and
                                    // Success is returned.
                                    OnPunchCountChange(0);
                                    Tools.SetDataResponse(ref _response, FenteRio.Data.Enumerations.ErrorCodes.Success, Interfaces.Punch);
                                }
                            }
                            catch (Exception ex)
                            {
                                Tools.SetDataResponse(ref _response, ErrorCodes.PunchUploadingFail, Interfaces.FunctionKey);
                                Tools.PostError(ex);
                            }
                        }
                        else
                        {
                            Tools.SetDataResponse(ref _response, ErrorCodes.LocaleError, Interfaces.FunctionKey);
                        }

                        punches = null;
                    }
                    else
                    {
                        Tools.SetDataResponse(ref _response, ErrorCodes.UnAuthorizedAccess, Interfaces.FunctionKey);
                    }
                }
            }
            catch (Exception ex)
            {
                Tools.PostError(ex);
            }

            ReleaseSyncOneLock();

            return _response;
        }

        #endregion

        /// <summary>
        /// Forwards the registration details to the server unchanged. On an exception it posts the
        /// error and returns a freshly constructed RegistrationConfirmResponse instead of throwing.
        /// </summary>
        public async Task<RegistrationConfirmResponse> ValidateSecurityCode(
            FenteRio.Data.Models.Base.RegistrationModel.Registration pRegistration,
            string pRegToken,
            string pPassword,
            string pDeviceOSType
            )
        {
            RegistrationConfirmResponse result = new RegistrationConfirmResponse();

            try
            {
                result = await _serverAccess.ValidateSecurityCode(
                        pRegistration,
                        pRegToken,
                        pPassword,
                        pDeviceOSType
                );
            }
            catch (Exception ex)
            {
                Tools.PostError(ex);
            }

            return result;
        }
    }
}
