/*
 * Shapes the results of web API calls. WebApiObject pairs an interface and an error code with a
 * description, and PagedResponse<T> wraps one page of results. PostResponseObject reports the
 * outcome of posting one record, and each Uploaded...Returned wrapper holds a collection of these
 * for one kind of upload. RecordCount gives a total and a batch size.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using FenteRio.Data.Enumerations;

namespace FenteRio.Data.Models.Base
{
    namespace WebApiModel
    {

        public class WebApiObject
        {
            public Interfaces _interfaceID { get; set; }
            public ErrorCodes _errorCode { get; set; }
            public string _errorDescription { get; set; }
        }

        /// <summary>
        /// There are two independent sets of paging fields: CurrentPage and ItemTotal with
        /// PagedList, and PageNumber and TotalRecords with Data. Nothing here derives one from the
        /// other or computes TotalPages; for 45 records at page size 20, the caller must set
        /// TotalPages to 3 itself.
        /// </summary>
        public class PagedResponse<T>
        {
            public int ItemTotal { get; set; }
            public int CurrentPage { get; set; }
            public IEnumerable<T> PagedList { get; set; }

            // Members the data access and the app read and set.
            public int PageNumber { get; set; }
            public int PageSize { get; set; }
            public int TotalPages { get; set; }
            public int TotalRecords { get; set; }
            public string SearchText { get; set; }
            public List<T> Data { get; set; }
        }

        public class PostResponseObject
        {
            public int Seq { get; set; } //Record Sequence
            public string Description { get; set; }
            public int ErrorCode { get; set; }
            /// <summary>
            /// Success, ErrorCode, ErrorNo and ErrorMessage are set independently of bSuccess and
            /// cResult below.
            /// </summary>
            public bool Success { get; set; }

            public string ErrorNo { get; set; }//Framework error code
            public string ErrorMessage { get; set; } //Framework exception

            // Members the data access and the app read and set.
            public bool bSuccess { get; set; }
            public string cResult { get; set; }
            public string cOther { get; set; }
            public string cHours { get; set; }
            public int iEmployeeSeq { get; set; }
            public string PunchType { get; set; }
            /// <summary>
            /// The photo taken with the punch, sent back with its file name and size.
            /// </summary>
            public byte[] binImage { get; set; }
            public string sPhotoName { get; set; }
            public bool lPhotoSuccess { get; set; }
            /// <summary>
            /// Photo size and orientation are plain ints stored beside binImage; nothing here reads
            /// them from the bytes.
            /// </summary>
            public int iPhotoWidth { get; set; }
            public int iPhotoHeight { get; set; }
            public int iPhotoOrientation { get; set; }
        }

        public class UploadedPunchReturned
        {
            public ObservableCollection<PostResponseObject> UploadedPunchList { get; set; }
            public string UpdatedList { get; set; }
        }

        public class UploadedEmployeeReturned
        {
            public ObservableCollection<PostResponseObject> UploadedEmployeeList { get; set; }
        }

        public class RecordCount
        {
            public int TotalCount { get; set; }
            public int BatchSize { get; set; }
        }

        public class UploadedEmployeeTemperatureReturned
        {
            public ObservableCollection<PostResponseObject> UploadedEmployeeTemperatureList { get; set; }
        }
        public class UploadedEmployeeUnsuccessPunchReturned
        {
            public ObservableCollection<PostResponseObject> UploadedEmployeeUnsuccessPunchList { get; set; }
        }
        public class UploadedFacialDataReturned
        {
            public ObservableCollection<PostResponseObject> UploadedFacialDatList { get; set; }
        }
    }
}
