/*
 * Wraps server calls for FMLA cases, FMLA request forms, FMLA schedule templates, feed posts and
 * expense types, as part of the shared DataContext class. Every method except GetExpenseTypes
 * follows the same pattern: it starts from a default response from Tools, awaits the matching
 * _serverAccess call, and keeps the server's response only when its error code is OK. Any
 * exception in those methods is passed to Tools.PostError and swallowed, so the caller gets the
 * default response rather than an error. The methods share no state beyond _serverAccess and need
 * no call order.
 */
using Microsoft.AppCenter.Crashes;
using FenteRio.Data.Enumerations;
using FenteRio.Data.Models.FeedPostModel;
using FenteRio.Data.Models.FMLAModel;
using FenteRio.Data.Models.ScheduleModel;
using FenteRio.Data.Models.WebApiModel;
using SQLite;
using Plugin.Geolocator;
using System;
using System.Net.Http;
using System.Threading.Tasks;
using Xamarin.Essentials;
using PCLCrypto;
using BCrypt.Net;

namespace FenteRio.DataAccess
{
    public partial class DataContext : IDataContext
    {
        /// <summary>
        /// ExpenseType数据，从服务端加载
        /// </summary>
        public async Task<DataResponseList<T>> GetExpenseTypes<T>()
        {
            // Unlike the other methods, this has no try/catch and no error-code check, so server
            // exceptions reach the caller and a non-OK response is returned unchanged.
            return await _serverAccess.GetExpenseTypes<T>();
        }

        public async Task<DataResponseList<FMLACases>> GetFMLACases()
        {
            // Starting from the default list means a non-OK server reply and a thrown exception
            // both end with the same default result, so callers cannot tell them apart from the
            // return value alone.
            DataResponseList<FMLACases> result = Tools.GetDefaultResponseList<FMLACases>();
            try
            {
                DataResponseList<FMLACases> FMLACasesList = await _serverAccess.GetFMLACases();
                // Only ErrorCodes.OK replaces the default; the server's own error code and payload
                // are dropped in every other case.
                if (FMLACasesList._errorCode == ErrorCodes.OK)
                {
                    result = FMLACasesList;
                }
            }
            catch (Exception ex)
            {
                // The exception is reported but not rethrown, so this method completes normally
                // and returns the default list.
                Tools.PostError(ex);
            }
            return result;
        }

        public async Task<DataResponseList<FMLACasesDetail>> GetFMLACasesDetail(int iReqID, int iCaseID)
        {
            DataResponseList<FMLACasesDetail> result = Tools.GetDefaultResponseList<FMLACasesDetail>();
            try
            {
                // Both ids go to the server unchanged; zero or negative values are not checked
                // here.
                DataResponseList<FMLACasesDetail> FMLACasesDetailList = await _serverAccess.GetFMLACasesDetail(iReqID, iCaseID);
                if (FMLACasesDetailList._errorCode == ErrorCodes.OK)
                {
                    result = FMLACasesDetailList;
                }
            }
            catch (Exception ex)
            {
                Tools.PostError(ex);
            }
            return result;
        }

        public async Task<DataResponseList<FMLACasesSummary>> GetFMLACasesSummary()
        {
            DataResponseList<FMLACasesSummary> result = Tools.GetDefaultResponseList<FMLACasesSummary>();
            try
            {
                DataResponseList<FMLACasesSummary> FMLACasesSummaryList = await _serverAccess.GetFMLACasesSummary();
                // Same pattern as the case list: a summary list whose code is not OK is discarded
                // in favour of the default.
                if (FMLACasesSummaryList._errorCode == ErrorCodes.OK)
                {
                    result = FMLACasesSummaryList;
                }
            }
            catch (Exception ex)
            {
                Tools.PostError(ex);
            }
            return result;
        }

        public async Task<DataResponse<FMLARequestFormData>> GetFMLAInitialValue(bool isUser)
        {
            DataResponse<FMLARequestFormData> result = Tools.GetDefaultResponse<FMLARequestFormData>();
            try
            {
                // isUser is only forwarded; this layer does not branch on it.
                DataResponse<FMLARequestFormData> response = await _serverAccess.GetFMLAInitialValue(isUser);
                if (response._errorCode == ErrorCodes.OK)
                {
                    result = response;
                }
            }
            catch (Exception ex)
            {
                Tools.PostError(ex);
            }
            return result;
        }

        public async Task<DataResponse<FMLARequestEligibilityInfo>> GetFMLARequestEligibility(FMLARequestFields FMLARequestFields)
        {
            DataResponse<FMLARequestEligibilityInfo> result = Tools.GetDefaultResponse<FMLARequestEligibilityInfo>();
            try
            {
                // The request fields object is passed through as given, with no null check at this
                // level.
                DataResponse<FMLARequestEligibilityInfo> response = await _serverAccess.GetFMLARequestEligibility(FMLARequestFields);
                if (response._errorCode == ErrorCodes.OK)
                {
                    result = response;
                }
            }
            catch (Exception ex)
            {
                Tools.PostError(ex);
            }
            return result;
        }

        public async Task<DataResponseList<ScheduleTemplate>> GetFMLAScheduleTemplates()
        {
            DataResponseList<ScheduleTemplate> result = Tools.GetDefaultResponseList<ScheduleTemplate>();
            try
            {
                // Template lists follow the same rule: only an OK reply is returned, and anything
                // else falls back to the default.
                DataResponseList<ScheduleTemplate> ScheduleTemplateList = await _serverAccess.GetFMLAScheduleTemplates();
                if (ScheduleTemplateList._errorCode == ErrorCodes.OK)
                {
                    result = ScheduleTemplateList;
                }
            }
            catch (Exception ex)
            {
                Tools.PostError(ex);
            }
            return result;
        }

        public async Task<DataResponse<FeedPost>> GetFeed(int feedId)
        {
            DataResponse<FeedPost> result = Tools.GetDefaultResponse<FeedPost>();
            try
            {
                // feedId is forwarded without validation; an unknown id yields whatever the server
                // returns, kept only if its code is OK.
                DataResponse<FeedPost> feed = await _serverAccess.GetFeed(feedId);
                if (feed._errorCode == ErrorCodes.OK)
                {
                    result = feed;
                }
            }
            catch (Exception ex)
            {
                Tools.PostError(ex);
            }
            return result;
        }

        public async Task<DataResponse<PagedResponse<FeedPost>>> GetFeedList(int PageNumber, int PageSize)
        {
            DataResponse<PagedResponse<FeedPost>> result = Tools.GetDefaultResponse<PagedResponse<FeedPost>>();
            try
            {
                // PageNumber and PageSize reach the server exactly as given, with no range check.
                // For example, a page size of 0 is forwarded unchanged.
                DataResponse<PagedResponse<FeedPost>> response = await _serverAccess.GetFeedList(PageNumber, PageSize);
                if (response._errorCode == ErrorCodes.OK)
                {
                    result = response;
                }
            }
            catch (Exception ex)
            {
                // A failed page request is reported and then yields the default paged response,
                // never a partial page.
                Tools.PostError(ex);
            }
            return result;
        }
    }
}
