/*
 * Static helpers for views: checking the network through the platform's INetworkConnection
 * service, reading the App Center install ID as the notification token, choosing the
 * employee-entry prompt, and turning timesheet field definitions into group-value entries. The
 * methods share no state, and no call order is needed between them. Each method that reaches a
 * platform or data service catches every exception, reports it through the data-access PostError,
 * and returns a fallback (false, an empty string or the default prompt), so callers never see an
 * exception.
 */
using System;
using FenteRio.Data.Enumerations;
using Microsoft.AppCenter;
using CommonUI.Interface;
using Xamarin.Forms;
using System.Collections.Generic;
using FenteRio.Data.Models.PunchModel;
using Newtonsoft.Json;
using System.Collections.ObjectModel;
using FenteRio.Data.Models.TimesheetModel;
using PortableResources.Resources;
using FenteRio.DataAccess;
using GroupModel = FenteRio.Data.Models.GroupModel;

namespace FenteRio
{
	public class Tool
	{
		public Tool(){}

		#region Public Methods

		/// <summary>
		/// The status is refreshed first and IsConnected is read afterwards; if no implementation
		/// is registered, DependencyService.Get returns null, the call throws, and the method
		/// reports the error and answers false, so callers treat a failure as offline.
		/// </summary>
		public static bool CheckNetworkConnection()
		{
			try
			{
				var networkStatus = DependencyService.Get<INetworkConnection>();
				networkStatus.CheckNetworkConnection();

				return networkStatus.IsConnected;
			}
			catch(Exception ex)
			{
				FenteRio.DataAccess.Tools.PostError(ex, "");
				return false;
			}
		}

		public static bool IsNetworkChanged()
		{
			var isChanged = false;
			try
			{
				var networkStatus = DependencyService.Get<INetworkConnection>();
				networkStatus.CheckNetworkConnection();
				// True only when the device is connected and the service reports a change; a
				// change that leaves the device offline gives false.
				if (networkStatus.IsConnected && networkStatus.IsNetworkChanged())
				{
					isChanged = true;
				}
			}
			catch(Exception ex)
			{
				FenteRio.DataAccess.Tools.PostError(ex, "");
			}
			return isChanged;
		}

		public static string GetNotificationToken()
		{
			var token = "";
			try
			{
				// The token stays empty when notifications are disabled in settings or when
				// reading the ID fails.
				if(App.Context.Settings.lEnableNotification)
				{
					// Blocks on the task until the install ID arrives; a null ID turns into an
					// empty string through Nullable ToString.
					token = AppCenter.GetInstallIdAsync().Result.ToString();
				}
			}
			catch (Exception ex)
			{
				FenteRio.DataAccess.Tools.PostError(ex, "");
			}

			return token;
		}

		public static string GetEnterEmployeeIDPrompt(FenteRio.DataAccess.DataContext dataContext,
			EmployeeKeyType ForcedKeyType = EmployeeKeyType.EmployeeId)
		{
			var strPrompt = AppResources.EnterEmpID;
			try
			{
				// Only the EmployeeIdNfcCardBarcode entry type swaps in the card-number prompt;
				// every other type, and any failure, keeps the employee-ID prompt.
				if (FenteRio.DataAccess.Tools.GetEmployeeEntryType(dataContext, ForcedKeyType) == EmployeeKeyType.EmployeeIdNfcCardBarcode)
				{
					strPrompt = AppResources.EnterCardNumber;
				}
			}
			catch (Exception ex)
			{
				FenteRio.DataAccess.Tools.PostError(ex, "");
			}

			return strPrompt;
		}

		/// <summary>
		/// Adds one entry per definition whose FieldEnum is in the switch, in definition order,
		/// each with iGroupValueSeq 0; other fields are skipped, duplicates give duplicate entries,
		/// an empty collection gives an empty list, and null makes the foreach throw, which is not
		/// caught here.
		/// </summary>
		public static List<GroupModel.GroupValue> GetTimesheetGroupValues(
			ObservableCollection<Data.Models.TimesheetModel.TimesheetField> fieldDefinition)
		{
			List<GroupModel.GroupValue> lstTimesheetGroupValues = new List<GroupModel.GroupValue>();

			foreach (var field in fieldDefinition)
			{
				switch (field.FieldEnum)
				{
					// PayGroup through LaborClass take group numbers 1 to 11 in the order listed,
					// and DateGroupN takes N + 11; for example, definitions Skill then DateGroup3
					// give entries numbered 3 and 14.
					case Data.Enumerations.TimesheetField.PayGroup:
						lstTimesheetGroupValues.Add(new GroupModel.GroupValue
						{
							iGroupNumber = 1,
							iGroupValueSeq = 0
						});
						break;
					case Data.Enumerations.TimesheetField.Department:
						lstTimesheetGroupValues.Add(new GroupModel.GroupValue
						{
							iGroupNumber = 2,
							iGroupValueSeq = 0
						});
						break;
					case Data.Enumerations.TimesheetField.Skill:
						lstTimesheetGroupValues.Add(new GroupModel.GroupValue
						{
							iGroupNumber = 3,
							iGroupValueSeq = 0
						});
						break;
					case Data.Enumerations.TimesheetField.WorkGroup:
						lstTimesheetGroupValues.Add(new GroupModel.GroupValue
						{
							iGroupNumber = 4,
							iGroupValueSeq = 0
						});
						break;
					case Data.Enumerations.TimesheetField.Shift:
						lstTimesheetGroupValues.Add(new GroupModel.GroupValue
						{
							iGroupNumber = 5,
							iGroupValueSeq = 0
						});
						break;
					case Data.Enumerations.TimesheetField.WorkRule:
						lstTimesheetGroupValues.Add(new GroupModel.GroupValue
						{
							iGroupNumber = 6,
							iGroupValueSeq = 0
						});
						break;
					case Data.Enumerations.TimesheetField.ClassPremium:
						lstTimesheetGroupValues.Add(new GroupModel.GroupValue
						{
							iGroupNumber = 7,
							iGroupValueSeq = 0
						});
						break;
					case Data.Enumerations.TimesheetField.Activity:
						lstTimesheetGroupValues.Add(new GroupModel.GroupValue
						{
							iGroupNumber = 8,
							iGroupValueSeq = 0
						});
						break;
					case Data.Enumerations.TimesheetField.Site:
						lstTimesheetGroupValues.Add(new GroupModel.GroupValue
						{
							iGroupNumber = 9,
							iGroupValueSeq = 0
						});
						break;
					case Data.Enumerations.TimesheetField.RateCode:
						lstTimesheetGroupValues.Add(new GroupModel.GroupValue
						{
							iGroupNumber = 10,
							iGroupValueSeq = 0
						});
						break;
					case Data.Enumerations.TimesheetField.LaborClass:
						lstTimesheetGroupValues.Add(new GroupModel.GroupValue
						{
							iGroupNumber = 11,
							iGroupValueSeq = 0
						});
						break;
					case Data.Enumerations.TimesheetField.DateGroup1:
						lstTimesheetGroupValues.Add(new GroupModel.GroupValue
						{
							iGroupNumber = 12,
							iGroupValueSeq = 0
						});
						break;
					case Data.Enumerations.TimesheetField.DateGroup2:
						lstTimesheetGroupValues.Add(new GroupModel.GroupValue
						{
							iGroupNumber = 13,
							iGroupValueSeq = 0
						});
						break;
					case Data.Enumerations.TimesheetField.DateGroup3:
						lstTimesheetGroupValues.Add(new GroupModel.GroupValue
						{
							iGroupNumber = 14,
							iGroupValueSeq = 0
						});
						break;
					case Data.Enumerations.TimesheetField.DateGroup4:
						lstTimesheetGroupValues.Add(new GroupModel.GroupValue
						{
							iGroupNumber = 15,
							iGroupValueSeq = 0
						});
						break;
					case Data.Enumerations.TimesheetField.DateGroup5:
						lstTimesheetGroupValues.Add(new GroupModel.GroupValue
						{
							iGroupNumber = 16,
							iGroupValueSeq = 0
						});
						break;
					case Data.Enumerations.TimesheetField.DateGroup6:
						lstTimesheetGroupValues.Add(new GroupModel.GroupValue
						{
							iGroupNumber = 17,
							iGroupValueSeq = 0
						});
						break;
					case Data.Enumerations.TimesheetField.DateGroup7:
						lstTimesheetGroupValues.Add(new GroupModel.GroupValue
						{
							iGroupNumber = 18,
							iGroupValueSeq = 0
						});
						break;
					case Data.Enumerations.TimesheetField.DateGroup8:
						lstTimesheetGroupValues.Add(new GroupModel.GroupValue
						{
							iGroupNumber = 19,
							iGroupValueSeq = 0
						});
						break;
					case Data.Enumerations.TimesheetField.DateGroup9:
						lstTimesheetGroupValues.Add(new GroupModel.GroupValue
						{
							iGroupNumber = 20,
							iGroupValueSeq = 0
						});
						break;
				}
			}

			return lstTimesheetGroupValues;
		}

		/// <summary>
		/// Posts an error the heads caught; hands it on to the data access, which logs it.
		/// </summary>
		public static void PostError(Exception exception, string message = "")
		{
			FenteRio.DataAccess.Tools.PostError(exception, message);
		}

		#endregion
	}
}
