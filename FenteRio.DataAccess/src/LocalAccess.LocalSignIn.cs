/*
 * Signs a user in offline against profiles cached in the local database and, on success, rebuilds
 * the authentication bundle from local tables. GetDataFromLocal picks the User or Employee profile
 * and checks the supplied PIN or password. It then loads registration, access, function keys, sub
 * keys, employee groups and settings into a MobileAuthentication, which it also stores in
 * _context.Auth. GetLocalStorageFromLocal loads the profile through GetMobileProfileFromLocal and
 * copies the first stored registration into _context.Registration. Both methods report outcomes
 * through a DataResponse code instead of throwing.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using FenteRio.Data.Enumerations;
using FenteRio.Data.Models.AccessModel;
using FenteRio.Data.Models.AuthenticationModel;
using FenteRio.Data.Models.FunctionKeyModel;
using FenteRio.Data.Models.GroupModel;
using FenteRio.Data.Models.ProfileModel;
using FenteRio.Data.Models.RegistrationModel;
using FenteRio.Data.Models.WebApiModel;
using FenteRio.Data.Models.SystemSettingModel;

namespace FenteRio.DataAccess
{
	internal partial class LocalAccess
	{
		// Profile List from Local
		public async Task<DataResponse<MobileAuthentication>> GetDataFromLocal(bool? pIsUser, string pPin, string pPassword)
		{
			var dataResponse = Tools.GetDefaultResponse<MobileAuthentication>();
			try
			{
				var profileList = await _db.Table<Profile>().ToListAsync();

				Profile User;
				// A pIsUser of null or false selects the Employee profile. SingleOrDefault yields
				// null when no profile of that type exists and throws when there are two, which
				// the outer catch reports as NullError_DataAccess.
				if (pIsUser == true)
					User = profileList.SingleOrDefault(p => p.nProfileTypeEnum == (int)ProfileRoleTypeEnum.User);
				else
					User = profileList.SingleOrDefault(p => p.nProfileTypeEnum == (int)ProfileRoleTypeEnum.Employee);

				bool isValidated = false;
				// A non-empty PIN takes priority and the password is ignored. With a non-empty
				// cNotificationToken, the stored cLocalPassPin is decrypted with it and compared
				// exactly; otherwise Tools.ValidatePassword does the check.
				if (pPin != "")
				{
					if (!string.IsNullOrEmpty(User?.cNotificationToken))
						isValidated = pPin == DecryptString(User?.cLocalPassPin, User?.cNotificationToken);
					else
						isValidated = Tools.ValidatePassword(pPin, User?.cLocalPassPin);
				}
				else
				{
					// With no PIN, the GetMobile login method compares against the stored
					// cPassword. Any other method checks pPassword against cLocalPassPin in the
					// same way as the PIN.
					if (this._context.Settings.nLoginMethod == (int)LoginCommandMethodEnum.GetMobile)
					{
						var pass = User?.cPassword;
						var decryptPass = "";
						if (!string.IsNullOrEmpty(pass))
						{
							try
							{
								decryptPass = DecryptString(pass, User?.cNotificationToken);
							}
							catch (System.Exception ex)
							{
								// If decryption throws, the stored value is compared as it is, and
								// the error is still posted.
								decryptPass = pass;
								Tools.PostError(ex);
							}
						}
						else
							decryptPass = pass;

						// For example, if cPassword decrypts to "abc", then "abc" validates and
						// "abd" does not. When no profile was found, decryptPass is null, so only
						// a null pPassword matches.
						if (pPassword == decryptPass)
							isValidated = true;
						else
							isValidated = false;
					}
					else
					{
						if (!string.IsNullOrEmpty(User?.cNotificationToken))
							isValidated = pPassword == DecryptString(User?.cLocalPassPin, User?.cNotificationToken);
						else
							isValidated = Tools.ValidatePassword(pPassword, User?.cLocalPassPin);
					}
				}
				if (isValidated)
				{
					var offlineAuth = new MobileAuthentication();

					var registrationList = await _db.Table<Registration>().ToListAsync();
					var accessList = await _db.Table<Access>().ToListAsync();

					var functionKeyList = await _db.Table<FunctionKey>().ToListAsync();
					var subFunctionKeyList = await _db.Table<SubFunctionKey>().ToListAsync();

					var employeeGroupList = await _db.Table<EmployeeGroup>().ToListAsync();

					/// Get the localStorage Settings
					var settingList = await _db.Table<SystemSetting>().FirstOrDefaultAsync();

					// Only the first registration row is used; it is null when the table is empty.
					offlineAuth.MobileRegistration = registrationList.FirstOrDefault();
					offlineAuth.MobileProfile = new FenteRio.Data.Models.Base.ProfileModel.MobileProfile();
					offlineAuth.MobileProfile.Employee = profileList.SingleOrDefault(p => p.nProfileTypeEnum == (int)ProfileRoleTypeEnum.Employee);
					// Both profiles' cPassword fields are replaced in place with their decrypted
					// text, whichever role signed in.
					if (offlineAuth.MobileProfile.Employee != null && offlineAuth.MobileProfile.Employee.cPassword != null && offlineAuth.MobileProfile.Employee.cPassword != "")
						offlineAuth.MobileProfile.Employee.cPassword = DecryptString(offlineAuth.MobileProfile.Employee.cPassword, offlineAuth.MobileProfile.Employee?.cNotificationToken);
					offlineAuth.MobileProfile.User = profileList.SingleOrDefault(p => p.nProfileTypeEnum == (int)ProfileRoleTypeEnum.User);
					if (offlineAuth.MobileProfile.User != null && offlineAuth.MobileProfile.User.cPassword != null && offlineAuth.MobileProfile.User.cPassword != "")
						offlineAuth.MobileProfile.User.cPassword = DecryptString(offlineAuth.MobileProfile.User.cPassword, offlineAuth.MobileProfile.User?.cNotificationToken);

					offlineAuth.MobileAccess = new FenteRio.Data.Models.Base.AccessModel.MobileAccess();

					offlineAuth.MobileAccess.Employee = accessList.SingleOrDefault(a => a.nProfileTypeEnum == (int)ProfileRoleTypeEnum.Employee);
					offlineAuth.MobileAccess.User = accessList.SingleOrDefault(a => a.nProfileTypeEnum == (int)ProfileRoleTypeEnum.User);

					offlineAuth.MobileFunctionKey = new FenteRio.Data.Models.Base.FunctionKeyModel.MobileFunctionKey();

					if (offlineAuth.MobileAccess.Employee != null)
					{
						// Keeps only the function keys whose nFunctionKeyIDEnum appears in that
						// role's jFunctionKeysAccess. A role with no access row leaves its key
						// collection unset, while sub keys and employee groups are copied
						// unfiltered.
						var empFunctionKeyList = functionKeyList.Where(FunctionKey => offlineAuth.MobileAccess.Employee.jFunctionKeysAccess.Contains(FunctionKey.nFunctionKeyIDEnum)).ToList();
						offlineAuth.MobileFunctionKey.Employee = new ObservableCollection<FenteRio.Data.Models.Base.FunctionKeyModel.FunctionKey>(empFunctionKeyList);

					}
					if (offlineAuth.MobileAccess.User != null)
					{
						var userFunctionKeyList = functionKeyList.Where(FunctionKey => offlineAuth.MobileAccess.User.jFunctionKeysAccess.Contains(FunctionKey.nFunctionKeyIDEnum)).ToList();
						offlineAuth.MobileFunctionKey.User = new ObservableCollection<FenteRio.Data.Models.Base.FunctionKeyModel.FunctionKey>(userFunctionKeyList);

					}

					offlineAuth.MobileFunctionKey.Sub = new ObservableCollection<FenteRio.Data.Models.Base.FunctionKeyModel.SubFunctionKey>(subFunctionKeyList);

					offlineAuth.EmployeeGroupList = new ObservableCollection<FenteRio.Data.Models.Base.GroupModel.EmployeeGroup>(employeeGroupList);

					offlineAuth.SystemSettings = settingList;

					if (offlineAuth != null)
					{
						dataResponse.Data = offlineAuth;
						// Publishes the bundle on the shared context, where later calls read the
						// signed-in state.
						this._context.Auth = dataResponse.Data;
						Tools.SetDataResponse(ref dataResponse, ErrorCodes.Success, Interfaces.IAuthentication);
					}
					else
						Tools.SetDataResponse(ref dataResponse, ErrorCodes.NullError_DataAccess, Interfaces.ILocal);
				}
				else
					Tools.SetDataResponse(ref dataResponse, ErrorCodes.PasswordIncorrectError, Interfaces.ILocal);

				profileList = null;
			}
			catch (System.Exception ex)
			{
				// Any exception, including a duplicate profile or access row, is reported as
				// NullError_DataAccess and posted.
				Tools.SetDataResponse(ref dataResponse, ErrorCodes.NullError_DataAccess, Interfaces.ILocal);
				Tools.PostError(ex);
			}
			return dataResponse;
		}

		// Local Storage
		public async Task<DataResponse<MobileProfile>> GetLocalStorageFromLocal()
		{
			var dataResponse = Tools.GetDefaultResponse<MobileProfile>();
			try
			{
				// The profile lookup's response becomes this method's response unless the
				// registration check below overrides its code.
				dataResponse = await GetMobileProfileFromLocal(false);

				var registrationList = await this._db.Table<FenteRio.Data.Models.Base.RegistrationModel.Registration>().ToListAsync();
				// With no registration row, the code becomes NodataError_Unknow but any profile
				// data already in the response is kept, and _context.Registration is left
				// unchanged.
				if (registrationList != null && registrationList.Count > 0)
					this._context.Registration = registrationList[0];
				else
					Tools.SetDataResponse(ref dataResponse, ErrorCodes.NodataError_Unknow, Interfaces.ILocal);
			}
			catch (System.Exception ex)
			{
				Tools.SetDataResponse(ref dataResponse, ErrorCodes.NullError_DataAccess, Interfaces.ILocal);
				Tools.PostError(ex);
			}
			return dataResponse;
		}
	}
}
