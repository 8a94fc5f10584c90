/*
 * Part of DataContext that hands mobile registration, provisioning, punch and reason-code requests
 * to either `_serverAccess` (the web API) or `_localAccess` (on-device storage). Most methods that
 * do more than forward catch exceptions, report them through Tools.PostError, and return a
 * response object instead of throwing. Reason codes live in two places: ReasonCodeList, filled
 * from local storage, and the server list, which RefreshReasonCodesFromDB copies into local
 * storage for offline use. The two registration steps also report connectivity: success raises
 * CONNECTED, and any other result calls IsWebConnected to recheck.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Newtonsoft.Json;
using FenteRio.Data.Enumerations;
using FenteRio.Data.Models.Base.WebApiModel;
using FenteRio.Data.Models.FMLAModel;
using FenteRio.Data.Models.ProvisionModel;
using FenteRio.Data.Models.PunchModel;
using FenteRio.Data.Models.ReasonModel;
using FenteRio.Data.Models.RegistrationModel;
using FenteRio.Data.Models.WebApiModel;
using Registration = FenteRio.Data.Models.Base.RegistrationModel.Registration;

namespace FenteRio.DataAccess
{
      public partial class DataContext : IDataContext
      {
            public async Task<DataResponse<string>> RegisterForMobileAccess(Registration pRegistration)
            {
                  return await _serverAccess.GetProvisionClientFarm(pRegistration);
            }

            public async Task<Provisioning> Provision(string jwtToken)
            {
                  return await _serverAccess.GetProvisioning(jwtToken);
            }

            /// <summary>
            /// EmployeeSequence defaults to -1 and is passed to the local store unchanged, so the
            /// local store decides what that value selects.
            /// </summary>
            public async Task<List<MobilePunch>> RetrievePunchListForOptionalEmployee(PunchDataType punchDataType, int EmployeeSequence = -1)
            {
                  return await _localAccess.GetPunches(punchDataType, EmployeeSequence);
            }

            public async Task<DataResponseList<MobilePunch>> GetPunchStatus(string EmployeeSeqs, int iTimeInMinutes)
            {
                  return await _localAccess.GetPunchesByTime(EmployeeSeqs, iTimeInMinutes);
            }

            /// <summary>
            /// The type parameter T is not used in the body; the result type is fixed to
            /// FMLARuleSearchResult.
            /// </summary>
            public async Task<DataResponse<FMLARuleSearchResult>> FMLARuleLookup<T>(FMLARequestFields FMLARequestFields)
            {
                  DataResponse<FMLARuleSearchResult> dataResponse = Tools.GetDefaultResponse<FMLARuleSearchResult>();

                  try
                  {
                        DataResponse<FMLARuleSearchResult> webApiResponse =
                              await _serverAccess.GetReasonCode(FMLARequestFields);

                        // Only a SUCCESS response replaces the default from
                        // Tools.GetDefaultResponse. A server error code is dropped, and so is an
                        // exception, so the caller cannot tell those cases from the default.
                        if (webApiResponse._errorCode == ErrorCodes.SUCCESS)
                        {
                              dataResponse = webApiResponse;
                        }
                  }
                  catch (Exception ex)
                  {
                        Tools.PostError(ex);
                  }
                  return dataResponse;
            }

            /// <summary>
            /// ReasonCodeList works as a cache: it is reloaded from local storage only when it is
            /// null or has no items, and otherwise returned as it is. RefreshReasonCodesFromDB
            /// writes to local storage but never sets this field, so a non-empty list here does not
            /// pick up those writes.
            /// </summary>
            public async Task<ObservableCollection<Reason>> RefreshReasonCodes()
            {
                  try
                  {
                        if(ReasonCodeList == null)
                        {
                              ReasonCodeList = await _localAccess.GetReasonCode();
                        }
                        else if(ReasonCodeList.Count == 0)
                        {
                              ReasonCodeList = await _localAccess.GetReasonCode();
                        }
                  }
                  catch (Exception ex)
                  {
                        // If loading throws, the field keeps its earlier value, and the caller
                        // gets that value, which can still be null.
                        Tools.PostError(ex);
                  }
                  return ReasonCodeList;
            }

            public async Task<DataResponseList<Reason>> RefreshReasonCodesFromDB()
            {
                  DataResponseList<Reason> dataResponse = Tools.GetDefaultResponseList<Reason>();

                  try
                  {
                        //If user hasn't authenticated, use the reason codes stored on the device.
                        if (!Auth.uAuthToken.HasValue && !ClockAuth.uAuthToken.HasValue)
                        {
                              // Offline fallback: the response is marked SUCCESS even when local
                              // storage returns an empty list.
                              dataResponse.DataList = await _localAccess.GetReasonCode();
                              dataResponse._errorCode = ErrorCodes.SUCCESS;
                              return dataResponse;
                        }

                        // The offline check above passes on to here if either the Auth token or
                        // the ClockAuth token has a value.
                        DataResponseList<Reason> webApiResponse = await _serverAccess.GetReasonCodes<Reason>();

                        // A non-null server response is returned as given, whatever its error
                        // code. Only a null response is replaced with SERVER_PROXY_ERROR.
                        if (webApiResponse != null)
                        {
                              dataResponse = webApiResponse;

                              // Local storage is refreshed whenever DataList is non-null, without
                              // checking the response's error code.
                              if(dataResponse.DataList != null)
                              {
                                    // Save all of the reason codes for later offline use
                                    await _localAccess.RefreshReasonCode(dataResponse.DataList);
                              }
                        }
                        else
                        {
                              Tools.SetDataResponseList(ref dataResponse, ErrorCodes.SERVER_PROXY_ERROR, Interfaces.DATACONTEXT);
                        }
                  }
                  catch (Exception ex)
                  {
                        Tools.PostError(ex);
                  }
                  return dataResponse;
            }

            public async Task<RegistrationConfirmResponse> BeginRegistrationConfirmation(string pController, string pAction, string pParameterList,
                  string pPostJsonData)
            {
                  RegistrationConfirmResponse registrationConfirmResponse = new RegistrationConfirmResponse();

                  try
                  {
                        // This call replaces the empty object made above. If it throws, the caller
                        // gets that freshly constructed object instead.
                        registrationConfirmResponse = await _serverAccess.GetRegistrationConfirmData(pController, pAction, pParameterList,
                              pPostJsonData);

                        if (registrationConfirmResponse._errorCode == ErrorCodes.SUCCESS)
                        {
                              // A successful reply proves the web service can be reached, so
                              // CONNECTED is raised directly without a separate check.
                              OnPingingWebService(NetworkConnectionStatus.CONNECTED);
                        }
                        else
                        {
                              // Any non-success result may mean the network is down, so
                              // IsWebConnected is awaited to update the connection status before
                              // returning.
                              await IsWebConnected();
                        }
                  }
                  catch (Exception ex)
                  {
                        Tools.PostError(ex);
                  }
                  return registrationConfirmResponse;
            }

            public async Task<RegistrationValidateResponse> BeginRegistrationValidation(string pController, string pAction, string pParameterList,
                string pPostJsonData)
            {
                  RegistrationValidateResponse registrationValidateResponse = new RegistrationValidateResponse();

                  try
                  {
                        // Works the same way as BeginRegistrationConfirmation: the server result
                        // replaces the new object, and its error code decides between raising
                        // CONNECTED and awaiting IsWebConnected.
                        registrationValidateResponse = await _serverAccess.GetRegistrationValidateData(pController, pAction, pParameterList,
                              pPostJsonData);

                        if (registrationValidateResponse._errorCode == ErrorCodes.SUCCESS)
                        {
                              OnPingingWebService(NetworkConnectionStatus.CONNECTED);
                        }
                        else
                        {
                              await IsWebConnected();
                        }
                  }
                  catch (Exception ex)
                  {
                        Tools.PostError(ex);
                  }
                  return registrationValidateResponse;
            }
      }
}
