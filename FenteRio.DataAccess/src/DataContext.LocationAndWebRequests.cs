/*
 * Keeps the device location in the shared Session, picks the nearest work location group from it,
 * and renews the access token by posting a sign-in and then a user authentication before saving
 * the token to the local session store. Request addresses are built from the Registration fields,
 * HRTenant and Environment according to the kind of endpoint, and the GET/POST helpers turn the
 * JSON they receive into DataResponse objects. The list helper also renews the token once and
 * resends when the server reports it expired. Provisioning lookup and the SSO verification chain
 * update Registration, HRTenant and Session as they go, so later address building depends on them
 * having run.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;
using System.Web;
using System.Threading.Tasks;
using FenteRio.Data.Models.Base.RegistrationModel;
using FenteRio.Data.Models.WebApiModel;
using FenteRio.Data.Models.SessionModel;
using FenteRio.Data.Models.GroupModel;
using FenteRio.Data.Models.TimesheetModel;
using FenteRio.Data.Models.ScheduleModel;
using FenteRio.Data.Models.PayPolicyModel;
using System.Collections.ObjectModel;
using System.Linq;
using Plugin.Geolocator.Abstractions;
using Plugin.Geolocator;
using Xamarin.Essentials;
using System.Net;
using System.Net.Http;
using FenteRio.Data.Models.Base.ProvisionModel;
using Newtonsoft.Json;
using FenteRio.Data.Models.SSOModel;
using WebApiResponseStatus = FenteRio.Data.Enumerations.WebApiResponseStatus;
using DependencyService = Xamarin.Forms.DependencyService;

namespace FenteRio.DataAccess
{
    /// <summary>
    /// This is a data context that controls how all data is accessed.
    /// </summary>
    public partial class DataContext : IDataContext
    {
        /// <summary>
        /// Method to set the GPS Location in the DataContext session object.
        /// </summary>
        public async Task SetGPSLocationInContext(int RetryCount = 0)
        {
            // The whole refresh is guarded: any exception is reported, the stored location is
            // cleared and its timestamp is set to DateTime.MinValue, so the next call refreshes
            // again.
            try
            {
                var lastUpdated = Session.GPSLastUpdated;
                // Refreshes only when the stored fix is older than nMininumElapsedTimeInMinutes or
                // no location is stored. Example with a five-minute minimum: last update at 10:00,
                // a call at 10:03 changes nothing, while a call at 10:06 looks the location up
                // again.
                if (Session.GPSLastUpdated.AddMinutes(nMininumElapsedTimeInMinutes) < DateTime.Now
                    || Session.GPSLastLocation == null || Session.GPSLastLocation == "")
                {
                    // The permission is only checked, not requested; when it is not granted, the
                    // lUseGPS setting is turned off below.
                    var locationPermissionStatus = await Permissions.CheckStatusAsync<Permissions.LocationWhenInUse>();

                    if (locationPermissionStatus == PermissionStatus.Granted)
                    {
                        // The timestamp is set before the lookup. Both the success branch and the
                        // null branch write it again afterwards, so this value only remains if the
                        // lookup throws, and in that case the catch resets it anyway.
                        Session.GPSLastUpdated = DateTime.Now;
                        // GetLastKnownLocationAsync returns the cached fix from
                        // Xamarin.Essentials, which can be null; it does not start a new fix.
                        Location location = await Geolocation.GetLastKnownLocationAsync();

                        if (location != null)
                        {
                            // A fix with a coordinate of exactly zero is retried through
                            // RefreshGPSLocationInContext with the count raised by one. Starting
                            // from 0, the retries run with counts 1, 2 and 3, and at count 3 a
                            // zero coordinate is accepted as it is, so there are at most three
                            // extra lookups.
                            if (RetryCount < 3)
                            {
                                if (location.Latitude == 0 || location.Longitude == 0)
                                {
                                    await RefreshGPSLocationInContext(RetryCount + 1);
                                    // The nested call has already written Session, so this call
                                    // must stop here and not overwrite that result.
                                    return;
                                }
                            }

                                // ToString uses the current culture, so a culture with a decimal
                                // comma gives "6,5". That comma is changed to a dot so the stored
                                // pair keeps one comma as its only separator, which
                                // GetNearestLocationGroup splits on.
                                string latitude = location.Latitude.ToString();
                            if (latitude.IndexOf(",") >= 0)
                            {
                                latitude = latitude.Replace(",", ".");
                            }
                            string longitude = location.Longitude.ToString();
                            if (longitude.IndexOf(",") >= 0)
                            {
                                longitude = longitude.Replace(",", ".");
                            }
                            // Stored as "latitude,longitude", for example "6.5,-75.25", with the
                            // time of this successful fix.
                            Session.GPSLastLocation = latitude + "," + longitude;
                            Session.GPSLastUpdated = DateTime.Now;

                        }
                        else
                        {
                            // No cached fix: the location is cleared and the timestamp is set to
                            // MinValue, which makes it stale on the next check.
                            Session.GPSLastLocation = "";
                            Session.GPSLastUpdated = DateTime.MinValue;
                        }
                    }
                    else
                    {
                        //not permitted then turn off GetGPS here.
                        Settings.lUseGPS = false;
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions are reported and not rethrown, so callers always continue, either
                // with a cleared location or with the previous one.
                Tools.PostError(ex);
                Session.GPSLastLocation = "";
                Session.GPSLastUpdated = DateTime.MinValue;
            }


        }

        // Method to set the GPS Location in the DataContext session object.
        public async Task RefreshGPSLocationInContext(int RetryCount = 0)
        {
            // Differs from SetGPSLocationInContext: there is no staleness check and no try/catch,
            // so exceptions reach the caller, and a denied permission clears the stored location
            // instead of turning off lUseGPS.
            var locationPermissionStatus = await Permissions.CheckStatusAsync<Permissions.LocationWhenInUse>();

            if (locationPermissionStatus == PermissionStatus.Granted)
            {
                // Set before the lookup; both branches below overwrite it.
                Session.GPSLastUpdated = DateTime.Now;

                Location location = await Geolocation.GetLastKnownLocationAsync();
                if (location != null)
                {
                    // Same retry rule as SetGPSLocationInContext: a zero coordinate triggers a
                    // nested call with RetryCount + 1, until the count reaches 3.
                    if (RetryCount < 3)
                    {
                        if (location.Latitude == 0 || location.Longitude == 0)
                        {
                            await RefreshGPSLocationInContext(RetryCount + 1);
                            return;
                        }
                    }

                    // Decimal commas from the current culture become dots so the single comma in
                    // the stored pair stays the separator.
                    string latitude = location.Latitude.ToString();
                    if (latitude.IndexOf(",") >= 0)
                    {
                        latitude = latitude.Replace(",", ".");
                    }
                    string longitude = location.Longitude.ToString();
                    if (longitude.IndexOf(",") >= 0)
                    {
                        longitude = longitude.Replace(",", ".");
                    }

                    Session.GPSLastLocation = latitude + "," + longitude;
                    Session.GPSLastUpdated = DateTime.Now;

                }
                else
                {
                    // A null fix clears the location and sets the timestamp to MinValue.
                    Session.GPSLastLocation = "";
                    Session.GPSLastUpdated = DateTime.MinValue;
                }
            }
            else
            {
                // Without permission the stored location is cleared, so GetNearestLocationGroup
                // finds no usable pair.
                Session.GPSLastLocation = "";
                Session.GPSLastUpdated = DateTime.MinValue;
            }
        }

        /// <summary>
        /// Get the nearest location group based on user's current GPS location
        /// as a GroupValue.
        /// </summary>
        /// <returns>The nearest GroupValue.</returns>
        public async Task<GroupValue> GetNearestLocationGroup(bool pConnected)
        {
            // Early exits return this GroupValue in whatever state it has been given so far.
            GroupValue ocResponseData = new GroupValue();
            ObservableCollection<GroupValue> locationGroupList = new ObservableCollection<GroupValue>();
            int groupNum = 0;
            double currentLatitude;
            double currentLongitude;
            double elapsedDistance;
            bool useCurrentGPSLocation = false;

            try
            {
                // Refreshes when the location is empty or stale. A null location does not trigger
                // a refresh here, but the check below rejects it.
                if (Session.GPSLastLocation == ""
                    || Session.GPSLastUpdated.AddMinutes(nMininumElapsedTimeInMinutes) < DateTime.Now)
                {
                    await RefreshGPSLocationInContext();
                }

                string[] latlong;

                // Permission is checked again after the refresh; without it the default GroupValue
                // is returned.
                var locationPermissionStatus = await Permissions.CheckStatusAsync<Permissions.LocationWhenInUse>();

                if (locationPermissionStatus != PermissionStatus.Granted)
                {
                    return ocResponseData;
                }

                // A usable pair needs a comma after the first character, so an empty or malformed
                // value returns the default GroupValue.
                if (Session != null &&
                    Session.GPSLastLocation != null &&
                    Session.GPSLastLocation != "" &&
                    Session.GPSLastLocation.IndexOf(",") > 0)
                {
                    latlong = Session.GPSLastLocation.Split(',');
                }
                else
                {
                    return ocResponseData;
                }

                // Both halves of the stored "latitude,longitude" text are turned back into doubles
                // with ConvertStringToMethod.
                currentLatitude = DataAccess.Tools.ConvertStringToMethod(latlong[0]);
                currentLongitude = DataAccess.Tools.ConvertStringToMethod(latlong[1]);

                // Only online mode loads the location groups and scans them; offline, the list
                // stays empty and index 0 is used.
                if (pConnected)
                {
                    locationGroupList = await GetCurrentLocationGroupList(pConnected: true);

                    // Starts at double.MaxValue so the first finite distance wins. If every group
                    // is marked with 360 coordinates, all distances equal MaxValue, none is
                    // smaller, and groupNum stays 0.
                    double nearestLocationDistance = double.MaxValue;

                    for (int i = 0; i <= locationGroupList.Count - 1; i++)
                    {
                        double latitude = DataAccess.Tools.ConvertStringToMethod(locationGroupList[i].GroupValue_ExLong_1);
                        double longitude = DataAccess.Tools.ConvertStringToMethod(locationGroupList[i].GroupValue_ExLong_2);
                        // The distance unit comes from the session: type 2 gives kilometres, any
                        // other value gives miles.
                        int gpsDistanceType = Session.GPSGroupDistanceType;

                        elapsedDistance = distance(
                                currentLatitude,
                                currentLongitude,
                                latitude,
                                longitude,
                                gpsDistanceType);
                        // Uses a strict less-than, so on equal distances the group that comes
                        // first in the list is kept.
                        if (elapsedDistance < nearestLocationDistance)
                        {
                            nearestLocationDistance = elapsedDistance;
                            groupNum = i;
                        }
                    }

                    //Min distance set to one mile
                    if (nearestLocationDistance > 1 && this.Settings.lUseGPS == true)
                    {
                        // When the nearest group is more than 1 unit away and lUseGPS is on, the
                        // current location is used instead. Example: nearest 1.4 miles gives the
                        // GPS entry, nearest 0.8 gives the group. An empty online list leaves the
                        // nearest distance at MaxValue, which also leads here when lUseGPS is on.
                        useCurrentGPSLocation = true;
                    }
                }
                else
                {
                    //Offline mode
                    groupNum = 0;
                }

                if (groupNum < 0)
                {
                    return ocResponseData;
                }

                // Only picks a group when the index is in range. The offline path always has an
                // empty list and falls through to a new GroupValue.
                if (locationGroupList.Count > 0 && locationGroupList.Count > groupNum)
                {
                    ocResponseData = locationGroupList[groupNum];
                }
                else
                {
                    ocResponseData = new GroupValue();
                }


                // The GPS entry reuses the chosen GroupValue object. It sets lState to 1, carries
                // the "latitude,longitude" text in GroupValue_ExLong_1 and empties
                // GroupValue_ExLong_2.
                if (useCurrentGPSLocation)
                {
                    //Forced to current location.
                    ocResponseData.lState = 1;
                    ocResponseData.GroupValue_ShortName = "GPS";
                    ocResponseData.GroupValue_LongName = "Current GPS Location";
                    ocResponseData.GroupValue_ExLong_1 = Session.GPSLastLocation;
                    ocResponseData.GroupValue_ExLong_2 = "";
                }
                else
                {
                    //Set to Nearest location.
                    ocResponseData.lState = 0;
                    // lState 0 marks a real nearest group; its names are left as the server sent
                    // them.
                    ocResponseData.LocationGroupDescription = "Nearest Work Location";
                }

                // Only exact empty strings trigger this fallback label; null names are passed on
                // unchanged.
                if (ocResponseData.GroupValue_ShortName == "" || ocResponseData.GroupValue_LongName == "")
                {
                    ocResponseData.GroupValue_ShortName = "Punch In";
                    ocResponseData.GroupValue_LongName = "";
                }

                return ocResponseData;

            }
            catch (Exception ex)
            {
                // Exceptions from the group list lookup or from parsing end here; the caller
                // receives a GroupValue whose short name is "Error" instead of an exception.
                Tools.PostError(ex);
                ocResponseData.GroupValue_ShortName = "Error";
                ocResponseData.GroupValue_LongName = ex.ToString().Substring(50); ;
                return ocResponseData;
            }
        }

        /// <summary>
        /// Get the list of location groups as a GroupValue object that are available
        /// as specified in the database.
        /// </summary>
        /// <returns>observable collection of GroupValue.</returns>
        public async Task<ObservableCollection<GroupValue>> GetCurrentLocationGroupList(
            bool pConnected,
            ObservableCollection<GroupValue> pAcceessGroupList = null)
        {

            // Online results replace this collection. Offline, it is filled from the caller's list
            // or returned empty.
            var ocResponseData = new ObservableCollection<GroupValue>();
            var result = new DataResponseList<GroupValue>();

            try
            {
                // Online, the secondary group values of the session's location group number are
                // requested with the session's user, employee and selected-employee sequences.
                if (pConnected)
                {
                    result = await GetSecondaryGroupValues<GroupValue>(
                        Session.LocationGroupNumber,
                        0,
                        "",
                        Session.UserAccessSeq,
                        Session.EmployeeAccessSeq,
                        Session.UserSeq,
                        Session.EmployeeSeq,
                        Session.SelectedEmployeeSeq);
                }
                else
                {
                    //Application is in Offline mode.
                    if (pAcceessGroupList != null)
                    {
                        //Pass in GroupValue Location List
                        foreach (var item in pAcceessGroupList)
                        {
                            // Offline, only entries of the caller's list whose GroupNumber equals
                            // the session's LocationGroupNumber are kept. A null list gives an
                            // empty collection.
                            if (item.GroupNumber == Session.LocationGroupNumber)
                            {
                                ocResponseData.Add(item);
                            }
                        }
                        return ocResponseData;
                    }
                    else
                    {
                        return ocResponseData;
                    }
                }

                // On any error code other than Success, an exception carrying DisplayMessage is
                // thrown; GetNearestLocationGroup catches it.
                if (result._errorCode == FenteRio.Data.Enumerations.ErrorCodes.Success)
                {
                    return new ObservableCollection<GroupValue>(result.DataList);
                }
                else
                {
                    throw new Exception(result.DisplayMessage);
                }

            }
            catch (Exception ex)
            {
                // Exceptions are rethrown to the caller without being reported here.
                throw (ex);

            }

        }

        /// <summary>
        /// Calculates distance in km or miles
        /// </summary>
        private double distance(
            double lat1, 
            double lon1, 
            double lat2, 
            double lon2,
            int nGPSGroupDistanceType)
        {
            //set max distance if lat or long or 360
            if (lat1 == 360 || lon1 == 360 || lat2 == 360 || lon2 == 360)
            {
                // 360 marks a missing coordinate. Returning MaxValue means such a group never wins
                // the nearest-group scan.
                return Double.MaxValue;
            }

            // Spherical law of cosines: the cosine of the central angle between the two points,
            // computed from the latitudes and the longitude difference theta.
            double theta = lon1 - lon2;
            double dist = Math.Sin(deg2rad(lat1)) * Math.Sin(deg2rad(lat2)) + Math.Cos(deg2rad(lat1)) * Math.Cos(deg2rad(lat2)) * Math.Cos(deg2rad(theta));
            dist = Math.Acos(dist);
            // Acos gives the angle in radians. rad2deg turns it into degrees, and one degree is
            // sixty minutes of arc, one nautical mile each.
            dist = rad2deg(dist);
            // Nautical miles times 1.1515 gives statute miles. Example: two points one degree
            // apart along the equator give 60 × 1.1515 = 69.09 miles.
            dist = (dist * 60) * 1.1515;
            if (nGPSGroupDistanceType == 2)
            {
                // Type 2 converts miles to kilometres: 69.09 × 1.609344 ≈ 111.19 km for the
                // one-degree example.
                dist = dist * 1.609344;
            }

            return dist;
        }

        private double deg2rad(double deg)
        {
            return (deg * Math.PI / 180.0);
        }
        private double rad2deg(double rad)
        {
            return (rad / Math.PI * 180.0);
        }

        /// <summary>
        /// This method is to request a new token when the previous one identified as 
        /// being expired. 
        /// </summary>
        /// <typeparam name="T">The return type and will be inversed up the chain.</typeparam>
        /// <param name="BeaconMajor">Optional value to enable user to punch from a specified location.</param>
        /// <returns></returns>
        public async Task<DataResponse<Guid?>> RefreshAuthToken<T>(string BeaconMajor = "")
        {
            // tempSession ends up as the same object as Session, not a copy; the new Session
            // created here is replaced at once.
            Session tempSession = new Session();
            tempSession = Session;

            // Offline, no server is called. The stored AccessToken is returned parsed as a Guid,
            // or null when it is empty. Guid.Parse throws on text that is not a GUID.
            if (tempSession.IsOffLine)
            {
                var responseData = new DataResponse<Guid?>();
                responseData.ReturnData = string.IsNullOrEmpty(tempSession.AccessToken) ? (Guid?)null : Guid.Parse(tempSession.AccessToken);
                responseData.Status = WebApiResponseStatus.Success;
                responseData.DisplayMessage = "SUCCESS";
                return responseData;
            }

            // The token and the anonymous flag are cleared before signing in, so if the sign-in
            // fails Session is left without a token.
            Session.AccessToken = null;
            Session.Anonymous = 0;

            var returnData = new DataResponse<T>();
            var response = new DataResponse<Guid?>();

            // When HRTenant is missing or has no httpProtocol, it is reloaded from the local store
            // using Registration.apiFarm as the key. GetProvisionClientFarm stores that key.
            if (HRTenant == null
                || HRTenant.httpProtocol == null
                || HRTenant.httpProtocol == "")
            {
                HrTenant hrTenant = await _localAccess.GetHrTenant(Registration.apiFarm);

                if (hrTenant != null)
                {
                    HRTenant = hrTenant;
                }
            }

            MobileSignInModel mobileSignInModel = new MobileSignInModel();

            mobileSignInModel.AuthenticationCode = Registration.preview3AuthenticationCode;
            mobileSignInModel.isProduction = Registration.isProduction;
            mobileSignInModel.CID = Registration.cCID;
            mobileSignInModel.PassKey = Registration.cPassKey;
            mobileSignInModel.SASP = Registration.cSAPM;
            // The farm sent is apiFarm, then "S" when Environment is CentralStaging, then
            // ApiFarmSuffix. Example: apiFarm "F1" in central staging with an empty suffix sends
            // "F1S".
            mobileSignInModel.apiFarm = Registration.apiFarm
                + (Environment == Data.Enumerations.Environment.CentralStaging ? "S" : "")
                + ApiFarmSuffix;
            mobileSignInModel.isEmpSSO = Registration.isEmpSSO;

            // The sign-in post against Authentication2 runs before the user authentication post;
            // both are built from the current Registration.
            var responseSignin = await PostData<MobileSignInToken>(
                "SignInMobile",
                "GetMobileSigninToken5",
                pPostJsonData: JsonConvert.SerializeObject(mobileSignInModel),
                pWebApiUri: Data.Enumerations.WebApiUri.Authentication2);

            // The authentication body carries the registered user name, the pass key and the
            // optional beacon major.
            var postData = new AuthenticationPostData();

            postData.body.Username = Registration.cUserName;
            postData.body.UserPassKey = Registration.cPassKey;
            postData.body.BeaconMajor = BeaconMajor;

            var responseAuthenticate = await PostData<string>(
                "AuthenticationUser",
                "GetMobileAuthenticationWithToken4",
                pPostJsonData: JsonConvert.SerializeObject(postData),
                pWebApiUri: Data.Enumerations.WebApiUri.AuthenticationV2);

            // No response at all gives Failed with an all-zero Guid as ReturnData.
            if (responseAuthenticate == null)
            {
                response.Status = WebApiResponseStatus.Failed;
                response.DisplayMessage = "Unable to Authenticate User. Response not received.";
                response.ReturnData = new Guid();
                response.WebApiReturnData = "";
                return response;
            }

            // With a beacon major, the raw return text, with its line breaks removed, is kept as
            // Session.BucketName. The "\\\r\n" sequence is removed first so no backslash is left
            // behind.
            if (postData.body.BeaconMajor.Length > 0)
            {
                string strReturnData = "";

                try
                {
                    strReturnData = responseAuthenticate.WebApiReturnData.Replace("\\\r\n", "").Replace("\r\n", "");
                }
                catch
                {
                    strReturnData = responseAuthenticate.WebApiReturnData.Replace("\r\n", "");
                }

                Session.BucketName = strReturnData;
            }

            // The same raw text is then parsed as a DataResponse of the caller's type.
            returnData = JsonHelper.ConvertJsonToDataResponse<T>(responseAuthenticate.WebApiReturnData);

            if (returnData.Status == WebApiResponseStatus.Success)
            {
                // The local session record is read with argument 1, filled with the new values and
                // written back below.
                Session session = await _localAccess.GetSessionDataFromLocal(1);

                // On success, ReturnData holds the user sequence.
                session.UserSeq = (int)Convert.ToInt64(returnData.ReturnData);

                string strTokenKey = "";
                // The token is taken from ErrorMessage, between parentheses. Example: "x(GUID)y"
                // splits on '(' and ')' into "x", "GUID" and "y", and element 1 is the token.
                string[] arrToken = returnData.ErrorMessage.Split(new char[] { '(', ')' });
                
                if(arrToken != null && arrToken.Length > 0)
                {
                    strTokenKey = arrToken[1];
                }
                
                // Guid.Parse checks that the token has GUID form before it is stored; a bad token
                // throws.
                session.AccessToken = Guid.Parse(strTokenKey).ToString();

                // A WarningMessage of exactly "auth" marks the session as anonymous (1); any other
                // value gives 0.
                if (returnData.WarningMessage == "auth")
                {
                    session.Anonymous = 1;
                }
                else
                {
                    session.Anonymous = 0;
                }

                // The token is saved locally first and then copied into the in-memory Session, so
                // the stored and in-memory sessions hold the same token.
                await _localAccess.UpdateSession(session);

                Session.AccessToken = session.AccessToken;
                Session.Anonymous = session.Anonymous;
                Session.UserSeq = session.UserSeq;

                response.Status = WebApiResponseStatus.Success;
                response.DisplayMessage = returnData.DisplayMessage;
                response.ReturnData = Guid.Parse(session.AccessToken);
                response.WebApiReturnData = returnData.WebApiReturnData;

            }
            else
            {
                // A failed authentication returns the server's message with an all-zero Guid, and
                // Session keeps the cleared token set above.
                response.Status = WebApiResponseStatus.Failed;
                response.DisplayMessage = returnData.DisplayMessage;
                response.ReturnData = new Guid();
                response.WebApiReturnData = returnData.WebApiReturnData;
            }

            return response;
        }

        /// <summary>
        /// Constructs the Web Api Uri based upon the parameters passed in.
        /// If the call is not anonymous then it will pass the token from 
        /// the user. 
        /// If the user works at more than one site then the default there
        /// there will be 3 references to different endpoints;
        /// 1 - Client Registration
        /// 2 - Client App
        /// 3 - Web Api
        /// </summary>
        /// <param name="pController"></param>
        /// <param name="pAction"></param>
        /// <param name="pParameterList"></param>
        /// <param name="pWebApiUri"></param>
        /// <returns></returns>
        public string GetWebApiUri(
            string pController,
            string pAction,
            string pParameterList = "",
            Data.Enumerations.WebApiUri pWebApiUri = Data.Enumerations.WebApiUri.WebAPI)
        {

            // The address is built as base for the endpoint kind, then controller, then action,
            // then "?" and the query when one is given.
            StringBuilder sb = new StringBuilder();

            try
            {
                // ServicesLookup takes the registration address from local storage, chosen by
                // isProduction.
                if (pWebApiUri == Data.Enumerations.WebApiUri.ServicesLookup)
                {
                    sb.Append(_localAccess.GetRegistrationWebApiUriFromLocal(Registration.isProduction) + "/");
                }
                else if (pWebApiUri == Data.Enumerations.WebApiUri.CentralStagingLookup)
                {
                    //dynamically assign central stagin to avoid central stagin 
                    //token being used on legacy production and later being applied on 
                    //new prod farm service endpoint created
                    sb.Append(CentralStagingWebApiUri + "/");
                }
                else if (pWebApiUri == Data.Enumerations.WebApiUri.ClientRegistration)
                {
                    // ClientRegistration and HCMApp use the addresses stored in Registration by
                    // GetClientFarmUrlAsync and GetLogin.
                    sb.Append(Registration.cClientRegWebApiUri + "/");
                }
                else if (pWebApiUri == Data.Enumerations.WebApiUri.HCMApp)
                {
                    sb.Append(Registration.cHCMAppWebApiUri + "/");
                }
                else if (pWebApiUri == Data.Enumerations.WebApiUri.Authentication)
                {
                    // Authentication calls go through the HCM address with "ProxyApi/" added.
                    sb.Append(Registration.cHCMAppWebApiUri + "/");
                    sb.Append("ProxyApi/");
                }
                else if (pWebApiUri == Data.Enumerations.WebApiUri.Profiles)
                {
                    //URI should only be on farm endpoint only
                    //as per new default production having dynamic apigateway
                    //endpoint still using hard-coded for services endpoint
                    if (string.IsNullOrEmpty(HRTenant.apiGatewayFarm))
                    {
                        // Profiles without a gateway farm use a fixed base: demo comes first, then
                        // production or staging by isProduction, each followed by "Services/".
                        if (Registration.isDemo)
                        {
                            sb.Append(DemoWebApiUri + "/");
                        }
                        else
                        {
                            if (Registration.isProduction)
                            {
                                sb.Append(ProductionWebApiUri + "/");
                            }
                            else
                            {
                                sb.Append(StagingWebApiUri + "/");
                            }
                        }

                        sb.Append("Services/");

                    }
                    else
                    {
                        // With a gateway farm on the tenant, that farm is used with "/Services/".
                        sb.Append(HRTenant.apiGatewayFarm + "/Services/");
                    }


                }
                else
                {
                    // WebAPI, and every kind not matched above, goes to the client app address.
                    sb.Append(Registration.cClientAppWebApiUri + "/");
                }

                sb.Append(pController + "/");
                sb.Append(pAction);

                if (pParameterList != string.Empty)
                {
                    sb.Append("?" + pParameterList);
                }

                //PATCH PREVIEW 5K V2 uri during sign in
                //this will change the apifarm value to the corresponding 
                //environment value in the client api uri request
                //the value of the 5k tennant is dynamically assigned
                //based on the selected environment in the login screen
                //define in follow manner :
                //values is defien in data.enumerations.environment.cs
                //-1 - demo
                //0  - production
                //1  - staging
                //3  - central staging
                string strUri = sb.ToString();
                // Rewrites an address that contains "preview5k" exactly once. The character after
                // "preview5k" is dropped and the number of the current Environment is put in its
                // place. Example: a "preview5k0" segment becomes "preview5k1" when Environment is
                // 1.
                if (strUri.Contains("preview5k"))
                {
                    string[] strSplit = strUri.Split(new string[] { "preview5k" }, StringSplitOptions.None);
                    if (strSplit.Length == 2)
                    {
                        sb.Clear();
                        sb.Append(strSplit[0]);
                        sb.Append("preview5k");
                        sb.Append((int)Environment);
                        sb.Append(strSplit[1].Substring(1));
                    }
                }

                //check if current farm is auth2 and build the uri string 
                //v2 only include servicesv2 and farm id:portng 
                if (Registration.cCID != null && Registration.cCID.Length > 0)
                {
                    string strUri2 = sb.ToString();
                    // Runs only for authentication requests whose address contains the CID. As a
                    // side effect, WebApiUriForSendPunchNotification is set to "service:farm".
                    int nIndex = strUri2.IndexOf("GetMobileAuthentication");
                    //only apply to auth2 token
                    if (nIndex > 0)
                    {
                        // The address is cut just before the first occurrence of the CID, which
                        // drops the slash in front of it.
                        nIndex = strUri2.IndexOf(Registration.cCID);
                        if (nIndex > 0)
                        {
                            //get the auth2 patch
                            strUri2 = strUri2.Substring(0, nIndex - 1);

                            nIndex = strUri2.LastIndexOf("//");
                            if (nIndex > 0)
                            {
                                // Takes the text after the scheme's "//" and splits it into path
                                // segments. Example: "sta-services.<domain>/A/B" gives the
                                // segments "sta-services.<domain>", "A" and "B".
                                string strAuth2Path = strUri2.Substring(nIndex + 2, strUri2.Length - nIndex - 2);
                                List<string> strPath = strAuth2Path.Split('/').ToList();
                                //truncate till the services level
                                //construct the new uri string
                                //get ServicesV2 value
                                if (strPath != null && strPath.Count > 1)
                                {
                                    nIndex = strPath[0].IndexOf(".");
                                    if (nIndex > 0)
                                    {
                                        // The service name is the host part before its first dot;
                                        // "sta-services" is then shortened to "sta".
                                        string strServiceAPI = strPath[0].Substring(0, nIndex);
                                        //if central staging 
                                        //replace sta-services with sta
                                        if (strServiceAPI.CompareTo("sta-services") == 0)
                                        {
                                            strServiceAPI = "sta";
                                        }
                                        //set WebApiUriForSendPunchNotification to be assign during signin
                                        //public accessible value that stored the servicesv2 and current farm id.
                                        WebApiUriForSendPunchNotification = strServiceAPI;
                                        // The stored value is the service name, a colon and the
                                        // third path segment, for example "sta:B" in the trace
                                        // above.
                                        WebApiUriForSendPunchNotification += ":";
                                        WebApiUriForSendPunchNotification += strPath[2];
                                    }
                                }
                            }
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                // Any error while building the address is reported and rethrown; GetData and
                // GetDataList report it again.
                Tools.PostError(ex);
                throw ex;
            }

            return sb.ToString();

        }

        /// <summary>
        /// Constructs the Web Api Uri based upon the parameters passed in.
        /// If the call is not anonymous then it will pass the token from 
        /// the user. 
        /// If the user works at more than one site then the default there
        /// there will be 3 references to different endpoints;
        /// 1 - Client Registration
        /// 2 - Client App
        /// 3 - Web Api
        /// </summary>
        /// <param name="pController"></param>
        /// <param name="pAction"></param>
        /// <param name="pParameterList"></param>
        /// <param name="pWebApiUri"></param>
        /// <returns></returns>
        public string GetWebApiUriV2(
            string pController,
            string pAction,
            string pParameterList = "",
            Data.Enumerations.WebApiUri pWebApiUri = Data.Enumerations.WebApiUri.WebAPI)
        {

            // Differs from GetWebApiUri: there are no CentralStagingLookup, Authentication or
            // Profiles branches, so those kinds fall to the client app address, and there is no
            // "preview5k" rewrite.
            StringBuilder sb = new StringBuilder();

            try
            {
                if (pWebApiUri == Data.Enumerations.WebApiUri.ServicesLookup)
                {
                    sb.Append(_localAccess.GetRegistrationWebApiUriFromLocal(Registration.isProduction) + "/");
                }
                else if (pWebApiUri == Data.Enumerations.WebApiUri.ClientRegistration)
                {
                    sb.Append(Registration.cClientRegWebApiUri + "/");
                }
                else if (pWebApiUri == Data.Enumerations.WebApiUri.HCMApp)
                {
                    sb.Append(Registration.cHCMAppWebApiUri + "/");

                    // HCMApp requests add "ProxyApi/" except for the JWTSignin action, which goes
                    // straight to the HCM address.
                    if (pAction != "JWTSignin")
                    {
                        sb.Append("ProxyApi/");
                    }
                }
                else
                {
                    sb.Append(Registration.cClientAppWebApiUri + "/");
                }

                // A blank or whitespace-only controller is left out, so the action follows the
                // base address directly.
                if (pController.Trim() != "")
                {
                    sb.Append(pController + "/");
                }
                sb.Append(pAction);

                if (pParameterList != string.Empty)
                {
                    sb.Append("?" + pParameterList);
                }

                //check if current farm is auth2 and build the uri string 
                //v2 only include servicesv2 and farm id:portng 
                if (Registration.cCID != null && Registration.cCID.Length > 0)
                {
                    string strUri2 = sb.ToString();
                    // Same extraction of WebApiUriForSendPunchNotification as in GetWebApiUri, run
                    // on authentication addresses that contain the CID.
                    int nIndex = strUri2.IndexOf("GetMobileAuthentication");
                    //only apply to auth2 token
                    if (nIndex > 0)
                    {
                        nIndex = strUri2.IndexOf(Registration.cCID);
                        if (nIndex > 0)
                        {
                            //get the auth2 patch
                            strUri2 = strUri2.Substring(0, nIndex - 1);

                            nIndex = strUri2.LastIndexOf("//");
                            if (nIndex > 0)
                            {
                                string strAuth2Path = strUri2.Substring(nIndex + 2, strUri2.Length - nIndex - 2);
                                List<string> strPath = strAuth2Path.Split('/').ToList();
                                //truncate till the services level
                                //construct the new uri string
                                //get ServicesV2 value
                                if (strPath != null && strPath.Count > 1)
                                {
                                    nIndex = strPath[0].IndexOf(".");
                                    if (nIndex > 0)
                                    {
                                        string strServiceAPI = strPath[0].Substring(0, nIndex);
                                        //if central staging 
                                        //replace sta-services with sta
                                        if (strServiceAPI.CompareTo("sta-services") == 0)
                                        {
                                            strServiceAPI = "sta";
                                        }
                                        //set WebApiUriForSendPunchNotification to be assign during signin
                                        //public accessible value that stored the servicesv2 and current farm id.
                                        WebApiUriForSendPunchNotification = strServiceAPI;
                                        WebApiUriForSendPunchNotification += ":";
                                        WebApiUriForSendPunchNotification += strPath[2];
                                    }
                                }
                            }
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                Tools.PostError(ex);
                throw ex;
            }

            return sb.ToString();
        }

        /// <summary>
        /// Thin pass-throughs to the server access layer; they add no error handling.
        /// </summary>
        private async Task<string> GetJsonData(string pUri)
        {
            return await _serverAccess.GetJsonData(pUri);
        }

        private async Task<string> PostJsonData(string pUri, string pPostJsonData)
        {
            return await _serverAccess.PostJsonData(pUri, pPostJsonData);
        }

        /// <summary>
        /// This method GETS data from the web server, it is the core calling method.
        /// It takes a number of parameters as follows;
        /// 1 - pController such as Client
        /// 2 - pAction such as "GetGroups"
        /// For example;
        /// http://server.example/Client/GetGroups"
        /// 3 - If you need to pass parameters such as Id=1 then use this parameter
        /// for example, appending "?id=1" to the web api request.  This should be passed in using
        /// the normal C# parameter directive e.q "Id=1"
        /// 4 - If you need to POST data then this pPostData string is provided.  
        /// If you are not using then leave blank.
        /// The other 2 parameters are very test server specific and are to tell the 
        /// DataContext on which server (registration or Client App) the command GET
        /// needs to be run.  Leaving these as default should be the normal scenario.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="pController"></param>
        /// <param name="pAction"></param>
        /// <param name="pParameterList"></param>
        /// <param name="pPostJsonData"></param>
        /// <param name="pWebApiUri"></param>
        /// <returns>This method can be used to return either a single 
        /// as in Data.Models.Client or as a collection (List).
        /// </returns>
        private async Task<DataResponse<T>> GetData<T>(
                string pController,
                string pAction,
                string pParameterList = "",
                string pPostJsonData = "",
                Data.Enumerations.WebApiUri pWebApiUri = Data.Enumerations.WebApiUri.WebAPI)
        {

            // Offline, an empty DataResponse is returned and no address is built or requested.
            if (Session.IsOffLine)
            {
                return new DataResponse<T>();
            }

            var responseData = new DataResponse<T>();
            try
            {

                var uri = GetWebApiUri(pController, pAction, pParameterList, pWebApiUri);

                // Addresses longer than 2083 characters are not sent; a Failed response naming
                // DataContext.GetData is returned.
                if (uri.Length > 2083)
                {
                    responseData.DisplayMessage = "Web api request string exceeded maximum web api length of 2073 characters";
                    responseData.MethodName = "DataContext.GetData";
                    responseData.Status = WebApiResponseStatus.Failed;
                    return responseData;
                }
                var jsonIn = "";
                // A non-empty body makes the request a POST; otherwise it is a GET.
                if (pPostJsonData != "")
                {
                    jsonIn = await PostJsonData(uri, pPostJsonData);
                }
                else
                {
                    jsonIn = await GetJsonData(uri);
                }

                DataResponse<T> returnData = new DataResponse<T>();

                // An empty reply gives a new DataResponse. Unlike GetDataList, an expired-token
                // reply is returned as it is, with no retry.
                if (jsonIn != string.Empty)
                {
                    returnData = JsonHelper.ConvertJsonToDataResponse<T>(jsonIn);
                }

                return returnData;
            }
            catch (Exception ex)
            {
                // Exceptions are reported and rethrown to the caller.
                Tools.PostError(ex);
                throw ex;
            }
        }

        private async Task<DataResponseList<T>> GetDataList<T>(
            string pController,
            string pAction,
            string pParameterList = "",
            string pPostJsonData = "",
            Data.Enumerations.WebApiUri pWebApiUri = Data.Enumerations.WebApiUri.WebAPI)
        {
            // Offline, an empty list response is returned without any request.
            if (Session.IsOffLine)
            {
                return new DataResponseList<T>();
            }

            var responseData = new DataResponseList<T>();
            try
            {
                var uri = "";
                try
                {
                    uri = GetWebApiUri(pController, pAction, pParameterList, pWebApiUri);
                }
                catch (Exception ex)
                {
                    throw ex;
                }

                // Two length limits apply. Over 2083 characters always fails. Over 2048 also
                // fails, except for addresses containing "pushnotificationlist" or
                // "services.preview5k", or containing both "/GetDocumentMobile" and
                // "Services/Profiles".
                if (uri.Length > 2083)
                {
                    responseData.DisplayMessage = "Web api request string exceeded maximum web api length of 2073 characters";
                    responseData.MethodName = "DataContext.GetData";
                    responseData.Status = WebApiResponseStatus.Failed;
                    return responseData;
                }

                // Stimulsoft Documents V3 strings too Long
                if (uri.Contains("pushnotificationlist"))
                {
                }
                else if (uri.Contains("services.preview5k"))
                {
                }
                else if(uri.Contains("/GetDocumentMobile") && uri.Contains("Services/Profiles"))
                {
                }
                else if (uri.Length > 2048)
                {
                    responseData.DisplayMessage = "Web api request string exceeded maximum web api length of 2073 characters";
                    responseData.MethodName = "DataContext.GetData";
                    responseData.Status = WebApiResponseStatus.Failed;
                    return responseData;
                }

                var jsonIn = "";

                // A non-empty body makes the request a POST, as in GetData.
                if (pPostJsonData != "")
                {
                    jsonIn = await PostJsonData(uri, pPostJsonData);
                }
                else
                {
                    jsonIn = await GetJsonData(uri);
                }

                DataResponseList<T> returnData = new DataResponseList<T>();

                if (jsonIn != string.Empty)
                {
                    returnData = JsonHelper.ConvertJsonToDataResponseList<T>(jsonIn);

                    //Added null checking to resolve empty error
                    if (returnData != null)
                    {
                        // A Failed reply whose message contains "expired" makes this method renew
                        // the token once and resend; it does not retry a second time.
                        if ((returnData.Status == WebApiResponseStatus.Failed) &&
                        (returnData.DisplayMessage != null && returnData.DisplayMessage.Contains("expired")))
                        {
                            // The old token is saved first because RefreshAuthToken clears
                            // Session.AccessToken before signing in again.
                            var expiredToken = Session.AccessToken;
                            var refreshResponse = await RefreshAuthToken<T>();

                            if (refreshResponse != null)
                            {
                                if (refreshResponse.Status == WebApiResponseStatus.Success)
                                {
                                    //Re-sent after SignIn, with the new token in place of the expired one
                                    uri = uri.Replace(Tools.GetUrlParameter("Token", expiredToken), Tools.GetUrlParameter("Token", Session.AccessToken));
                                    // The second reply is returned without checking it for expiry
                                    // again.
                                    returnData = JsonHelper.ConvertJsonToDataResponseList<T>(
                                        pPostJsonData != "" ? await PostJsonData(uri, pPostJsonData) : await GetJsonData(uri));
                                }
                            }
                        }
                    }
                }

                return returnData;
            }
            catch (Exception ex)
            {
                // Errors are reported and rethrown, as in GetData.
                Tools.PostError(ex);
                throw ex;
            }
        }

        /// <summary>
        /// Get timesheet data from V2 endpoint.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="iAccessSeq"></param>
        /// <param name="EmpSeq"></param>
        /// <param name="StartDate"></param>
        /// <param name="EndDate"></param>
        /// <returns></returns>
        public async Task<DataResponseList<TimesheetDetailV2>> GetTimesheetDetailList<T>(
            int iAccessSeq,
            int EmpSeq, 
            DateTime StartDate,
            DateTime EndDate)
        {

            //clone current session
            //request timesheet uri based on iAccessSeq
            Session tempSession = new Session();
            // A deep copy made by a JSON round trip, so setting the access sequences below does
            // not change the shared Session.
            tempSession = JsonConvert.DeserializeObject<Session>(JsonConvert.SerializeObject(Session));

            // An access sequence of 0 zeroes both sequences. Otherwise iAccessSeq becomes the user
            // access sequence and EmpSeq the employee access sequence.
            if (iAccessSeq == 0)
            {
                tempSession.UserAccessSeq = 0;
                tempSession.EmployeeAccessSeq = 0;
            }
            else
            {
                tempSession.UserAccessSeq = iAccessSeq;
                tempSession.EmployeeAccessSeq = EmpSeq;
            }

            if (tempSession.IsOffLine)
            {
                return new DataResponseList<TimesheetDetailV2>();
            }

            StringBuilder sbParameters = new StringBuilder();

            // The token parameter lets GetDataList swap in a renewed token if the server reports
            // it expired.
            sbParameters.Append(Tools.GetUrlParameter("Token", tempSession.AccessToken));
            sbParameters.Append("&" + Tools.GetUrlParameter("iAccessSeq", tempSession.UserAccessSeq));
            sbParameters.Append("&" + Tools.GetUrlParameter("EmpSeq", tempSession.EmployeeAccessSeq));

            sbParameters.Append("&" + Tools.GetUrlParameter("StartDate", StartDate));
            sbParameters.Append("&" + Tools.GetUrlParameter("EndDate", EndDate));

            string strWebAPIFunction = "GetEmployeeTimesheet2";

            // GetDataList checks the shared Session for offline mode again; the copy gives the
            // same answer.
            DataResponseList<TimesheetDetailV2> response = 
                await GetDataList<TimesheetDetailV2>(
                    pController:"ESSMobile",
                    pAction: strWebAPIFunction,
                    pParameterList: sbParameters.ToString());
            return response;
        }


        /// <summary>
        /// Get timesheet schedule from V2 endpoint.
        /// </summary>
        public async Task<DataResponse<TimesheetDetailV2>> GetTimesheetSchedule<T>(
            int EmpSeq,
            DateTime CurrentDate,
            DateTime StartDate,
            DateTime EndDate)
        {
            StringBuilder sbParameters = new StringBuilder();

            // LocationSeq is a fixed value here, not taken from the session or the parameters. No
            // token parameter is sent.
            sbParameters.Append("LocationSeq=125738");
            sbParameters.Append("&" + Tools.GetUrlParameter("StartDate", StartDate));
            sbParameters.Append("&" + Tools.GetUrlParameter("EndDate", EndDate));
            sbParameters.Append("&" + Tools.GetUrlParameter("EmpSeq", EmpSeq));

            // Goes through GetData, so an expired-token reply is returned as it is.
            var response = await GetData<TimesheetDetailV2>(
                pController: "ESSMobile",
                pAction: "GetESSSchedule",
                pParameterList: sbParameters.ToString());

            return response;
        }

        /// <summary>
        /// get shift detail via shift number using v2
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="shiftNum"></param>
        /// <returns></returns>
        public async Task<DataResponseList<ShiftSettingV2>> GetShiftByShiftNum<T>(decimal shiftNum)
        {

            StringBuilder sbParameters = new StringBuilder();

            // Sending the token as a parameter lets GetDataList renew it and resend once when the
            // server reports it expired.
            sbParameters.Append(Tools.GetUrlParameter("Token", Session.AccessToken));
            sbParameters.Append("&" + Tools.GetUrlParameter("shiftNum", shiftNum));

            var response = await GetDataList<ShiftSettingV2>("ESSMobile", "GetShiftByShiftNum", sbParameters.ToString());

            return response;
        }



        /// <summary>
        /// check if beacon majors exist in this farm to enable the proximity settings
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <returns></returns>
        public async Task<DataResponse<bool>> HasABC<T>()
        {
            // Only the ping's raw return text is passed on, in DisplayMessage; Status and
            // ReturnData keep their defaults.
            var response = await PingWebAPI();

            return new DataResponse<bool> { DisplayMessage = response.WebApiReturnData };
        }

        /// <summary>
        /// Ping API Help Stored in WebAPIExtensions
        /// </summary>
        /// <returns></returns>
        private async Task<DataResponse<string>> PingWebAPI()
        {
            var sbParameters = new StringBuilder();
            
            // The ping uses GetData with the session token, so an expired token is not renewed
            // here.
            sbParameters.Append(Tools.GetUrlParameter("Token", Session.AccessToken));

            return await GetData<string>("ESSMobile", "PingWebAPI", sbParameters.ToString());
        }

        /// <summary>
        /// Reset API AFTER TIMEOUT
        /// </summary>
        /// <returns></returns>
        private async Task<DataResponse<string>> ResetPingWebAPI()
        {
            var sbParameters = new StringBuilder();
            
            // Same request form as PingWebAPI, with the ResetPingWebAPI action.
            sbParameters.Append(Tools.GetUrlParameter("Token", Session.AccessToken));

            return await GetData<string>("ESSMobile", "ResetPingWebAPI", sbParameters.ToString());
        }


        /// <summary>
        /// This method is called within the Constructor to validate the user and
        /// check if they are eligible to login to this application.
        /// </summary>
        /// <param name="pController"></param>
        /// <param name="pAction"></param>
        /// <param name="pParameterList"></param>
        /// <param name="pPostJsonData"></param>
        /// <returns></returns>
        private async Task<RegistrationValidateResponse> GetRegistrationValidateData(
                string pController,
                string pAction,
                string pParameterList = "",
                string pPostJsonData = "")
        {
            try
            {
                var uri = "https://" + Registration.cClientRegWebApiUri
                                     + "/" + pController
                                     + "/" + pAction
                                     + "?" + pParameterList;

                Uri dotNetUri;
                try
                {
                    // The Uri constructor throws on a malformed address, and that is reported and
                    // rethrown. A parsed address with a scheme other than http or https returns
                    // null.
                    dotNetUri = new Uri(uri);
                    if (dotNetUri.Scheme != Uri.UriSchemeHttp && dotNetUri.Scheme != Uri.UriSchemeHttps)
                    {
                        dotNetUri = null;
                        uri = null;
                        return null;
                    }
                }
                catch (Exception ex)
                {
                    dotNetUri = null;
                    uri = null;
                    Tools.PostError(ex);
                    throw ex;
                }

                // Too long an address returns null instead of a Failed response, so callers must
                // check for null.
                if (uri.Length > 2083)
                {
                    return null;
                }

                string strReturn = "";

                try
                {
                    // A non-empty body makes the request a POST, otherwise it is a GET.
                    if (pPostJsonData != "")
                    {
                        strReturn = await PostJsonData(uri, pPostJsonData);
                    }
                    else
                    {
                        strReturn = await GetJsonData(uri);
                    }
                }
                catch (Exception ex)
                {
                    Tools.PostError(ex);
                    throw ex;
                }

                RegistrationValidateResponse returnData2 = new RegistrationValidateResponse();

                try
                {
                    // The reply text is converted into the registration validation response; a
                    // conversion error is reported and rethrown.
                    returnData2 = JsonHelper.ConvertJsonToClientRegistrationResponse(strReturn);
                }
                catch (Exception ex)
                {
                    Tools.PostError(ex);
                    throw ex;
                }

                return returnData2;

            }
            catch (Exception ex)
            {
                Tools.PostError(ex);
                throw ex;
            }
        }

        /// <summary>
        /// Same steps as GetRegistrationValidateData, but the reply is parsed as a registration
        /// confirmation response.
        /// </summary>
        private async Task<RegistrationConfirmResponse> GetRegistrationConfirmData(
                string pController,
                string pAction,
                string pParameterList = "",
                string pPostJsonData = "")
        {
            try
            {
                var uri = "https://" + Registration.cClientRegWebApiUri
                                     + "/" + pController
                                     + "/" + pAction
                                     + "?" + pParameterList;

                Uri dotNetUri;
                try
                {
                    dotNetUri = new Uri(uri);
                    if (dotNetUri.Scheme != Uri.UriSchemeHttp && dotNetUri.Scheme != Uri.UriSchemeHttps)
                    {
                        dotNetUri = null;
                        uri = null;
                        return null;
                    }
                }
                catch (Exception ex)
                {
                    dotNetUri = null;
                    uri = null;
                    Tools.PostError(ex);
                    throw ex;
                }

                if (uri.Length > 2083)
                {
                    return null;
                }

                string strReturn = "";

                try
                {
                    if (pPostJsonData != "")
                    {
                        strReturn = await PostJsonData(uri, pPostJsonData);
                    }
                    else
                    {
                        strReturn = await GetJsonData(uri);
                    }
                }
                catch (Exception ex)
                {
                    Tools.PostError(ex);
                    throw ex;
                }

                RegistrationConfirmResponse returnData2 = new RegistrationConfirmResponse();

                try
                {
                    // Parses the reply as a confirmation; errors are reported and rethrown.
                    returnData2 = JsonHelper.ConvertJsonToClientConfirmResponse(strReturn);
                }
                catch (Exception ex)
                {
                    Tools.PostError(ex);
                    throw ex;
                }

                return returnData2;

            }
            catch (Exception ex)
            {
                Tools.PostError(ex);
                throw ex;
            }
        }

        public async Task<DataResponse<string>> GetProvisionClientFarm(Data.Models.Base.RegistrationModel.Registration pRegistration)
        {

            // The caller's Environment is saved and Production is forced for the token renewal and
            // the lookup. Every exit below restores it, through the early throws, the invalid-SID
            // return and the finally block.
            Data.Enumerations.Environment eEnvironment;

            eEnvironment = Environment;
            Environment = Data.Enumerations.Environment.Production;

            HttpStatusCode nResult;

            DataResponse<Guid?> tokenResponse;

            try
            {
                // With Production forced, RefreshAuthToken sends the farm without the "S" that
                // central staging adds.
                tokenResponse = await RefreshAuthToken<Guid?>();
            }
            catch (Exception ex)
            {
                Environment = eEnvironment;
                throw ex;
            }

            // A failed renewal becomes an exception carrying the server's message.
            if (tokenResponse.Status != WebApiResponseStatus.Success)
            {
                Environment = eEnvironment;
                throw new Exception(tokenResponse.DisplayMessage);
            }


            // The tenant is looked up on the ServicesLookup base, with the registration's CID sent
            // as SID.
            var uri2 = GetWebApiUri(
                pController: "Provision",
                pAction: "GetTenantBySystemCode",
                pWebApiUri: Data.Enumerations.WebApiUri.ServicesLookup,
                pParameterList: "SID=" + pRegistration.cCID);

            string strTenantUri;

            try
            {
                // The web client gets its request headers from SetRequestHeader, and its
                // nStatusCode is read after the download to decide the result.
                var _webClient = _serverAccess.GetWebClient();
                SetRequestHeader(_webClient);
                strTenantUri = await _webClient.DownloadStringTaskAsync(new Uri(uri2));
                nResult = _webClient.nStatusCode;
            }
            catch (Exception ex)
            {
                Tools.PostError(ex);
                Environment = eEnvironment;
                throw ex;
            }

            DataResponse<string> dataResponse = new DataResponse<string>();

            // A status other than OK still returns Status Success; the "Invalid SID" text in
            // ReturnData is what tells the caller it failed.
            if (nResult != HttpStatusCode.OK)
            {
                dataResponse.DisplayMessage = "Invalid SID";
                dataResponse.Status = WebApiResponseStatus.Success;
                dataResponse.ReturnData = "Invalid SID";
                Environment = eEnvironment;
                return dataResponse;
            }

            try
            {
                HrTenant hrTenant = JsonConvert.DeserializeObject<HrTenant>(strTenantUri);


                // A tenant with a non-empty key counts as active; a missing or empty key gives
                // "Invalid SID".
                if (hrTenant.key != null && hrTenant.key.Length > 0)
                {
                    dataResponse.DisplayMessage = "Active";
                    dataResponse.Status = WebApiResponseStatus.Success;
                    dataResponse.ReturnData = "Active";
                    // The key is stored locally. It becomes HRTenant, Registration.apiFarm and the
                    // session RedirectUri, both stored and in memory. RefreshAuthToken later
                    // reloads the tenant by this apiFarm.
                    await _localAccess.UpdateHRTenant(hrTenant.key, true);
                    
                    HRTenant = hrTenant;
                    Registration.apiFarm = hrTenant.key;
                    Session session = await _localAccess.GetSessionDataFromLocal();
                    session.RedirectUri = Registration.apiFarm;
                    await _localAccess.UpdateSession(session);
                    Session.RedirectUri = session.RedirectUri;
                }
                else
                {
                    dataResponse.DisplayMessage = "Invalid SID";
                    dataResponse.Status = WebApiResponseStatus.Success;
                    dataResponse.ReturnData = "Invalid SID";
                }

                return dataResponse;

            }
            catch (Exception ex)
            {
                Tools.PostError(ex);
                throw ex;

            }
            finally
            {
                Environment = eEnvironment;
            }

        }

        /// <summary>
        /// This method calls an SSO access function 
        /// which takes the company SAML provider in exchange for a SSO token. This SSO token is used for verification with 
        /// Cloud core which in response send an email to the user with the access data for this app. The return string is the body of
        /// a verification email with an access code.
        /// </summary>
        /// <param name="pRegistration"></param>
        /// <param name="pSAMLResponse"></param>
        /// <returns></returns>
        public async Task<DataResponse<SSOInfo>> GetVerificationToken(Registration pRegistration, string pSAMLResponse)
        {
            // The platform name is mapped to a one-letter device code: Android "A", iOS "I", and
            // UWP or any other platform "U".
            var titleDevice = DeviceInfo.Platform.ToString();
            switch (titleDevice)
            {
                case nameof(DevicePlatform.Android):
                    pRegistration.cDevice = "A";
                    break;

                case nameof(DevicePlatform.iOS):
                    pRegistration.cDevice = "I";
                    break;

                case nameof(DevicePlatform.UWP):
                    pRegistration.cDevice = "U";
                    break;

                default:
                    pRegistration.cDevice = "U";
                    break;
            }

            // The folder comes from the platform's IPath service; the time zone data file is
            // looked up there.
            var folder = DependencyService.Get<IPath>().GetFolder();

            string timeZone = "";

            var path = Path.Combine(folder, Tools.ltzDataBaseFileName);

            var result = new DataResponse<string>();

            // A missing file is only recorded in result and the method continues with an empty
            // time zone.
            if (!File.Exists(path))
            {
                result.DisplayMessage = $"{Tools.ltzDataBaseFileName} file is missing.";
                result.ErrorMessage = $"{Tools.ltzDataBaseFileName} file is missing. Logging is blank. " +
                    $"Application should be deleted/re-installed to address this problem, " +
                    $"but will log message and continue." + DateTime.Now;
            }
            else
            {
                DataAccess.Tools.ListDeviceDirectory();

                var lines = File.ReadAllLines(path);
                // The time zone id is the first line containing the "::local:time_zone_id" marker,
                // with the marker and all tabs removed.
                timeZone = lines.FirstOrDefault(line => line.Contains("::local:time_zone_id"));
                timeZone = timeZone.Replace("::local:time_zone_id", "");
                timeZone = timeZone.Replace("\t", "");

                result.DisplayMessage = "Active";
                result.Status = WebApiResponseStatus.Success;
            }

            string strResult;
            try
            {
                // Registers the device through a SOAP call built by xmlHelper, sending the device
                // and company codes, fixed latitude and longitude parameters and the time zone.
                // The DeviceSoftwareURL element of the reply is read.
                strResult = new xmlHelper("http://appsrv.provider.example/ClientResellerDeviceServices.asmx?WSDL",
                "DeviceRegistration",
                "DeviceID=" + pRegistration.Device,
                "PasswordKey=" + ClientAccess.ClientApi.GetPasswordKey(),
                $"CompanyID={pRegistration.cCID}",
                $"SalesRepCode={pRegistration.cSCAC}",
                "DeviceManufacturer=" + pRegistration.cDevice,
                "FenteRio_DeviceUID="
                + pRegistration.cDevice + pRegistration.cDeviceUid,
                "FenteRio_DeviceOSVersion=" + DeviceInfo.Version.ToString(),
                "FenteRio_Latitude=6.193833",
                "FenteRio_Longitude=-75.5950503",
                "FenteRio_TimeZone=" + timeZone
                ).ReadElementValue("DeviceSoftwareURL");
            }
            catch (Exception ex)
            {
                Tools.PostError(ex);
                throw ex;
            }

            // The URL-decoded address is requested with redirects turned off, so a redirect's
            // Location header can be read. GetResponse blocks the calling thread and throws a
            // WebException on error statuses.
            var address = HttpUtility.UrlDecode(strResult);
            var request = WebRequest.Create(address) as HttpWebRequest;
            request.AllowAutoRedirect = false;
            var response = request.GetResponse() as HttpWebResponse;
            var location = response.Headers["Location"];

            string url;
            // A Location header becomes the service address for the calls that follow; without
            // one, the fixed service address is used.
            if (!string.IsNullOrWhiteSpace(location))
            {
                url = location;
            }
            else
            {
                url = $"http://appsrv.provider.example/ClientResellerDeviceServices.asmx?WSDL";
            }

            string xmlTagName;
            string tagValue;

            try
            {
                // The application address call reads the URI element. result is replaced further
                // down, so the ErrorMessage set here is not part of the value returned.
                strResult = new xmlHelper(url, "GetApplicationUri2", $"DeviceID={pRegistration.Device}",
                $"PasswordKey={ClientAccess.ClientApi.GetPasswordKey()}",
                $"CompanyID={pRegistration.cCID}",
                $"SalesRepCode={pRegistration.cSCAC}")
                .ReadElementValue("URI");

                pRegistration.apiFarm = Tools.GetRegistrationWebApiUriFromLocal(pRegistration.cCID);
                result.ErrorMessage = strResult;

                // Without a redirect the registration address from Tools is used; with one, the
                // address stored locally for this CID.
                var webApiUri = string.IsNullOrWhiteSpace(location)
                    ? Tools.RegistrationWebApiUri
                    : Tools.GetRegistrationWebApiUriFromLocal(pRegistration.cCID);

                var uri = $"http://{webApiUri}/SSOAccess/RequestVerifyToken" +
                    $"?CID={pRegistration.cCID}" +
                    $"&SCAC={pRegistration.cSCAC}";

                // The SAML response is wrapped as the "token" field of a JSON object for the
                // RequestVerifyToken post.
                pSAMLResponse =
                "{\"token\": \"" + pSAMLResponse + "\"}";

                result = new DataResponse<string>();
                var responseB64 = await _serverAccess.PostJsonData(uri, pSAMLResponse);

                // Quoted replies lose their first and last characters, for example "<b64>" in
                // quotes becomes <b64>; unquoted replies lose only their last character.
                if (responseB64.StartsWith("\""))
                {
                    responseB64 = responseB64.Substring(1, responseB64.Length - 2);
                }
                else
                {
                    responseB64 = responseB64.Substring(0, responseB64.Length - 1);
                }

                // The trimmed text is decoded from base64 as UTF-8 and kept in ReturnData.
                var bytes = Convert.FromBase64String(responseB64);
                var deserializeResponse = Encoding.UTF8.GetString(bytes, 0, bytes.Length);
                result.ReturnData = deserializeResponse;

                // A decoded reply containing "unknown" or "empty" is an error. Its message comes
                // from the ErrorMessage element of a third SOAP call, or from the decoded text
                // when that element is missing.
                if (deserializeResponse.Contains("unknown") || deserializeResponse.Contains("empty"))
                {
                    xmlTagName = "ErrorMessage";
                    xmlHelper xmlHelper = new xmlHelper(url, "GetApplicationUri3",
                         $"DeviceID={pRegistration.Device}",
                        $"PasswordKey={ClientAccess.ClientApi.GetPasswordKey()}",
                        $"CompanyID={pRegistration.cCID}",
                        $"SalesRepCode={pRegistration.cSCAC}");

                    tagValue = xmlHelper.ReadElementValue(xmlTagName);
                    result.DisplayMessage = tagValue ?? deserializeResponse;
                }
                else
                {
                    var token = result.ReturnData;

                    SSOInfo sSOInfo;
                    try
                    {
                        // Otherwise the decoded text is parsed as SSOInfo; a parse failure is
                        // reported and rethrown.
                        sSOInfo = JsonConvert.DeserializeObject<SSOInfo>(token);
                    }
                    catch (Exception ex)
                    {
                        Tools.PostError(ex);
                        throw ex;
                    }

                    HttpResponseMessage httpResponseMessage;
                    var lRet = false;
                    HttpContent content;
                    // A new random correlation id is set, and in the serialized JSON the text
                    // "base_64" is replaced by "base64" before it is sent.
                    sSOInfo.CorrelationId = RSAService.GetRandomKey();
                    string newJson = JsonConvert.SerializeObject(sSOInfo);
                    newJson = newJson.Replace("base_64", "base64");

                    // The JSON is posted inside a b64pair array to the service address chosen
                    // after the redirect check.
                    var b64pair = "{\"b64pair\":[\"bas3_64\",\"" + newJson + "\"]}";

                    try
                    {
                        content = new StringContent(b64pair);
                        HttpClient client = _serverAccess.GetHttpClient();
                        httpResponseMessage = await client.PostAsync(url, content);

                        // Only a success status code counts; any other status keeps the reply body
                        // and an error message.
                        if (httpResponseMessage.IsSuccessStatusCode)
                        {
                            lRet = true;
                        }
                        else
                        {
                            var lala = await httpResponseMessage.Content.ReadAsStringAsync();
                            result.ReturnData = lala;
                            result.DisplayMessage = "Error during access of the provided URL.";
                        }
                    }
                    catch (Exception ex)
                    {
                        Tools.PostError(ex);
                        throw;
                    }

                    if (lRet)
                    {
                        // On success ReturnData is the sent JSON. ErrorMessage holds the UTF-8
                        // text of the first dot-separated part of data, base64-decoded, and this
                        // text is parsed below as the returned SSOInfo.
                        result.ReturnData = newJson;
                        result.ErrorMessage = Encoding.UTF8.GetString(Convert.FromBase64String(sSOInfo.data.Split('.')[0]));
                    }
                    else if (result.ReturnData.Length == 0)
                    {
                        xmlTagName = "ErrorMessage";
                        xmlHelper xmlHelper = new xmlHelper(url, "previewNow",
                           $"DeviceID={pRegistration.Device}",
                           $"ActionURI=SSOAccess/RequestVerifyToken",
                          $"PasswordKey={ClientAccess.ClientApi.GetPasswordKey()}",
                          $"CompanyID={pRegistration.cCID}",
                          $"SalesRepCode={pRegistration.cSCAC}");

                        tagValue = xmlHelper.ReadElementValue(xmlTagName);
                        result.ReturnData = tagValue;

                        result.DisplayMessage = "null";
                    }

                }

                // The service address is stored on the registration as apiFarm.
                pRegistration.apiFarm = url;
                // The code is always Successful here. Data is parsed from ErrorMessage when it was
                // set; otherwise, as on the error paths, it is an empty SSOInfo, so callers must
                // inspect Data and DisplayMessage.
                return new DataResponse<SSOInfo>()
                {
                    _errorCode = FenteRio.Data.Enumerations.ErrorCodes.Successful,
                    Data = result.ErrorMessage != null ? JsonConvert.DeserializeObject<SSOInfo>(result.ErrorMessage) : new SSOInfo(),
                    DisplayMessage = result.DisplayMessage,
                };
            }
            catch (Exception ex)
            {
                // Exceptions inside this block end as a response carrying the exception message.
                // Errors in the file read, the device registration or the redirect request above
                // still reach the caller.
                Tools.PostError(ex);

                return new DataResponse<SSOInfo>()
                {
                    ReturnData = null,
                    DisplayMessage = ex.Message,
                };
            }
        }
    }
}
