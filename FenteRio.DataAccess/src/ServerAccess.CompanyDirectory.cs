/*
 * Fetches company directory data from the HCM web API and maps it into the app's EmployeeHRProfile
 * model, wrapping each result in a DataResponse whose error code and interface ID tell the caller
 * whether the call worked. The two HCM methods build a query string, ask _context for the endpoint
 * URI, await the raw JSON from GetHCMJsonData, then deserialize and copy fields across. Exceptions
 * are caught, passed to Tools.PostError and reported as InvalidData for the CompanyDirectory
 * interface instead of being thrown. The group lookup goes through GetDataList against the
 * MyLibrary API instead, and on a token error refreshes the token and retries through
 * GetEmployeeGroups.
 */
using System;
using System.Threading.Tasks;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Collections.Generic;
using Newtonsoft.Json;
using Xamarin.Essentials;

using FenteRio.Data;
using FenteRio.Data.Enumerations;
using FenteRio.Data.Models.WebApiModel;
using FenteRio.Data.Models.EmployeeModel;


namespace FenteRio.DataAccess
{
    internal partial class ServerAccess
    {
        #region Company Directory (HCM)
        /// <summary>
        /// Returns one page of directory entries. Managers are routed to the DirectReports action
        /// and other profiles to the general "get" action. Optional search text filters by full
        /// name.
        /// </summary>
        public async Task<DataResponse<PagedResponse<EmployeeHRProfile>>> GetAllCompanyEmployee(int CurrentPage, int PageSize, string SearchText)
        {
            DataResponse<PagedResponse<EmployeeHRProfile>> _response = Tools.GetDefaultResponse<PagedResponse<EmployeeHRProfile>>();
            try
            {
                // For example, page 2 with 20 items per page gives "currentPage=2&pageSize=20".
                string parameterString = "currentPage=" + CurrentPage + "&pageSize=" + PageSize;
                // Null or empty search text sends only the paging parameters. Whitespace-only text
                // is still sent.
                if (SearchText != null && SearchText != "")
                {
                    // Continuing the example with "Ann" gives
                    // "currentPage=2&pageSize=20&searchType=FULLNAME&searchValue=Ann".
                    parameterString = parameterString + "&searchType=FULLNAME&searchValue=" + SearchText;
                }

                string uri = _context.GetWebApiUri("CompanyDirectoryEmpInfo", _context.CurrentProfileType == ProfileType.Manager ? "DirectReports" : "get", parameterString, WebApiUri.Hcm);

                string responseString = await GetHCMJsonData(uri);

                // An empty body counts as failure and goes to the InvalidData branch below.
                if (responseString != "")
                {
                    // Convert result to EmployeeDirectory object
                    PagedResponse<EmployeeDirectoryInfoFromHCM> _EmpDirList = JsonConvert.DeserializeObject<PagedResponse<EmployeeDirectoryInfoFromHCM>>(responseString);

                    // Convert EmployeeDirectory to EmployeeHRProfile object
                    IEnumerable<EmployeeDirectoryInfoFromHCM> _mgrList = _EmpDirList.PagedList;
                    List<EmployeeHRProfile> _list = new List<EmployeeHRProfile>();

                    // A missing PagedList still yields a successful response with an empty list
                    // and the server's paging numbers.
                    if (_mgrList != null)
                    {
                        foreach (EmployeeDirectoryInfoFromHCM _mgr in _mgrList)
                        {
                            EmployeeHRProfile _mgrProfile = new EmployeeHRProfile();

                            _mgrProfile.iSeq = _mgr.EmpUID;
                            _mgrProfile.cID = _mgr.EmployeeId;
                            _mgrProfile.cFirstName = _mgr.FirstName;
                            _mgrProfile.cMiddleName = _mgr.MiddleName;
                            _mgrProfile.cLastName = _mgr.LastName;
                            _mgrProfile.cFullName = _mgr.Name;
                            _mgrProfile.cAddress = _mgr.Address;

                            // Set image from base64 string
                            if (!string.IsNullOrEmpty(_mgr.Picture))
                            {
                                // Malformed base64 makes FromBase64String throw a FormatException,
                                // which lands in the catch and fails the whole page, not just this
                                // entry.
                                _mgrProfile.ImageData = Convert.FromBase64String(_mgr.Picture);
                            }

                            _mgrProfile.cDepartment = _mgr.Department;
                            _mgrProfile.cDivision = _mgr.Division;
                            _mgrProfile.cWorkEmail = _mgr.EmailAddress;
                            _mgrProfile.cJobTitle = _mgr.JobTitle;
                            _mgrProfile.cLocation = _mgr.Location;
                            _mgrProfile.cNickname = _mgr.NickName;
                            _mgrProfile.cOtherEmail = _mgr.OtherEmail;
                            _mgrProfile.cWorkPhone = _mgr.WorkPhone;
                            _mgrProfile.cCellPhone = _mgr.Cell;
                            // The null-conditional leaves both supervisor fields null when the
                            // entry has no supervisor. Unlike the detail lookup below, other
                            // missing fields also stay null here.
                            _mgrProfile.cSupervisorName = _mgr.Supervisor?.Name;
                            _mgrProfile.cSupervisorID = _mgr.Supervisor?.EmployeeId;

                            _list.Add(_mgrProfile);
                        }
                    }

                    // Return Employee Directory
                    PagedResponse<EmployeeHRProfile> _result = new PagedResponse<EmployeeHRProfile>();
                    // Paging metadata is copied from the server so the caller can request further
                    // pages and show totals.
                    _result.CurrentPage = _EmpDirList.CurrentPage;
                    _result.ItemTotal = _EmpDirList.ItemTotal;
                    _result.PagedList = _list;

                    _response.Data = _result;
                    _response._errorCode = ErrorCodes.Success;
                    _response._interfaceID = Interfaces.None;
                }
                else
                {
                    Tools.SetDataResponse(ref _response, ErrorCodes.InvalidData, Interfaces.CompanyDirectory);
                }
            }
            catch (Exception ex) 
            { 
                Tools.SetDataResponse(ref _response, ErrorCodes.InvalidData, Interfaces.CompanyDirectory);
                // The exception is posted after the response is marked failed, so the caller still
                // receives a populated error response.
                Tools.PostError(ex);
            }
            return _response;
        }

        /// <summary>
        /// Loads one employee's full profile, including the three extra phone description and
        /// number pairs. Null strings become "" and address line breaks are converted for display.
        /// </summary>
        public async Task<DataResponse<EmployeeHRProfile>> GetEmployeeDetailFromCompanyDirectoryByID(string pEmployeeID)
        {
            DataResponse<EmployeeHRProfile> _response = Tools.GetDefaultResponse<EmployeeHRProfile>();
            try
            {
                string parameterString = "EmployeeID=" + pEmployeeID;

                string uri = _context.GetWebApiUri("CompanyDirectoryEmpInfo", "GetCompanyDirectoryEmployeeById", parameterString, WebApiUri.Hcm);

                string responseString = await GetHCMJsonData(uri);

                // With an empty body there is no else branch, so the response stays exactly as
                // GetDefaultResponse created it.
                if (responseString != "")
                {
                    EmployeeHRProfile _profile = new EmployeeHRProfile();

                    // Convert result to EmployeeDirectory object
                    EmployeeHRProfileFromHCM _empFromHCM = JsonConvert.DeserializeObject<EmployeeHRProfileFromHCM>(responseString);
                    // A null deserialization result still returns Success with a profile whose
                    // fields are all at their defaults.
                    if (_empFromHCM != null)
                    {
                        // Every entry writes into the same _profile, so with several entries the
                        // last one wins. An empty list leaves the profile blank. A null list makes
                        // foreach throw, which ends in the catch.
                        foreach (EmployeeDirectoryInfoFromHCM _emp in _empFromHCM.employeeDirectoryInfoList)
                        {
                            _profile.iSeq = _emp.EmpUID;
                            _profile.cDepartment = _emp.Department == null ? "" : _emp.Department;
                            _profile.cDivision = _emp.Division == null ? "" : _emp.Division;
                            _profile.cFirstName = _emp.FirstName == null ? "" : _emp.FirstName;
                            _profile.cMiddleName = _emp.MiddleName == null ? "" : _emp.MiddleName;
                            _profile.cLastName = _emp.LastName == null ? "" : _emp.LastName;
                            _profile.cFullName = _emp.Name == null ? "" : _emp.Name;
                            // HTML line breaks become newlines, e.g. "1 Main St<br />Springfield"
                            // turns into two lines.
                            _profile.cAddress = _emp.Address == null ? "" : _emp.Address.Replace("<br />", "\n");
                            _profile.cID = _emp.EmployeeId == null ? "" : _emp.EmployeeId;
                            _profile.cJobTitle = _emp.JobTitle == null ? "" : _emp.JobTitle;
                            _profile.cLocation = _emp.Location == null ? "" : _emp.Location;
                            _profile.cNickname = _emp.NickName == null ? "" : _emp.NickName;
                            _profile.cWorkEmail = _emp.EmailAddress == null ? "" : _emp.EmailAddress;
                            _profile.cWorkPhone = _emp.WorkPhone == null ? "" : _emp.WorkPhone;
                            _profile.cCellPhone = _emp.Cell == null ? "" : _emp.Cell;
                            _profile.cPhoneDesc1 = _emp.PhoneDesc1 == null ? "" : _emp.PhoneDesc1;
                            _profile.cPhoneDesc2 = _emp.PhoneDesc2 == null ? "" : _emp.PhoneDesc2;
                            _profile.cPhoneDesc3 = _emp.PhoneDesc3 == null ? "" : _emp.PhoneDesc3;
                            _profile.cPhoneNbr1 = _emp.PhoneNbr1 == null ? "" : _emp.PhoneNbr1;
                            _profile.cPhoneNbr2 = _emp.PhoneNbr2 == null ? "" : _emp.PhoneNbr2;
                            _profile.cPhoneNbr3 = _emp.PhoneNbr3 == null ? "" : _emp.PhoneNbr3;

                            // Only the supervisor's name is copied here. cSupervisorID is not set,
                            // unlike in the paged list method.
                            if (_emp.Supervisor != null && _emp.Supervisor.Name != null)
                            {
                                _profile.cSupervisorName = _emp.Supervisor.Name;
                            }

                            // Set image from base64 string
                            if (!string.IsNullOrEmpty(_emp.Picture))
                            {
                                _profile.ImageData = Convert.FromBase64String(_emp.Picture);
                            }
                        }
                    }

                    _response.Data = _profile;
                    _response._errorCode = ErrorCodes.Success;
                    _response._interfaceID = Interfaces.None;
                }
            }
            catch (Exception ex) 
            { 
                Tools.SetDataResponse(ref _response, ErrorCodes.InvalidData, Interfaces.CompanyDirectory);
                Tools.PostError(ex);
            }
            return _response;
        }

        /// <summary>
        /// Loads an employee's groups from the MyLibrary API by sequence number, with T chosen by
        /// the caller. Token errors trigger one refresh attempt before the call is retried.
        /// </summary>
        public async Task<DataResponseList<T>> GetGroupsAsync<T>(int pEmployeeSeq)
        {
            DataResponseList<T> _response = Tools.GetDefaultResponseList<T>();
            try
            {
                string parameterString = "Seq=" + pEmployeeSeq;
                DataResponseList<T> _tmpList = await GetDataList<T>("Group", "GetEmployeeGroups", parameterString, "", WebApiUri.MyLibrary);

                // A null result from GetDataList is reported as InvalidData rather than passed on.
                if (_tmpList == null)
                {
                    Tools.SetDataResponseList(ref _response, ErrorCodes.InvalidData, Interfaces.CompanyDirectory);
                }
                else
                {
                    switch (_tmpList._errorCode)
                    {
                        case ErrorCodes.InvalidToken:
                        case ErrorCodes.TokenExpired:

                            // A refresh counts as successful only when the result and its Data are
                            // both non-null.
                            DataResponse<Guid?> _refreshTokenResult = await RefreshAuthToken();

                            if (_refreshTokenResult != null && _refreshTokenResult.Data != null)
                            {
                                // retry the original api
                                _tmpList = await GetEmployeeGroups<T>(pEmployeeSeq);

                                // The retried result replaces the response whatever its error
                                // code. This method makes no second refresh attempt if the retry
                                // also fails.
                                _response = _tmpList;
                            }
                            else
                            {
                                // When the refresh fails, the original InvalidToken or
                                // TokenExpired code is reported so the caller can tell it apart
                                // from a data error.
                                Tools.SetDataResponseList(ref _response, _tmpList._errorCode, Interfaces.CompanyDirectory);
                            }     
                            break;
                            
                        default:
                            
                            // Any other code, including Success, is passed through unchanged with
                            // its data.
                            _response = _tmpList;
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                Tools.SetDataResponseList(ref _response, ErrorCodes.InvalidData, Interfaces.CompanyDirectory);
                Tools.PostError(ex);
            }
            return _response;
        }

        #endregion
    }
}
