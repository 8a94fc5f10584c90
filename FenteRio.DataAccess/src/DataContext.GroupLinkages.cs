/*
 * Serves group linkages and group values to callers by choosing between in-memory lists on the
 * context, the server and the local store. GetGroupLinkages returns the cached linkage list when
 * it has items. Otherwise, if either the user or the clock auth token is present, it fetches from
 * the server and saves the result to both the cache and the local store; with no token it reads
 * the local store. OnGroupValueEdit builds a sorted display list from the cached GroupValueList
 * and fills that cache from the local store on demand. GetGroupValues may first request clock
 * authentication, then reads from the server or the local store and sorts the result by display
 * text.
 */
using FenteRio.Data;
using FenteRio.Data.Models.WebApiModel;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;

#nullable disable
namespace FenteRio.DataAccess
{
  public partial class DataContext : IDataContext
  {
    public async Task<DataResponseList<FenteRio.Data.Models.GroupModel.GroupLinkage>> GetGroupLinkages<T>()
    {
      DataResponseList<FenteRio.Data.Models.GroupModel.GroupLinkage> groupLinkages = Tools.GetDefaultResponseList<FenteRio.Data.Models.GroupModel.GroupLinkage>();
      try
      {
        // A cache hit marks the response OK_DATA_IN_LIST, which makes the reload branch below
        // skip.
        if (this.GroupLinkage != null && this.GroupLinkage.Count > 0)
        {
          groupLinkages.DataList = this.GroupLinkage;
          groupLinkages._errorCode = FenteRio.Data.Enumerations.ErrorCodes.OK_DATA_IN_LIST;
          groupLinkages._interfaceID = FenteRio.Data.Enumerations.Interfaces.Web_GetGroupLinkages;
        }
        // Any response not marked OK_DATA_IN_LIST here, such as when the cache was null or empty,
        // leads to a reload.
        if (groupLinkages._errorCode != FenteRio.Data.Enumerations.ErrorCodes.OK_DATA_IN_LIST)
        {
          // Either token counts as being able to reach the server.
          if (this.Auth.uAuthToken.HasValue || this.ClockAuth.uAuthToken.HasValue)
          {
            DataResponseList<FenteRio.Data.Models.GroupModel.GroupLinkage> refreshGroupLinkages = await this._serverAccess.GetGroupLinkages<T>();
            if (refreshGroupLinkages != null)
            {
              groupLinkages = refreshGroupLinkages;
              if (groupLinkages.DataList != null)
              {
                // Storing the list in both the cache and the local store lets later calls return
                // at the cache check without a server trip.
                this.GroupLinkage = groupLinkages.DataList;
                await this._localAccess.RefreshGroupLinkages(groupLinkages.DataList);
              }
              else
              {
                // A server response that has no list is reported to the caller as LOCAL_NO_DATA.
                Tools.SetDataResponseList<FenteRio.Data.Models.GroupModel.GroupLinkage>(ref groupLinkages, FenteRio.Data.Enumerations.ErrorCodes.LOCAL_NO_DATA, FenteRio.Data.Enumerations.Interfaces.Web_GetGroups);
              }
            }
            else
            {
              Tools.SetDataResponseList<FenteRio.Data.Models.GroupModel.GroupLinkage>(ref groupLinkages, FenteRio.Data.Enumerations.ErrorCodes.LOCAL_NO_DATA, FenteRio.Data.Enumerations.Interfaces.Web_GetGroups);
            }
          }
          else
          {
            // Without a token the local store's response is returned as it is, and the cache is
            // not filled.
            groupLinkages = await this._localAccess.GetGroupLinkages<T>();
          }
        }
      }
      catch (Exception ex)
      {
        // Exceptions are posted and swallowed, so the caller gets whatever response had been built
        // so far.
        Tools.PostError(ex, "");
      }
      return groupLinkages;
    }

    /// <summary>
    /// Reads the local store directly and skips both the cache and the server.
    /// </summary>
    public async Task<DataResponseList<FenteRio.Data.Models.GroupModel.GroupLinkage>> GetLocalGroupLinkages<T>()
    {
      return await this._localAccess.GetGroupLinkages<T>();
    }

    public async Task<ObservableCollection<FenteRio.Data.Models.GroupModel.GroupValue>> OnGroupValueEdit(
      int pGroupNumber)
    {
      ObservableCollection<FenteRio.Data.Models.GroupModel.GroupValue> Current = new ObservableCollection<FenteRio.Data.Models.GroupModel.GroupValue>();
      try
      {
        // When the cache is empty, it is loaded with the local query that uses all-zero arguments,
        // but only if that query reports OK_DATA_IN_LIST.
        if (this.GroupValueList == null || this.GroupValueList.Count == 0)
        {
          DataResponseList<FenteRio.Data.Models.GroupModel.GroupValue> dataResponseList = await this._localAccess.GetGroupValues<FenteRio.Data.Models.GroupModel.GroupValue>(0, 0, 0);
          if (dataResponseList.DataList != null && dataResponseList._errorCode == FenteRio.Data.Enumerations.ErrorCodes.OK_DATA_IN_LIST)
            this.GroupValueList = dataResponseList.DataList;
        }
        // Group numbers 1 to 20 select a single group; any other value, such as 0 or 21, returns
        // the whole cached list.
        if (pGroupNumber > 0 && pGroupNumber < 21)
        {
          Current = new ObservableCollection<FenteRio.Data.Models.GroupModel.GroupValue>(this.GroupValueList.Where<FenteRio.Data.Models.GroupModel.GroupValue>(groupValue => groupValue.nGroupNumber == pGroupNumber));
          if (Current == null || Current.Count == 0)
          {
            // On a miss, for example when no cached item has group 3, only that group is read from
            // the local store and appended to the cache, so the next call for group 3 finds it
            // there.
            DataResponseList<FenteRio.Data.Models.GroupModel.GroupValue> dataResponseList = await this._localAccess.GetGroupValues<FenteRio.Data.Models.GroupModel.GroupValue>(pGroupNumber, 0, 0);
            if (dataResponseList.DataList != null && dataResponseList._errorCode == FenteRio.Data.Enumerations.ErrorCodes.OK_DATA_IN_LIST)
              Current = dataResponseList.DataList;
            if (Current != null && Current.Count > 0)
            {
              for (int index = 0; index < Current.Count; ++index)
                this.GroupValueList.Add(Current[index]);
            }
          }
        }
        else
          Current = this.GroupValueList;
        if (Current != null)
        {
          // The items are shared with GroupValueList, so setting the display text here also
          // updates the cached objects.
          foreach (FenteRio.Data.Models.GroupModel.GroupValue groupValue in Current)
            groupValue.cGroupDisplayText = Tools.GetGroupDisplayString(groupValue.cGroupValue, groupValue.cGroupValueDescription, this.Settings.nGroupDisplayEnum);
          ObservableCollection<FenteRio.Data.Models.GroupModel.GroupValue> source = Current;
          // Sorting uses the default string comparer on the display text and produces a new
          // collection, so the returned list is not the cache itself.
          Current = new ObservableCollection<FenteRio.Data.Models.GroupModel.GroupValue>(source.OrderBy<FenteRio.Data.Models.GroupModel.GroupValue, string>(g => g.cGroupDisplayText));
        }
      }
      catch (Exception ex)
      {
        // After an error, Current is returned as it stood, which may be empty or unsorted.
        Tools.PostError(ex, "");
      }
      return Current;
    }

    public async Task<DataResponseList<FenteRio.Data.Models.GroupModel.GroupValue>> GetGroupValues<T>(
      int pGroupNumber,
      int pPrimaryGroupNumber,
      int pPrimaryGroupValueSeq)
    {
      DataResponseList<FenteRio.Data.Models.GroupModel.GroupValue> dataResponseList = Tools.GetDefaultResponseList<FenteRio.Data.Models.GroupModel.GroupValue>();
      // A missing clock token combined with a non-empty device description triggers a clock
      // authentication attempt first, so the server path below can be taken.
      if (!this.ClockAuth.uAuthToken.HasValue && this.ClockProfile.cDeviceDescription != "" && this.ClockProfile.cDeviceDescription != null)
        await this.GetClockAuthentication("", "", true, "");
      if (this.Auth.uAuthToken.HasValue || this.ClockAuth.uAuthToken.HasValue)
        dataResponseList = await this._serverAccess.GetGroupValues<T>(pGroupNumber, pPrimaryGroupNumber, pPrimaryGroupValueSeq);
      else
        dataResponseList = await this._localAccess.GetGroupValues<T>(pGroupNumber, pPrimaryGroupNumber, pPrimaryGroupValueSeq);
      // Display text is computed for every returned item, and the list is replaced by a sorted
      // copy; nothing is cached here.
      if (dataResponseList.DataList != null)
      {
        ObservableCollection<FenteRio.Data.Models.GroupModel.GroupValue> observableCollection = dataResponseList.DataList;
        foreach (FenteRio.Data.Models.GroupModel.GroupValue groupValue in observableCollection)
          groupValue.cGroupDisplayText = Tools.GetGroupDisplayString(groupValue.cGroupValue, groupValue.cGroupValueDescription, this.Settings.nGroupDisplayEnum);
        dataResponseList.DataList = new ObservableCollection<FenteRio.Data.Models.GroupModel.GroupValue>(observableCollection.OrderBy<FenteRio.Data.Models.GroupModel.GroupValue, string>(g => g.cGroupDisplayText));
      }
      return dataResponseList;
    }

  }
}
