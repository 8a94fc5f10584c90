/*
 * Fetches employee data from the web API through the shared GetData and GetDataList helpers and
 * wraps each result in a response object that carries an error code. Each fetch first checks that
 * the user session or the clock session holds an auth token. It then builds a query string from
 * the user sequence and clock id in the shared _context and calls the "EmployeeList" service. When
 * the server reports an expired or invalid token, RefreshAuthToken runs once and the same request
 * is retried once. Failures become error codes instead of thrown exceptions, and the non-generic
 * GetEmployeeList builds on the generic one to copy employees and attach a randomly chosen image
 * address.
 */
using System;
using System.Collections.ObjectModel;
using System.Dynamic;
using FenteRio.Data.Enumerations;
using FenteRio.Data.Models.AttendanceModel;
using FenteRio.Data.Models.Base.AttendanceModel;
using FenteRio.Data.Models.Base.LockoutModel;
using FenteRio.Data.Models.Base.PtoModel;
using FenteRio.Data.Models.Base.WebApiModel;
using FenteRio.Data.Models.EmployeeModel;
using FenteRio.Data.Models.LockoutModel;
using FenteRio.Data.Models.PtoModel;
using FenteRio.Data.Models.RequestModel;
using FenteRio.Data.Models.WebApiModel;
using Xamarin.Essentials;
using System.Threading.Tasks;
using System.Collections.Concurrent;
using FenteRio.Data.Models;
using FenteRio.Data.Models.Base.ClockModel;
using FenteRio.Data.Models.Base.CommModels;
using FenteRio.Data.Models.Base.EmployeeModel;
using FenteRio.Data.Models.Base.ProfileModel;
using FenteRio.Data.Models.DataUpload;
using FenteRio.Data.Models.LifelineModel;
using FenteRio.Data.Models.PathfinderModel;
using FenteRio.Data.Models.Version;
using FenteRio.Services;
using Plugin.Geolocator;
using Plugin.Geolocator.Abstractions;
using Button = FenteRio.Data.Models.EmployeeModel.Button;

namespace FenteRio.DataAccess
{
    internal partial class ServerAccess
    {
        #region GetEmployeeList

        /// <summary>
        /// Returns null when the generic call yields no response or no DataList, so the caller
        /// loses the error code set there; otherwise returns one new Employee per received item, in
        /// the same order.
        /// </summary>
        public async Task<ObservableCollection<Employee>> GetEmployeeList()
        {
            // The generic overload has already handled auth checks, the token refresh and
            // exceptions, so only the list contents are inspected here.
            var localData = await GetEmployeeList<Employee>();

            if (localData != null && localData.DataList != null)
            {
                ObservableCollection<Employee> listEmployee = new ObservableCollection<Employee>();
                // Seeded from the tick count so the image assigned to each employee varies between
                // calls.
                Random referRandom = new Random(Environment.TickCount);

                foreach (Employee itemEmploee in localData.DataList)
                {
                    string img = "";
                    // Next(6) yields 0 through 5, so each employee gets one of the six numbered
                    // image addresses.
                    switch (referRandom.Next(6))
                    {
                        case 0:
                            img = "http://upload.wikimedia.org/wikipedia/commons/8/83/Spider_monkey_-Belize_Zoo-8b.jpg";
                            break;
                        case 1:
                            img = "http://upload.wikimedia.org/wikipedia/commons/thumb/4/40/Capuchin_Costa_Rica.jpg/200px-Capuchin_Costa_Rica.jpg";
                            break;
                        case 2:
                            img = "http://upload.wikimedia.org/wikipedia/commons/thumb/8/83/BlueMonkey.jpg/220px-BlueMonkey.jpg";
                            break;
                        case 3:
                            img = "http://upload.wikimedia.org/wikipedia/commons/5/55/Tamarin_portrait.JPG";
                            break;
                        case 4:
                            img = "http://upload.wikimedia.org/wikipedia/commons/thumb/e/e6/WhiteFacedSaki.jpg/200px-WhiteFacedSaki.jpg";
                            break;
                        case 5:
                            img = "http://upload.wikimedia.org/wikipedia/commons/thumb/0/0d/Alouatta_guariba.jpg/200px-Alouatta_guariba.jpg";
                            break;
                        default:
                            img =
                            "http://upload.wikimedia.org/wikipedia/commons/thumb/c/c1/Macaca_fuscata_fuscata1.jpg/220px-Macaca_fuscata_fuscata1.jpg";
                            break;
                    }

                    // Only these five fields are copied from the received item, and cImage is
                    // replaced by the random pick; every other Employee property keeps its default
                    // value in the returned copy.
                    Employee newItemEmployee = new Employee
                    {
                        cFirstName = (itemEmploee as Employee).cFirstName,
                        cLastName = (itemEmploee as Employee).cLastName,
                        cID = (itemEmploee as Employee).cID,
                        cImage = img,
                        iSeq = (itemEmploee as Employee).iSeq
                    };
                    listEmployee.Add(newItemEmployee);
                }

                return listEmployee;
            }
            // Reached when the generic call produced no usable DataList, including the
            // not-logged-in and missing-profile cases.
            return null;
        }



        /// <summary>
        /// Generic form of the employee fetch, so callers choose the item type that GetDataList
        /// deserializes into. The result starts as the default response and is either replaced by
        /// the server reply or marked with an error code through SetDataResponseList.
        /// </summary>
        public async Task<DataResponseList<T>> GetEmployeeList<T>()
        {
            DataResponseList<T> retLocData = Tools.GetDefaultResponseList<T>();

            // Either the user token or the clock token is enough; without both, the reply is
            // WebApi_NotLoggedIn and no request is sent.
            if (_context.Auth.uAuthToken.HasValue || _context.ClockAuth.uAuthToken.HasValue)
            {
                // _context.Profile must be non-null even when only a clock profile is present,
                // because the sequence lookup on the next line reads Profile.User.
                if (_context.Profile != null && (_context.Profile.User != null || _context.ClockProfile != null))
                {
                    // Whichever of user or clock is absent is sent as 0; for example, a clock-only
                    // session with clock id 7 sends UserSeq=0 and clockSeq=7.
                    int iUserSeq = (_context.Profile.User != null) ? _context.Profile.User.iSeq : 0;
                    int clockID = (_context.ClockProfile != null) ? _context.ClockProfile.iClockID : 0;

                    try
                    {
                        // For user sequence 12 and no clock profile this produces
                        // "UserSeq=12&clockSeq=0".
                        string restMethodParams = string.Concat("UserSeq=", iUserSeq.ToString(), "&clockSeq=", clockID.ToString());
                        var localData = await GetDataList<T>("EmployeeList", "GetEmployees", restMethodParams, "");

                        if (localData != null)
                        {
                            // Only these two error codes trigger a refresh; any other error reply
                            // is passed through unchanged at the assignment below.
                            if (localData._errorCode == ErrorCodes.TokenExpired ||
                                    localData._errorCode == ErrorCodes.InvalidToken)
                            {
                                // The refresh counts as successful only when its reply and its
                                // Data are both non-null.
                                var resultToken = await RefreshAuthToken("");
                                if (resultToken != null && resultToken.Data != null)//Success
                                {
                                    // The same request is sent once more with the refreshed
                                    // token. Its result may itself be an error response, and it
                                    // becomes the reply as is.
                                    localData = await GetDataList<T>("EmployeeList", "GetEmployees", restMethodParams, "");
                                    if (localData == null)
                                    {
                                        Tools.SetDataResponseList(ref retLocData, ErrorCodes.WebApi_Unknown, Interfaces.General_SrvIsAccess);
                                        return retLocData;
                                    }
                                }
                                else
                                {
                                    // When the refresh fails, the original token error code is
                                    // reported, not the refresh's own error.
                                    Tools.SetDataResponseList(ref retLocData, localData._errorCode, Interfaces.General_SrvIsAccess);
                                    return retLocData;
                                }
                            }

                            // Replaces the default response entirely, so the server's error code
                            // and data, or those of the retry, reach the caller as they are.
                            retLocData = localData;
                        }
                        else
                        {
                            // A null reply from GetDataList is reported as an unknown web API
                            // error.
                            Tools.SetDataResponseList(ref retLocData, ErrorCodes.WebApi_Unknown, Interfaces.General_SrvIsAccess);
                        }
                    }
                    catch (Exception ex)
                    {
                        // Any exception from the request or the refresh is turned into
                        // WebApi_Unknown so callers never see it thrown, and it is handed to
                        // PostError.
                        Tools.SetDataResponseList(ref retLocData, ErrorCodes.WebApi_Unknown, Interfaces.General_SrvIsAccess);
                        Tools.PostError(ex);
                    }
                }
                else
                {
                    // Reached when a token exists but neither a user profile nor a clock profile
                    // is loaded.
                    Tools.SetDataResponseList(ref retLocData, ErrorCodes.USER_REQUIRED_FIELD_MISSING, Interfaces.General_SrvIsAccess);
                }

            }
            else
            {
                Tools.SetDataResponseList(ref retLocData, ErrorCodes.WebApi_NotLoggedIn, Interfaces.General_SrvIsAccess);
            }


            return retLocData;
        }


        #endregion GetEmployeeList


        /// <summary>
        /// Same checks, refresh-and-retry flow and error mapping as the generic employee list, but
        /// calls GetEmployeeImages and names the clock parameter clockID.
        /// </summary>
        public async Task<DataResponseList<EmployeeImage>> GetEmployeeImages()
        {
            DataResponseList<EmployeeImage> retLocData = Tools.GetDefaultResponseList<EmployeeImage>();

            if (_context.Auth.uAuthToken.HasValue || _context.ClockAuth.uAuthToken.HasValue)
            {
                // Both ids default to 0, so a missing user or clock is sent as zero.
                int iUserSeq = 0, iClockID = 0;
                if (_context.Profile != null && (_context.Profile.User != null || _context.ClockProfile != null))
                {
                    if (_context.Profile.User != null)
                    {
                        iUserSeq = _context.Profile.User.iSeq;
                    }
                    else
                    {
                        iUserSeq = 0;
                    }

                    // A clock profile whose id is 0 leaves iClockID at 0, which sends the same
                    // value as having no clock profile.
                    if (_context.ClockProfile != null && _context.ClockProfile.iClockID != 0)
                    {
                        iClockID = _context.ClockProfile.iClockID;
                    }


                    try
                    {
                        // For user sequence 5 and clock id 3 this produces "UserSeq=5&clockID=3".
                        string urlParameters = "UserSeq=" + iUserSeq.ToString() + "&clockID=" + iClockID.ToString();
                        var localData = await GetDataList<EmployeeImage>("EmployeeList", "GetEmployeeImages", urlParameters, "");

                        if (localData != null)
                        {
                            if (localData._errorCode == ErrorCodes.TokenExpired ||
                                    localData._errorCode == ErrorCodes.InvalidToken)
                            {
                                var resultToken = await RefreshAuthToken("");
                                // Success here is judged by Data.HasValue, so Data is a nullable
                                // value type; the retry runs only when a value came back.
                                if (resultToken != null && resultToken.Data.HasValue)//Success
                                {
                                    // As in the employee list, an error in the retried reply
                                    // becomes the result unchanged; only a null reply is replaced
                                    // by WebApi_Unknown.
                                    localData = await GetDataList<EmployeeImage>("EmployeeList", "GetEmployeeImages", urlParameters, "");
                                    if (localData == null)
                                    {
                                        Tools.SetDataResponseList(ref retLocData, ErrorCodes.WebApi_Unknown, Interfaces.General_SrvIsAccess);
                                        return retLocData;
                                    }
                                }
                                else
                                {
                                    // Reports the original token error when the refresh did not
                                    // succeed.
                                    Tools.SetDataResponseList(ref retLocData, localData._errorCode, Interfaces.General_SrvIsAccess);
                                    return retLocData;
                                }
                            }

                            retLocData = localData;
                        }
                        else
                        {
                            Tools.SetDataResponseList(ref retLocData, ErrorCodes.WebApi_Unknown, Interfaces.General_SrvIsAccess);
                        }
                    }
                    catch (Exception ex)
                    {
                        Tools.SetDataResponseList(ref retLocData, ErrorCodes.WebApi_Unknown, Interfaces.General_SrvIsAccess);
                        Tools.PostError(ex);
                    }
                }
                else
                {

                    // Missing profile data yields USER_REQUIRED_FIELD_MISSING without any request
                    // being sent.
                    Tools.SetDataResponseList(ref retLocData, ErrorCodes.USER_REQUIRED_FIELD_MISSING, Interfaces.General_SrvIsAccess);
                }


            }
            else
            {
                Tools.SetDataResponseList(ref retLocData, ErrorCodes.WebApi_NotLoggedIn, Interfaces.General_SrvIsAccess);
            }


            return retLocData;
        }



        #region GetEmployeeHRProfileBySeq

        /// <summary>
        /// Fetches a single HR profile by employee sequence. Unlike the list methods, it needs only
        /// a token, not a loaded profile, and it works on a single DataResponse through GetData and
        /// SetDataResponse.
        /// </summary>
        public async Task<DataResponse<EmployeeHRProfile>> GetEmployeeHRProfileBySeq(int pEmployeeSeq)
        {
            DataResponse<EmployeeHRProfile> retLocData = Tools.GetDefaultResponse<EmployeeHRProfile>();

            if (_context.Auth.uAuthToken.HasValue || _context.ClockAuth.uAuthToken.HasValue)
            {
                try
                {
                    // The employee sequence is sent as passed, without range checks; for example,
                    // 42 gives "EmpSeq=42&pValidateAuthToken=true".
                    string urlParameters = "EmpSeq=" + pEmployeeSeq.ToString() + "&pValidateAuthToken=true";
                    var localData = await GetData<EmployeeHRProfile>("EmployeeList", "GetEmployeeHRProfileBySeq", urlParameters, "");

                    if (localData != null)
                    {
                        if (localData._errorCode == ErrorCodes.TokenExpired ||
                            localData._errorCode == ErrorCodes.InvalidToken)
                        {
                            //Token expired, refresh it
                            var replyAuthToken = await RefreshAuthToken("");
                            // The null-conditional treats a null refresh reply the same as a reply
                            // without Data, so either case counts as failure.
                            if (replyAuthToken?.Data != null)
                            {
                                //Now, make the actual call.
                                localData = await GetData<EmployeeHRProfile>("EmployeeList", "GetEmployeeHRProfileBySeq", urlParameters, "");
                                if (localData == null)
                                {
                                    Tools.SetDataResponse(ref retLocData, ErrorCodes.WebApi_Unknown, Interfaces.General_SrvIsAccess);
                                    return retLocData;
                                }
                            }
                            else
                            {
                                // The original TokenExpired or InvalidToken code is kept as the
                                // reported error.
                                Tools.SetDataResponse(ref retLocData, localData._errorCode, Interfaces.General_SrvIsAccess);
                                return retLocData;
                            }
                        }

                        // Either the first reply or the single retry becomes the result, including
                        // any error code it carries.
                        retLocData = localData;
                    }
                    else
                    {
                        Tools.SetDataResponse(ref retLocData, ErrorCodes.WebApi_Unknown, Interfaces.General_SrvIsAccess);
                    }
                }
                catch (Exception exDataReq)
                {
                    // Exceptions are reported as WebApi_Unknown and passed to PostError instead of
                    // reaching the caller.
                    Tools.SetDataResponse(ref retLocData, ErrorCodes.WebApi_Unknown, Interfaces.General_SrvIsAccess);
                    Tools.PostError(exDataReq);
                }
            }
            else
            {
                // Without a user or clock token no request is made and the default response
                // carries WebApi_NotLoggedIn.
                Tools.SetDataResponse(ref retLocData, ErrorCodes.WebApi_NotLoggedIn, Interfaces.General_SrvIsAccess);
            }

            return retLocData;
        }

        #endregion GetEmployeeHRProfileBySeq
    }
}
