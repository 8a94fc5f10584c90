/*
 * Provides the static helper layer that the clock and mobile screens call between user input and
 * the local data store. Employee and group lookups read lists cached on a DataContext, and
 * GetEmployeeByEmpSeq, ValidateEmployee and GetGroupCaption fill those lists on demand. Lockout
 * checks turn schedule and grace settings into minutes since midnight and pass them to
 * CheckForLockOut; ValidateLockOut combines a schedule lockout and a meal-lock punch lockout into
 * one priority code. Punches are built into MobilePunch records and saved through AddPunch. Log
 * lines go from SaveText into a 500-slot static buffer, which SaveTextToLogFile writes to two
 * alternating files and SendLog uploads. PostError is the shared error sink: nearly every method
 * catches exceptions, reports them there, and then either returns a fallback value or rethrows.
 */
using BCrypt.Net;
using Microsoft.AppCenter.Crashes;
using FenteRio.Data.Enumerations;
using FenteRio.Data.Models.EmployeeModel;
using FenteRio.Data.Models.ExpenseModel;
using FenteRio.Data.Models.FunctionKeyModel;
using FenteRio.Data.Models.GroupModel;
using FenteRio.Data.Models.LockoutModel;
using FenteRio.Data.Models.LogModel;
using FenteRio.Data.Models.PayPeriodModel;
using FenteRio.Data.Models.PayPolicyModel;
using FenteRio.Data.Models.PunchModel;
using FenteRio.Data.Models.QRCodeModel;
using FenteRio.Data.Models.ScheduleModel;
using FenteRio.Data.Models.WebApiModel;
using Newtonsoft.Json;
using PCLCrypto;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using ICryptoTransform = System.Security.Cryptography.ICryptoTransform;
using EmployeeKeyType = FenteRio.Data.Enumerations.EmployeeKeyType;
using PayPeriod = FenteRio.Data.Models.PayPeriodModel.PayPeriod;
using Group = FenteRio.Data.Models.GroupModel.Group;

namespace FenteRio.DataAccess
{
    public partial class Tools
    {
        /// <summary>
        /// Matches a string made only of ASCII letters, digits and dots, including the empty
        /// string. IsAlphaNum uses it to decide whether a name is written in Latin characters.
        /// </summary>
        public static Regex AlphaNum = new Regex("^[a-zA-Z0-9.]*$");

        /// <summary>
        /// Every member is static, so the context passed here is not stored and the instance
        /// carries no state.
        /// </summary>
        public Tools(DataContext inputDataContext)
        {
        }

        /// <summary>
        /// Name of the log folder. SendLog and FileExists place it under "/storage/emulated/0/",
        /// and SaveTextToLogFile places it under ClockFileStoragePath.
        /// </summary>
        public static string logFolderName { get; set; }

        /// <summary>
        /// When this is null, StoragePath falls back to the app's personal folder.
        /// SaveTextToLogFile uses it directly as the parent of the log folder.
        /// </summary>
        public static string ClockFileStoragePath { get; set; }

        /// <summary>
        /// A null string makes Regex.IsMatch throw ArgumentNullException. That exception is
        /// reported through PostError and the method returns false, so a null name counts as not
        /// alphanumeric.
        /// </summary>
        public static bool IsAlphaNum(string checkString)
        {
            // Starts false so that any failure yields "not alphanumeric".
            var retVal = false;
            try
            {
                retVal = AlphaNum.IsMatch(checkString);
            }
            catch (Exception e)
            {
                PostError(e);
            }

            return retVal;
        }

        /// <summary>
        /// Maps a function key's code to the punch type code stored on the punch. Codes not listed
        /// keep the default "SG". The group transfer codes and Lunch all give "GT", Break gives
        /// "I", LeaveShift gives "O", and Production and Idle give "PC". A null key throws inside
        /// the try, is reported, and is then rethrown.
        /// </summary>
        public static string GetPunchTypeByFuncKey(FunctionKey oFunctionKey)
        {
            // The default equals the SignIn result, so an unknown code is treated like a sign-in.
            var retString = "SG";
            try
            {
                switch (oFunctionKey.nCode)
                {
                    case (int)FunctionKeyCode.GROUP_TRANSFER_OVERRIDE:
                    case (int)FunctionKeyCode.GROUP_TRANSFER_OUT_AND_IN:
                    case (int)FunctionKeyCode.GROUP_TRANSFER_OUT_FOR_MEAL:
                    case (int)FunctionKeyCode.GROUP_TRANSFER_OUT_FOR_BREAK:
                    case (int)FunctionKeyCode.MULTIPLE_EMPLOYEE_TRANSFER:
                    case (int)FunctionKeyCode.GROUP_TRANSFER_OUT:
                    case (int)FunctionKeys.Lunch:
                        retString = "GT";
                        break;
                    case (int)FunctionKeys.SignIn:
                        retString = "SG";
                        break;
                    case (int)FunctionKeys.Break:
                        retString = "I";
                        break;
                    case (int)FunctionKeys.LeaveShift:
                        retString = "O";
                        break;
                    case (int)FunctionKeys.Production:
                    case (int)FunctionKeys.Idle:
                        retString = "PC";
                        break;
                }
            }
            catch (Exception ex)
            {
                PostError(ex);
                // Rethrows after reporting, so callers still see the failure and must handle it
                // themselves.
                throw ex;
            }

            return retString;
        }

        /// <summary>
        /// Get default DataResponse with interface id of Client and Error code of Warning
        /// </summary>
        /// <returns></returns>
        public static DataResponse<T> GetDefaultResponse<T>()
        {
            // Every new response starts as a WARNING from the CLIENT interface with no data.
            // Callers then overwrite the code once the real outcome is known, usually through
            // SetDataResponse.
            DataResponse<T> defaultResponse = new DataResponse<T>
            {
                _interfaceID = Interfaces.CLIENT,
                _errorCode = ErrorCodes.WARNING,
                _errorDescription = "",
                Data = default(T)
            };
            return defaultResponse;
        }

        /// <summary>
        /// Set DataResponse with appropriate error code and interface id
        /// </summary>
        /// <param name="pDataResponse"></param>
        /// <param name="pErrorCode"></param>
        /// <param name="pInterface"></param>
        public static void SetDataResponse<T>(ref DataResponse<T> pDataResponse, ErrorCodes pErrorCode = ErrorCodes.WARNING,
            Interfaces pInterface = Interfaces.CLIENT)
        {
            // Changes the passed object in place and always clears the description, so no message
            // from an earlier use of the same response remains.
            pDataResponse._interfaceID = pInterface;
            pDataResponse._errorCode = pErrorCode;
            pDataResponse._errorDescription = "";
        }

        /// <summary>
        /// Get Default DataResponseList with interface id of Client and Error code of Warning
        /// </summary>
        /// <returns></returns>
        public static DataResponseList<T> GetDefaultResponseList<T>()
        {
            // DataList starts as null rather than as an empty list, so callers must test for null
            // before reading Count.
            DataResponseList<T> defaultResponse = new DataResponseList<T>
            {
                _interfaceID = Interfaces.CLIENT,
                _errorCode = ErrorCodes.WARNING,
                _errorDescription = "",
                DataList = null
            };
            return defaultResponse;
        }

        /// <summary>
        /// The list counterpart of SetDataResponse. It sets the interface and code and always
        /// blanks the description.
        /// </summary>
        public static void SetDataResponseList<T>(ref DataResponseList<T> pDataResponseList,
            ErrorCodes pErrorCode = ErrorCodes.WARNING, Interfaces pInterface = Interfaces.CLIENT)
        {
            pDataResponseList._interfaceID = pInterface;
            pDataResponseList._errorCode = pErrorCode;
            pDataResponseList._errorDescription = "";
        }

        /// <summary>
        /// Never throws. The identity of the registered device is attached when a registration
        /// exists, the exception goes to App Center Crashes, and the details are then written to
        /// one of two places. For app type 1 the message and stack trace go into the in-memory log
        /// buffer through SaveText. For other app types the whole dictionary, including the
        /// exception serialized as JSON, is written to DataContext.Logger. Any failure while
        /// reporting ends in the empty catch.
        /// </summary>
        public static void PostError(Exception exception, string message = "")
        {
            try
            {
                Dictionary<string, string> dic = new Dictionary<string, string>();
                // The user, client and device IDs are added only when a registration is present.
                // Without one, the report still goes out without these keys.
                if (LocalAccess.Registration != null)
                {
                    dic["User"] = LocalAccess.Registration.cRegisterUserID;
                    dic["Client ID"] = LocalAccess.Registration.cClientID;
                    dic["Device ID"] = LocalAccess.Registration.cDeviceID;
                }

                // An empty or omitted message adds no "Message" key at all.
                if (!string.IsNullOrEmpty(message))
                    dic["Message"] = message;

                // A null exception is not sent to Crashes but still reaches the branch below.
                if (exception != null)
                    Crashes.TrackError(exception, dic);

                // Reading nAppType needs DataContext.self. If self is null, or the exception is
                // null on this branch, the resulting NullReferenceException lands in the empty
                // catch and nothing is written.
                if (DataContext.self.Registration?.nAppType == 1)
                {
                    SaveText(exception.Message + exception.StackTrace);
                }
                else
                {
                    // Newtonsoft.Json serializes the exception object, including its message and
                    // stack trace, so the logged line is one JSON object holding both the identity
                    // keys and the error.
                    dic["Exception"] =
                        (exception != null) ? JsonConvert.SerializeObject(exception) : "null";
                    string errorMessage = JsonConvert.SerializeObject(dic);
                    DataContext.Logger?.Error(errorMessage);
                }

            }
            catch
            {
            }
        }

        /// <summary>
        /// Produces a BCrypt salt with work factor 5, which means 2^5 = 32 rounds of key setup when
        /// a hash is made with it.
        /// </summary>
        private static string GetRandomSalt()
        {
            return BCrypt.Net.BCrypt.GenerateSalt(5);
        }

        /// <summary>
        /// Appends a fixed suffix to the password before checking it against the stored BCrypt
        /// hash, using the SHA384 hash type with enhanced entropy off. A hash only verifies if it
        /// was created with the same suffix and the same two settings; otherwise Verify returns
        /// false.
        /// </summary>
        public static bool ValidatePassword(string password, string correctHash)
        {
            return BCrypt.Net.BCrypt.Verify(password + "PASSWORD_PEPPER_PLACEHOLDER", correctHash, enhancedEntropy: false,
                hashType: HashType.SHA384);
        }

        /// <summary>
        /// Returns cryptographically random bytes from PCLCrypto, as many as requested. EncryptAes
        /// and DecryptAes need the same salt, so the caller must keep it.
        /// </summary>
        public static byte[] CreateSalt(int lengthInBytes)
        {
            return WinRTCrypto.CryptographicBuffer.GenerateRandom(lengthInBytes);
        }

        /// <summary>
        /// Creates a Derived Key from a user-provided password.
        /// </summary>
        /// <param name="password">The password used to derive the key.</param>
        /// <param name="salt">The salt used to create the derived key.</param>
        /// <param name="keyLengthInBytes">The length of the key.</param>
        /// <param name="iterations">Number of iterations to repeat Rfc2898DeriveBytes.</param>
        /// <returns></returns>
        public static byte[] CreateDerivedKey(string password, byte[] salt, int keyLengthInBytes = 32,
            int iterations = 1000)
        {
            // Runs PBKDF2 (the Rfc2898 algorithm) through PCLCrypto. The same password, salt,
            // iteration count and length always give the same key, which is why DecryptAes can
            // rebuild the key EncryptAes used. With the defaults, the result is a 32-byte key from
            // 1000 iterations.
            return NetFxCrypto.DeriveBytes.GetBytes(password, salt, iterations, keyLengthInBytes);
        }

        /// <summary>
        /// KeyParameter takes these UTF-8 bytes as the AES key, so their count sets the key size,
        /// and AES accepts only 16, 24 or 32 bytes. EncryptAes256Gcm and RunDecryptAes256Gcm both
        /// read this field, so both ends always use the same key.
        /// </summary>
        private static byte[] Aes256GcmKey = Encoding.UTF8.GetBytes("AES256GCM_KEY_PLACEHOLDER_32BYTE");

        /// <summary>
        /// Used as the GCM nonce by both the encrypting and the decrypting method. Decryption only
        /// verifies when it is given the same nonce that the encryption used.
        /// </summary>
        private static byte[] Aes256GcmIv = Encoding.UTF8.GetBytes("GCM_IV_PLACEHLDR");

        /// <summary>
        /// Encrypts the data using AES with the given key and salt.
        /// </summary>
        /// <param name="data">Plain data to be encrypted</param>
        /// <param name="password">The password used to derive the key.</param>
        /// <param name="salt">The salt used to create the derived key.</param>
        public static byte[] EncryptAes(string data, string password, byte[] salt)
        {
            //Create a Derived Key
            byte[] derivedKey = CreateDerivedKey(password, salt);

            //Create AES algorithm with a 32-byte key
            var aesAlg = WinRTCrypto.SymmetricKeyAlgorithmProvider
                .OpenAlgorithm(SymmetricAlgorithm.AesCbcPkcs7)
                .CreateSymmetricKey(derivedKey);

            //Encrypt the data using the key.
            var buffEncrypt = WinRTCrypto.CryptographicEngine.Encrypt(aesAlg, Encoding.UTF8.GetBytes(data));

            // Returns only the CBC ciphertext with PKCS7 padding. The salt is not prepended, so
            // whoever stores the result must also keep the password and salt for DecryptAes.
            return buffEncrypt;
        }

        /// <summary>
        /// Decrypts an AES encrypted data given the original key and salt.
        /// </summary>
        /// <param name="data">The AES encrypted data.</param>
        /// <param name="password">The password used to derive the key.</param>
        /// <param name="salt">The salt used to create the derived key.</param>
        /// <returns></returns>
        public static string DecryptAes(byte[] data, string password, byte[] salt)
        {
            //Same Derivation Process to get a key that uses the given salt
            byte[] derivedKey = CreateDerivedKey(password, salt);

            //Create AES
            var aesAlg = WinRTCrypto.SymmetricKeyAlgorithmProvider
                .OpenAlgorithm(SymmetricAlgorithm.AesCbcPkcs7).CreateSymmetricKey(derivedKey);

            //Decrypt the data
            var buffDecrypted = WinRTCrypto.CryptographicEngine.Decrypt(aesAlg, data);

            //Convert plain text byte[] to string and return
            return Encoding.UTF8.GetString(buffDecrypted, 0, buffDecrypted.Length);
        }

        /// <summary>
        /// Encrypts with AES-GCM through BouncyCastle using the static key and nonce. The output is
        /// the ciphertext followed by a 16-byte authentication tag, so 3 bytes of UTF-8 plaintext
        /// give 19 bytes. A null input makes Encoding.GetBytes throw; that failure is reported and
        /// null is returned. The Encrypt helper guards against this by passing "" instead of null.
        /// </summary>
        public static byte[] EncryptAes256Gcm(string plainText)
        {
            byte[] encryptedText = null;
            try
            {
                byte[] plainBytes = Encoding.UTF8.GetBytes(plainText);
                var cipher = new Org.BouncyCastle.Crypto.Modes.GcmBlockCipher(new Org.BouncyCastle.Crypto.Engines.AesEngine());
                // A MAC size of 128 bits gives a 16-byte tag. RunDecryptAes256Gcm must use the
                // same size to verify it.
                var param = new Org.BouncyCastle.Crypto.Parameters.AeadParameters(new Org.BouncyCastle.Crypto.Parameters.KeyParameter(Aes256GcmKey), 128, Aes256GcmIv);
                // true selects encryption. The cipher must be initialised before GetOutputSize,
                // because the output size depends on the direction.
                cipher.Init(true, param);

                // When encrypting, GetOutputSize is the plaintext length plus the 16 tag bytes.
                // For example, 10 bytes need an array of 26.
                encryptedText = new byte[cipher.GetOutputSize(plainBytes.Length)];
                var encoded = cipher.ProcessBytes(plainBytes, 0, plainBytes.Length, encryptedText, 0);
                // DoFinal writes any bytes still held by the cipher and then the tag, starting
                // just after the bytes ProcessBytes reported. Without it, the output would have no
                // tag and could not be decrypted.
                cipher.DoFinal(encryptedText, encoded);
            }
            catch (Exception e)
            {
                PostError(e);
            }

            return encryptedText;
        }

        /// <summary>
        /// The non-throwing form of RunDecryptAes256Gcm. Bad Base64, a wrong key or nonce, or a
        /// failed tag check are reported and give "". That is the same value an encrypted empty
        /// string decrypts to, so callers cannot tell the two cases apart.
        /// </summary>
        public static string DecryptAes256Gcm(string encryptedText)
        {
            var outString = "";

            try
            {
                outString = RunDecryptAes256Gcm(encryptedText);
            }
            catch (Exception e)
            {
                PostError(e);
            }

            return outString;
        }

        /// <summary>
        /// Expects the Base64 of ciphertext plus tag, as produced by Encrypt and EncryptAes256Gcm.
        /// It throws FormatException on bad Base64 and BouncyCastle's InvalidCipherTextException
        /// when the tag does not match.
        /// </summary>
        public static string RunDecryptAes256Gcm(string encryptedText)
        {
            byte[] cipherBytes = Convert.FromBase64String(encryptedText);
            var cipher = new Org.BouncyCastle.Crypto.Modes.GcmBlockCipher(new Org.BouncyCastle.Crypto.Engines.AesEngine());
            var param = new Org.BouncyCastle.Crypto.Parameters.AeadParameters(new Org.BouncyCastle.Crypto.Parameters.KeyParameter(Aes256GcmKey), 128, Aes256GcmIv);
            // false selects decryption. In this mode DoFinal also checks the 16-byte tag against
            // the data.
            cipher.Init(false, param);
            // When decrypting, GetOutputSize is the input length minus the 16 tag bytes. For
            // example, a 19-byte input gives a 3-byte plaintext buffer.
            byte[] plainBytes = new byte[cipher.GetOutputSize(cipherBytes.Length)];
            var retLen = cipher.ProcessBytes(cipherBytes, 0, cipherBytes.Length, plainBytes, 0);
            cipher.DoFinal(plainBytes, retLen);

            // Trimming strips padding zero bytes from the buffer. It also removes any carriage
            // returns, line feeds or NULs that ended the original text, so "abc\r\n" comes back as
            // "abc".
            return Encoding.UTF8.GetString(plainBytes).TrimEnd("\r\n\0".ToCharArray());
        }

        #region Employee

        /// <summary>
        /// For example, ("42", "Ann", "Lee", 1, "") gives "Ann Lee [42]", and the same call with
        /// format 0 gives "[42] Ann Lee". The name part comes from GetEmployeeNameDisplayString, so
        /// culture rules apply to it.
        /// </summary>
        public static string GetEmployeeDisplayString(string pEmpID, string pFirstName, string pLastName,
            int pDisplayFormat, string Culture = "")
        {
            string empNameString = GetEmployeeNameDisplayString(pFirstName, pLastName, Culture);
            //pDisplayFormat for Employee 0 => [emp_ID] Name ;otherwise =>  Name [emp_ID]
            if (pDisplayFormat == 0)
            {
                return "[" + pEmpID + "] " + empNameString;
            }

            return empNameString + " [" + pEmpID + "]";
        }

        /// <summary>
        /// For a culture containing "zh-" where neither name is plain Latin text, the last name
        /// comes first with no space between the names. In every other case the result is "first
        /// last". If only one of the names is Latin, the Western order is kept. A null Culture
        /// throws inside the try, is reported, and gives "".
        /// </summary>
        public static string GetEmployeeNameDisplayString(string firstName, string lastName, string Culture = "")
        {
            var displayString = "";
            try
            {
                if (Culture.Contains("zh-"))
                {
                    // IsAlphaNum returns false for a null name, so a null name counts as non-Latin
                    // in this test.
                    if (IsAlphaNum(firstName) == false && IsAlphaNum(lastName) == false)
                        displayString = lastName + firstName;
                    else
                        displayString = firstName + " " + lastName;
                }
                else
                {
                    displayString = firstName + " " + lastName;
                }
            }
            catch (Exception e)
            {
                PostError(e);
            }

            return displayString;
        }

        #endregion

        #region Group

        public static string GetGroupDisplayString(string pGroupCode, string pGroupDescription, int pDisplayFormat)
        {
            string groupCodeString =
                "[" + ((pGroupCode != null) ? pGroupCode.Trim() : "") + "]"; // [group_Code]

            string groupCodeDescription = (pGroupDescription != null) ? pGroupDescription.Trim() : "";
            //pDisplayFormat for Group 0 => [group_Code] group_Description ;otherwise =>  group_Description [group_Code]
            if (pDisplayFormat == 0)
            {
                return groupCodeString + " " + groupCodeDescription;
            }

            return groupCodeDescription + " " + groupCodeString;
        }

        #endregion

        #region DaylightSavingTime

        /// <summary>
        /// Decides from the DateTime's own fields, with no time-zone conversion, whether a moment
        /// is inside the daylight-saving period. The period starts at 02:00 on the second Sunday of
        /// March and ends before 02:00 on the first Sunday of November. Dates strictly between
        /// those two Sundays are always inside, whatever the hour.
        /// </summary>
        public static bool IsDayLightAdjustZone(DateTime pTime)
        {
            var retVal = false;
            if (pTime.Date > (Get2ndSundayOfMarch(pTime.Year)).Date &&
                pTime.Date < (Get1stSundayOfNovember(pTime.Year)).Date)
            {
                retVal = true;
            }
            else if (pTime.Date == (Get2ndSundayOfMarch(pTime.Year)).Date)
            {
                // On the March change-over day, 02:00 and every later hour count as inside, so
                // 01:59 is outside and 02:00 is inside.
                if (pTime.Hour >= 2)
                {
                    retVal = true;
                }
            }
            else if (pTime.Date == (Get1stSundayOfNovember(pTime.Year)).Date)
            {
                // On the November change-over day, only the hours before 02:00 are inside. From
                // 02:00 that day the time counts as standard time.
                if (pTime.Hour < 2)
                {
                    retVal = true;
                }
            }

            return retVal;
        }

        /// <summary>
        /// Finds the first Sunday on or after March 1 and adds one week. The first Sunday is (7 −
        /// day of week) % 7 days after the 1st. If March 1 is a Friday (day 5), that gives −5 + 7 =
        /// 2 days, so the first Sunday is the 3rd and the second Sunday is the 10th. If March 1 is
        /// itself a Sunday, the result is the 8th.
        /// </summary>
        private static DateTime Get2ndSundayOfMarch(int pYear)
        {
            var march1 = new DateTime(pYear, 3, 1);
            var iDayOfWeek = (int)march1.DayOfWeek;
            var sundayToDatesApart = 0 - iDayOfWeek;
            if (sundayToDatesApart < 0)
            {
                sundayToDatesApart = sundayToDatesApart + 7;
            }

            return march1.AddDays(sundayToDatesApart + 7);
        }

        /// <summary>
        /// Uses the same offset as the March calculation but without the extra week. If November 1
        /// is a Wednesday (day 3), −3 + 7 = 4 days gives the 5th. If it is a Sunday, the 1st is
        /// returned.
        /// </summary>
        private static DateTime Get1stSundayOfNovember(int pYear)
        {
            DateTime november1 = new DateTime(pYear, 11, 1);
            int iDayOfWeek = (int)november1.DayOfWeek;
            int sundayToDatesApart = 0 - iDayOfWeek;
            if (sundayToDatesApart < 0)
            {
                sundayToDatesApart = sundayToDatesApart + 7;
            }

            return november1.AddDays(sundayToDatesApart);
        }

        #endregion

        #region Lockout

        /// <summary>
        /// Picks whose sequence identifies the session, in priority order: a signed-in user, then
        /// an employee, then the clock. All three outputs are reset first, so none keeps a value
        /// from the caller. An employee sets neither flag. If none of the three is present, the
        /// result is 0 with both flags false. A null Profile throws to the caller.
        /// </summary>
        public static void ProcessDeviceOrUserOrEmployeeSeq(DataContext _context, ref int iSeq, ref bool lIsUser,
            ref bool lIsClock)
        {
            iSeq = 0;
            lIsClock = false;
            lIsUser = false;
            if (_context.Profile.User != null)
            {
                iSeq = _context.Profile.User.iSeq;
                lIsUser = true;
            }
            else if (_context.Profile.Employee != null)
            {
                iSeq = _context.Profile.Employee.iSeq;
            }
            else if (_context.Profile.Clock != null)
            {
                iSeq = _context.Profile.Clock.iSeq;
                lIsClock = true;
            }
        }

        /// <summary>
        /// Returns true when the current time is locked out. All times are minutes since midnight,
        /// so 08:00 is 480. When the start is before the end, punching is allowed from start −
        /// grace-in to end + grace-out, and each lock flag enforces one side. For example, with
        /// start 480, end 1020, grace 15 and 15, and both locks on, 460 is locked, 465 is allowed
        /// and 1035 is still allowed. When the start is not before the end, only the GLOBALSCHEDULE
        /// type can lock. With both lock flags off, the result is always false.
        /// </summary>
        private static bool CheckForLockOut(int iLockOutType, int iRegTin, int iRegTout, int iInLock, int iOutLock,
            int iGrcIn, int iGrcOut, int iCurrentTime)
        {
            try
            {
                // The clamp happens before the grace is subtracted, so a start of −10 with grace
                // 15 gives a lower bound of −15, not −25.
                iRegTin = iRegTin < 0 ? 0 : iRegTin;
                //this is to block timing between Time_I - Grace to Time_O + Grace
                var iGrcINTime = (iRegTin - iGrcIn);
                var iGrcOUTTime = (iRegTout + iGrcOut);
                // A normal day window, where the start comes before the end in the same day.
                if (iRegTin < iRegTout)
                {
                    //this is to block timing between Time_I - Grace to Time_O + Grace
                    if (iInLock == 1 && iOutLock == 1)
                    {
                        // The bounds are exclusive, so a punch exactly at start − grace or at end
                        // + grace is allowed.
                        if ((iCurrentTime < iGrcINTime) || (iCurrentTime > iGrcOUTTime))
                        {
                            return true;
                        }
                    }
                    //this is to block timing before Time_I - Grace
                    else if (iInLock == 1 && iOutLock == 0)
                    {
                        if (iCurrentTime < iGrcINTime)
                        {
                            return true;
                        }
                    }
                    //this is to block timing after Time_O + Grace
                    else if (iInLock == 0 && iOutLock == 1)
                    {
                        if (iCurrentTime > iGrcOUTTime)
                        {
                            return true;
                        }
                    }
                }
                else
                {
                    // Reached for overnight windows, where the start is after the end, and for
                    // days where both times are 0. For any type other than GLOBALSCHEDULE, these
                    // cases never lock and the method returns false.
                    if (iLockOutType == (int)LockOutTypes.GLOBALSCHEDULE)
                    {
                        if (iInLock == 1 && iOutLock == 1)
                        {
                            // A global schedule with both locks on and no usable window for today
                            // locks at every minute of the day.
                            return true;
                        }
                        else if (iInLock == 1 && iOutLock == 0)
                        {
                            if (iCurrentTime < iGrcINTime)
                            {
                                return true;
                            }
                        }
                        //this is to block timing after Time_O + Grace
                        else if (iInLock == 0 && iOutLock == 1)
                        {
                            if (iCurrentTime > iGrcOUTTime)
                            {
                                return true;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                PostError(ex);
                // Rethrown after reporting, so the lockout caller sees the error instead of a
                // silent "not locked".
                throw ex;
            }
            return false;
        }

        /// <summary>
        /// Walks the employee's schedule rows and returns false, meaning not locked, as soon as one
        /// row that applies today lets the current minute through CheckForLockOut. A row applies
        /// when its work date is today, or when it ends today after starting on an earlier day.
        /// Rows that do not apply, rows whose times give 0 and 0, and rows that fail the window
        /// check all leave the result locked. An empty list is therefore locked too, as is a list
        /// with no row for today.
        /// </summary>
        private static bool IsLockout_EmployeeScheduleSpecific(int iLockOutType,
            DataResponseList<LockoutSchedule> Schedulesforlockout,
            int iRegTin, int iRegTout, int iInLock, int iOutLock, int iGrcIn, int iGrcOut, int EmployeeID,
            DateTime tCurentTime)
        {
            bool IsLockedout = false;
            int iCurrentTime = 0;
            bool IsScheduledEntry = false;
            try
            {
                if (Schedulesforlockout.DataList.Count > 0)
                {
                    for (var i = 0; i < Schedulesforlockout.DataList.Count; i++)
                    {
                        // The current minute is recomputed on every pass but is the same value
                        // each time.
                        iCurrentTime = tCurentTime.Hour * 60 + tCurentTime.Minute;
                        // dWorkDate is read with .Value, so a row without a work date throws. The
                        // exception is reported and rethrown.
                        if (Schedulesforlockout.DataList[i].dWorkDate.Value.Date == tCurentTime.Date)
                        {
                            IsScheduledEntry = true;
                            if (Schedulesforlockout.DataList[i].tStartTime.HasValue)
                            {
                                DateTime ScheduledStartTime = Schedulesforlockout.DataList[i].tStartTime.Value;
                                // The start time's date is ignored; only its hour and minute
                                // become the window start.
                                iRegTin = ScheduledStartTime.Hour * 60 + ScheduledStartTime.Minute;
                            }
                            else
                            {
                                iRegTin = 0;
                            }

                            if (Schedulesforlockout.DataList[i].tEndTime.HasValue)
                            {
                                DateTime ScheduledEndTime = Schedulesforlockout.DataList[i].tEndTime.Value;

                                // Check for LockOut Schedule is for When End is More than 1
                                // As iRegtout will have day difference thus that needs to be calculate
                                // calculated value will pass to iRegT out
                                if (Schedulesforlockout.DataList[i].tEndTime.Value.Date == tCurentTime.Date)
                                {
                                    iRegTout = ScheduledEndTime.Hour * 60 + ScheduledEndTime.Minute;
                                }
                                else
                                {
                                    // An end on a later day than today gets 1440 minutes added, so
                                    // the window can run past midnight. For example, a shift
                                    // worked today from 22:00 to 06:00 tomorrow gives start 1320
                                    // and end 360 + 1440 = 1800.
                                    iRegTout = ScheduledEndTime.Hour * 60 + ScheduledEndTime.Minute + 1440;
                                }
                            }
                            else
                            {
                                iRegTout = 0;
                            }
                        }
                        //update for Midnight Crosser
                        else if (Schedulesforlockout.DataList[i].tEndTime.HasValue && Schedulesforlockout.DataList[i].tEndTime.Value.Date == tCurentTime.Date)
                        {
                            IsScheduledEntry = true;
                            // Covers a shift that began before today and ends today. Its window
                            // starts at midnight (0) and ends at the end minute, so an end of
                            // 06:00 gives the window 0 to 360.
                            iRegTin = 0;
                            if (Schedulesforlockout.DataList[i].tEndTime.HasValue)
                            {
                                DateTime ScheduledEndTime = Schedulesforlockout.DataList[i].tEndTime.Value;
                                iRegTout = ScheduledEndTime.Hour * 60 + ScheduledEndTime.Minute;
                            }
                            else
                            {
                                iRegTout = 0;
                            }
                        }

                        // Rows that apply always end in continue or break, so the fallback that
                        // sets locked only runs for rows that do not apply.
                        if (IsScheduledEntry)
                        {
                            IsScheduledEntry = false;
                            //Waring if Schedule Time is permamnently not there as ideally it is not going punCH-
                            if (iRegTin == 0 && iRegTout == 0)
                            {
                                IsLockedout = true;
                                continue;
                            }

                            // ValidateScheduleLockOut passes the EMPLOYEECONFIG type here, so a
                            // row whose start is not before its end passes CheckForLockOut as not
                            // locked.
                            if (CheckForLockOut(iLockOutType, iRegTin, iRegTout, iInLock, iOutLock, iGrcIn, iGrcOut,
                                    iCurrentTime))
                            {
                                IsLockedout = true;
                                continue;
                            }

                            IsLockedout = false;
                            break;
                        }

                        IsLockedout = true;
                    }
                }
                else
                {
                    IsLockedout = true;
                }
            }
            catch (Exception e)
            {
                PostError(e);
                throw e;
            }

            return IsLockedout;
        }

        /// <summary>
        /// Returns the global schedule's start ("IN") or end ("OUT") minute for a day index, where
        /// 0 is Sunday and 6 is Saturday, matching DayOfWeek. The type is compared after ToUpper,
        /// so "in" also works. Any other type or index gives 0, and a null type throws and is
        /// rethrown.
        /// </summary>
        private static int GlobalScheduleGetRegT(int iDayIndex, string type, GlobalLockout GlobalLockout)
        {
            int iRegT = 0;
            try
            {
                switch (iDayIndex)
                {
                    case 0:
                        if (type.ToUpper() == "IN")
                        {
                            iRegT = GlobalLockout.nSunStartMinutes;
                        }
                        else if (type.ToUpper() == "OUT")
                        {
                            iRegT = GlobalLockout.nSunEndMinutes;
                        }

                        break;
                    case 1:
                        if (type.ToUpper() == "IN")
                        {
                            iRegT = GlobalLockout.nMonStartMinutes;
                        }
                        else if (type.ToUpper() == "OUT")
                        {
                            iRegT = GlobalLockout.nMonEndMinutes;
                        }

                        break;
                    case 2:
                        if (type.ToUpper() == "IN")
                        {
                            iRegT = GlobalLockout.nTueStartMinutes;
                        }
                        else if (type.ToUpper() == "OUT")
                        {
                            iRegT = GlobalLockout.nTueEndMinutes;
                        }

                        break;
                    case 3:
                        if (type.ToUpper() == "IN")
                        {
                            iRegT = GlobalLockout.nWedStartMinutes;
                        }
                        else if (type.ToUpper() == "OUT")
                        {
                            iRegT = GlobalLockout.nWedEndMinutes;
                        }

                        break;
                    case 4:
                        if (type.ToUpper() == "IN")
                        {
                            iRegT = GlobalLockout.nThuStartMinutes;
                        }
                        else if (type.ToUpper() == "OUT")
                        {
                            iRegT = GlobalLockout.nThuEndMinutes;
                        }

                        break;
                    case 5:
                        if (type.ToUpper() == "IN")
                        {
                            iRegT = GlobalLockout.nFriStartMinutes;
                        }
                        else if (type.ToUpper() == "OUT")
                        {
                            iRegT = GlobalLockout.nFriEndMinutes;
                        }

                        break;
                    case 6:
                        if (type.ToUpper() == "IN")
                        {
                            iRegT = GlobalLockout.nSatStartMinutes;
                        }
                        else if (type.ToUpper() == "OUT")
                        {
                            iRegT = GlobalLockout.nSatEndMinutes;
                        }

                        break;
                }
            }
            catch (Exception ex)
            {
                PostError(ex);
                throw ex;
            }

            return iRegT;
        }

        /// <summary>
        /// Converts the global lock flags into the 1 and 0 values that CheckForLockOut expects, and
        /// loads today's start and end minutes and both grace periods. All six outputs are
        /// overwritten. A null GlobalLockout throws to the caller.
        /// </summary>
        private static void GetGlobalLockoutInfo(GlobalLockout GlobalLockout, int iDayIndex, ref int iInLock,
            ref int iOutLock, ref int iRegTin, ref int iRegTout, ref int iGrcIn, ref int iGrcOut)
        {
            if (GlobalLockout.lLockIn)
            {
                iInLock = 1;
            }
            else
            {
                iInLock = 0;
            }

            if (GlobalLockout.lLockOut)
            {
                iOutLock = 1;
            }
            else
            {
                iOutLock = 0;
            }

            iRegTin = GlobalScheduleGetRegT(iDayIndex, "IN", GlobalLockout);
            iRegTout = GlobalScheduleGetRegT(iDayIndex, "OUT", GlobalLockout);
            iGrcIn = GlobalLockout.nGraceIn;
            iGrcOut = GlobalLockout.nGraceOut;
        }

        /// <summary>
        /// Returns true when the employee may not punch now according to schedule settings. Having
        /// no global lockout settings means locked. Under EMPLOYEECONFIG, the employee's own
        /// lockout row chooses where the lock flags, grace periods and times come from. A missing
        /// lockout list means locked, while an employee without a row is not locked. Under
        /// GLOBALSCHEDULE, today's global window is checked. Any other global type reaches
        /// CheckForLockOut with all values at 0 and therefore gives not locked.
        /// </summary>
        public static async Task<bool> ValidateScheduleLockOut(DataContext _context, int EmployeeSeqs)
        {
            var iInLock = 0;
            var iOutLock = 0;
            var iRegTin = 0;
            var iRegTout = 0;
            var iGrcIn = 0;
            var iGrcOut = 0;
            bool retVal;
            var IsLockedout = false;

            #region Local Variable

            // Uses the device's local clock. The day index follows DayOfWeek (0 = Sunday), and the
            // current time is minutes since midnight; for example, 13:45 gives 825.
            var tCurentTime = DateTime.Now;
            var iDayIndex = Convert.ToInt32(tCurentTime.DayOfWeek);
            var iCurrentTime = tCurentTime.Hour * 60 + tCurentTime.Minute;

            #endregion

            try
            {
                var GlobalLockout = await _context.GetGlobalLockout();

                if (GlobalLockout != null)
                {
                    var iLockOutType = GlobalLockout.nLockoutType;

                    if (iLockOutType == (int)LockOutTypes.EMPLOYEECONFIG)
                    {
                        var EmployeeLockoutList = await _context.GetEmployeeLockoutFromLocal();
                        var objEmployeeLockout = new EmployeeLockout();
                        // This flag, not the null check, tells a real match apart from the
                        // placeholder instance created above.
                        bool blnIsEmployeeLockoutExists = false;
                        bool lEmployeeCheck = false;
                        if (EmployeeLockoutList != null)
                        {
                            if (EmployeeLockoutList.DataList != null)
                            {
                                foreach (var objItem in EmployeeLockoutList.DataList)
                                {
                                    if (objItem.iEmployeeSeq == EmployeeSeqs)
                                    {
                                        objEmployeeLockout = objItem;
                                        blnIsEmployeeLockoutExists = true;
                                        break;
                                    }
                                }

                                // An employee with no lockout row of their own is treated as not
                                // locked. A list that is missing altogether is treated as locked.
                                if (objEmployeeLockout != null && blnIsEmployeeLockoutExists == true)
                                {
                                    if (objEmployeeLockout.nLockoutType == (int)LockOutTypes.EMPLOYEECONFIG)
                                    {
                                        if (objEmployeeLockout.lLockIn)
                                            iInLock = 1;
                                        else
                                            iInLock = 0;
                                        if (objEmployeeLockout.lLockOut)
                                            iOutLock = 1;
                                        else
                                            iOutLock = 0;

                                        iGrcIn = objEmployeeLockout.nGraceIn;
                                        iGrcOut = objEmployeeLockout.nGraceOut;
                                    }
                                    else if (objEmployeeLockout.nLockoutType == (int)LockOutTypes.GLOBALSCHEDULE)
                                    {
                                        GetGlobalLockoutInfo(GlobalLockout, iDayIndex, ref iInLock, ref iOutLock,
                                            ref iRegTin, ref iRegTout, ref iGrcIn, ref iGrcOut);
                                        // Switching the type to GLOBALSCHEDULE makes
                                        // CheckForLockOut apply the global rules for overnight
                                        // days and days without times.
                                        iLockOutType = objEmployeeLockout.nLockoutType;
                                    }
                                    else if (objEmployeeLockout.nLockoutType == (int)LockOutTypes.EMPLOYEESCHEDULE)
                                    {
                                        // For an employee schedule, the lock flags and grace
                                        // periods come from the global settings, while the window
                                        // itself comes from the employee's schedule rows below.
                                        if (GlobalLockout.lLockIn)
                                            iInLock = 1;
                                        else
                                            iInLock = 0;
                                        if (GlobalLockout.lLockOut)
                                            iOutLock = 1;
                                        else
                                            iOutLock = 0;
                                        iGrcIn = GlobalLockout.nGraceIn;
                                        iGrcOut = GlobalLockout.nGraceOut;
                                    }

                                    // Only the GLOBALSCHEDULE employee type skips the schedule
                                    // rows and goes on to the single window check. Every other
                                    // employee type is decided by the rows.
                                    if (objEmployeeLockout.nLockoutType != (int)LockOutTypes.GLOBALSCHEDULE)
                                    {
                                        // Schedule rows are fetched by the employee sequence
                                        // written as a string.
                                        var Schedulesforlockout = await _context.GetSchedulesForLockoutFromLocal<LockoutSchedule>(EmployeeSeqs.ToString());

                                        if (Schedulesforlockout != null && (Schedulesforlockout.DataList != null && Schedulesforlockout.DataList.Count > 0))
                                        {
                                            return (IsLockout_EmployeeScheduleSpecific(iLockOutType,
                                                Schedulesforlockout, iRegTin, iRegTout, iInLock, iOutLock, iGrcIn,
                                                iGrcOut, 0, tCurentTime));
                                        }

                                        // An employee who depends on schedule rows but has none is
                                        // locked.
                                        return true;
                                    }
                                }
                                else
                                    return false;
                            }
                            else
                                return true;
                        }
                        else
                            return true;
                    }
                    else if (iLockOutType == (int)LockOutTypes.GLOBALSCHEDULE)
                    {
                        GetGlobalLockoutInfo(GlobalLockout, iDayIndex, ref iInLock, ref iOutLock, ref iRegTin,
                            ref iRegTout, ref iGrcIn, ref iGrcOut);
                    }

                    // Reached under a global schedule, under an employee row of type
                    // GLOBALSCHEDULE, or under a global type that has no window set up.
                    IsLockedout = CheckForLockOut(iLockOutType, iRegTin, iRegTout, iInLock, iOutLock, iGrcIn, iGrcOut,
                        iCurrentTime);
                    retVal = IsLockedout;
                }
                else
                {
                    // Without global lockout settings, every employee is treated as locked.
                    retVal = true;
                }
            }
            catch (Exception ex)
            {
                PostError(ex);
                throw ex;
            }

            return retVal;
        }

        /// <summary>
        /// Builds display text for today's schedule rows. When the lookup returns nothing, no list
        /// or an empty list, a fixed "not found" message is returned instead.
        /// </summary>
        public static async Task<string> GetScheduleLockoutSchedule(DataContext _context, int EmployeeSeqs)
        {
            var tCurentTime = DateTime.Now;
            var Schedulesforlockout = await _context.GetSchedulesForLockoutFromLocal<LockoutSchedule>(EmployeeSeqs.ToString());
            if (Schedulesforlockout != null)
            {
                if (Schedulesforlockout.DataList != null)
                {
                    if (Schedulesforlockout.DataList.Count > 0)
                    {
                        return (await EmployeeScheduleSpecific(Schedulesforlockout, tCurentTime));
                    }

                    return "No Schdule found";
                }

                return "No Schdule found";
            }

            return "No Schdule found";
        }

        /// <summary>
        /// Joins every row that works today or ends today into "start - end" text, with a blank
        /// line between rows. Times use the format MM/dd/yyyy hh:mm tt, and the AM/PM designator
        /// follows the current culture. A missing start or end leaves that side empty. If no row
        /// matches, the fixed "not found" message is returned. A row without a work date throws and
        /// is rethrown.
        /// </summary>
        private static async Task<string> EmployeeScheduleSpecific(
            DataResponseList<LockoutSchedule> Schedulesforlockout,
            DateTime tCurentTime)
        {
            string returnString = "";
            bool lWorkDateOrEndDateExist = false;
            string ScheduleString = "";
            try
            {
                if (Schedulesforlockout.DataList.Count > 0)
                {
                    for (var i = 0; i < Schedulesforlockout.DataList.Count; i++)
                    {
                        if (Schedulesforlockout.DataList[i].dWorkDate.Value.Date == tCurentTime.Date ||
                            (Schedulesforlockout.DataList[i].tEndTime.HasValue && Schedulesforlockout.DataList[i].tEndTime.Value.Date == tCurentTime.Date))
                        {
                            lWorkDateOrEndDateExist = true;
                            ScheduleString = ScheduleString + (ScheduleString != "" ? "\n\n" : "")
                                + (Schedulesforlockout.DataList[i].tStartTime.HasValue ? Schedulesforlockout.DataList[i].tStartTime.Value.ToString("MM/dd/yyyy hh:mm tt") : "")
                                + " - " + (Schedulesforlockout.DataList[i].tEndTime.HasValue ? Schedulesforlockout.DataList[i].tEndTime.Value.ToString("MM/dd/yyyy hh:mm tt") : "");
                        }

                        // Once any row has matched, later rows that do not match keep the text
                        // built so far instead of replacing it with the "not found" message.
                        if (lWorkDateOrEndDateExist)
                        {
                            returnString = ScheduleString;
                        }
                        else
                        {
                            returnString = "No Schedule found";
                        }

                    }
                }
                else
                {
                    returnString = "No Schedule found";
                }
            }
            catch (Exception ex)
            {
                PostError(ex);
                throw ex;
            }

            return returnString;
        }

        /// <summary>
        /// Treats the first punch returned by GetPunchesByTimes as the employee's last punch. The
        /// employee is locked while the current time lies strictly between that punch plus the
        /// minimum minutes and that punch plus the maximum minutes. If the lookup is not SUCCESS or
        /// returns no punches, the result is false. sPunchLockMessage does not affect the result.
        /// </summary>
        public static async Task<bool> IsEmployeePunchLockout(DataContext _context, int iMinPunchLock,
            int iMaxPunchLock, string sPunchLockMessage, string EmployeeSeqs)
        {
            bool retVal = false;
            try
            {
                ObservableCollection<MobilePunch> offlineLastPunchList = new ObservableCollection<MobilePunch>();
                var punchList = await _context.GetPunchesByTimes(EmployeeSeqs, iMaxPunchLock);
                if (punchList._errorCode == ErrorCodes.SUCCESS)
                {
                    offlineLastPunchList = punchList.DataList;
                }

                if (offlineLastPunchList != null && offlineLastPunchList.Count > 0)
                {
                    DateTime tCurrentTime;
                    DateTime tStartTimeofLock;
                    DateTime tEndTimeofLock;
                    tCurrentTime = DateTime.Now;
                    // Seconds are removed but milliseconds remain. For example, with a last punch
                    // at 12:00:40, a minimum of 5 and a maximum of 30, the employee is locked from
                    // just after 12:05 through 12:29 and free again at 12:30.
                    tCurrentTime = tCurrentTime.AddSeconds(-tCurrentTime.Second + 0);
                    DateTime tLastPunch = Convert.ToDateTime(offlineLastPunchList[0].dPunchDate);
                    // The last punch is cut to the whole minute, keeping its DateTimeKind, so that
                    // both sides of the comparison use minute boundaries.
                    tLastPunch = new DateTime(tLastPunch.Year, tLastPunch.Month, tLastPunch.Day, tLastPunch.Hour, tLastPunch.Minute, 0, tLastPunch.Kind);

                    tStartTimeofLock = tLastPunch.AddMinutes(iMinPunchLock);
                    tEndTimeofLock = tLastPunch.AddMinutes(iMaxPunchLock);

                    if ((tStartTimeofLock < tCurrentTime) && tCurrentTime < tEndTimeofLock)
                    {
                        retVal = true;
                    }
                }
            }
            catch (Exception ex)
            {
                PostError(ex);
                throw ex;
            }

            return retVal;
        }

        /// <summary>
        /// Looks up the pay policy by number and checks its meal lock. When no policy matches, the
        /// freshly created PayPolicy is checked instead, so its default lMealLock decides. On a
        /// clock device with meal lock on, the result is locked with an empty message and no timing
        /// check. On other devices, the lock window runs from the meal start grace to the meal lock
        /// duration after the last punch. A null DataList throws and is rethrown.
        /// </summary>
        public static async Task<Tuple<bool, String>> ValidatePunchLockOut(DataContext _context,
            int PayPolicy, string EmployeeSeqs, int DeviceType)
        {
            var tCurentTime = DateTime.Now;
            var iDayIndex = Convert.ToInt32(tCurentTime.DayOfWeek);
            var iCurrentTime = tCurentTime.Hour * 60 + tCurentTime.Minute;
            bool retVal = false;
            String retEmpty = "";

            try
            {
                ObservableCollection<FenteRio.Data.Models.PayPolicyModel.PayPolicy> allPayPoliy = new ObservableCollection<FenteRio.Data.Models.PayPolicyModel.PayPolicy>();
                var tempAllPayPoliy = await _context.GetPayPoliciesFromLocal();
                FenteRio.Data.Models.PayPolicyModel.PayPolicy inheritedItem = new FenteRio.Data.Models.PayPolicyModel.PayPolicy();
                if (tempAllPayPoliy != null)
                {
                    foreach (var objItem in tempAllPayPoliy.DataList)
                    {
                        if (objItem.nPayPolicy == PayPolicy)
                        {
                            inheritedItem = objItem;
                            break;
                        }
                    }

                    if (inheritedItem != null)
                    {
                        if (inheritedItem.lMealLock)
                        {
                            //if Devicetype is Clock No need to check for Repeat.
                            //Straight Rule of Repeat Punch
                            if (DeviceType == (int)DeviceTypes.CLOCK)
                            {
                                retVal = true;

                                // Clears cMealMessage on the matched policy object itself, not on
                                // a copy, before returning it.
                                inheritedItem.cMealMessage = "";
                                return Tuple.Create(retVal, inheritedItem.cMealMessage);
                            }
                            else
                            {
                                retVal = await IsEmployeePunchLockout(_context, inheritedItem.nMealStartGrace,
                                    inheritedItem.nMealLockDuration, inheritedItem.cMealMessage, EmployeeSeqs);

                                if (retVal)
                                {
                                    // The policy's meal message is returned only when the timing
                                    // check locks. Otherwise the method falls through to (false,
                                    // "").
                                    return Tuple.Create(retVal, inheritedItem.cMealMessage);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                PostError(ex);
                throw ex;
            }

            return Tuple.Create(retVal, retEmpty);
        }

        /// <summary>
        /// Works the same as the number-based overload, but matches the policy by description using
        /// String.CompareTo, which is a culture-sensitive comparison. When locked, it returns the
        /// policy's description rather than its meal message. A policy with a null description
        /// throws and is rethrown.
        /// </summary>
        public static async Task<Tuple<bool, String>> ValidatePunchLockOut(DataContext _context,
            string PayPolicy, string EmployeeSeqs, int DeviceType)
        {
            var tCurentTime = DateTime.Now;
            var iDayIndex = Convert.ToInt32(tCurentTime.DayOfWeek);
            var iCurrentTime = tCurentTime.Hour * 60 + tCurentTime.Minute;
            bool retVal = false;
            String retEmpty = "";

            try
            {
                ObservableCollection<FenteRio.Data.Models.PayPolicyModel.PayPolicy> allPayPoliy = new ObservableCollection<FenteRio.Data.Models.PayPolicyModel.PayPolicy>();
                var tempAllPayPoliy = await _context.GetPayPoliciesFromLocal();
                FenteRio.Data.Models.PayPolicyModel.PayPolicy inheritedItem = new FenteRio.Data.Models.PayPolicyModel.PayPolicy();
                if (tempAllPayPoliy != null)
                {
                    foreach (var objItem in tempAllPayPoliy.DataList)
                    {
                        if (objItem.cDescription.CompareTo(PayPolicy) == 0)
                        {
                            inheritedItem = objItem;
                            break;
                        }
                    }

                    if (inheritedItem != null)
                    {
                        if (inheritedItem.lMealLock)
                        {
                            //if Devicetype is Clock No need to check for Repeat.
                            //Straight Rule of Repeat Punch
                            if (DeviceType == (int)DeviceTypes.CLOCK)
                            {
                                retVal = true;

                                return Tuple.Create(retVal, inheritedItem.cDescription);
                            }
                            else
                            {
                                retVal = await IsEmployeePunchLockout(_context, inheritedItem.nMealStartGrace,
                                    inheritedItem.nMealLockDuration, inheritedItem.cMealMessage, EmployeeSeqs);

                                if (retVal)
                                {
                                    return Tuple.Create(retVal, inheritedItem.cDescription);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                PostError(ex);
                throw ex;
            }

            return Tuple.Create(retVal, retEmpty);
        }

        /// <summary>
        /// Always checks the punch lockout with the CLOCK device type, so any matched policy with
        /// meal lock on counts as a punch lockout with no timing check. A schedule lockout then
        /// overrides it. The result is SCHEDULELOCKOUT, otherwise PUNCHLOCKOUT, otherwise
        /// GOODTOLOGIN.
        /// </summary>
        public static async Task<int> ValidateLockOut(DataContext _context, int EmployeeSeqs, string PayPolicy)
        {
            int retVal = 0;

            var isPunchLockOut = await ValidatePunchLockOut(_context, PayPolicy, EmployeeSeqs.ToString(),
                    (int)DeviceTypes.CLOCK);

            if (isPunchLockOut.Item1)
                retVal = (int)LockoutPriority.PUNCHLOCKOUT;

            // The schedule check runs even when a punch lockout was already found, and its result
            // takes priority.
            if (await ValidateScheduleLockOut(_context, EmployeeSeqs))
                retVal = (int)LockoutPriority.SCHEDULELOCKOUT;
            else if (retVal == (int)LockoutPriority.PUNCHLOCKOUT)
                retVal = (int)LockoutPriority.PUNCHLOCKOUT;
            else
                retVal = (int)LockoutPriority.GOODTOLOGIN;

            return retVal;
        }

        /// <summary>
        /// Checks the schedule first and checks the punch lockout only when the schedule allows
        /// punching. A device with a ClockProfile is checked as PSION, which uses the timing window
        /// after the last punch. Without one, the device is checked as CLOCK, where meal lock alone
        /// locks.
        /// </summary>
        public static async Task<int> ValidateLockOut(DataContext _context, int EmployeeSeqs, int PayPolicy)
        {
            int retVal = 0;
            var isScheduleLockOut = await ValidateScheduleLockOut(_context, EmployeeSeqs);
            if (isScheduleLockOut)
            {
                retVal = (int)LockoutPriority.SCHEDULELOCKOUT;
            }
            else
            {
                // Both the default and the MobileProfile branch give CLOCK; only the presence of a
                // ClockProfile changes the type. When ClockProfile is null, Auth is read, so Auth
                // must not be null.
                int iDeviceType = (int)DeviceTypes.CLOCK;
                if (_context.ClockProfile != null)
                    iDeviceType = (int)DeviceTypes.PSION; //for if somebody is scanning on user settings, device still device, not user
                else if (_context.Auth.MobileProfile != null)
                    iDeviceType = (int)DeviceTypes.CLOCK; //for if somebody is scanning on user settings, device still device, not user
                var isPunchLockOut = await ValidatePunchLockOut(_context, PayPolicy, EmployeeSeqs.ToString(), iDeviceType);
                if (isPunchLockOut.Item1)
                {
                    retVal = (int)LockoutPriority.PUNCHLOCKOUT;
                }
                if (retVal == (int)LockoutPriority.PUNCHLOCKOUT)
                {
                    retVal = (int)LockoutPriority.PUNCHLOCKOUT;
                }
                else
                {
                    retVal = (int)LockoutPriority.GOODTOLOGIN;
                }
            }

            return retVal;
        }

        #endregion

        #region get Employee

        /// <summary>
        /// Loads the employee list from local storage when the cached list is null or empty, and
        /// stores it back on the context for later calls. It copies the fields of the first
        /// employee with the sequence into a new ValidatedEmployee. Unlike ValidateEmployee, a miss
        /// returns the object with its defaults and no −1 marker. A null list from storage throws
        /// inside the try and is reported.
        /// </summary>
        public static async Task<ValidatedEmployee> GetEmployeeByEmpSeq(DataContext dataContext, int EmpSeq)
        {
            ValidatedEmployee retEmp = new ValidatedEmployee();
            try
            {
                if (dataContext.EmployeeList == null)
                {
                    dataContext.EmployeeList = await dataContext.GetEmployeeListFromLocal();
                }
                else
                {
                    if (dataContext.EmployeeList.Count == 0)
                        dataContext.EmployeeList = await dataContext.GetEmployeeListFromLocal();
                }

                var lFound = false;
                for (var i = 0; i < dataContext.EmployeeList.Count; i++)
                {
                    if (dataContext.EmployeeList[i].iSeq == EmpSeq)
                        lFound = true;

                    if (lFound)
                    {
                        retEmp.cID = dataContext.EmployeeList[i].cID;
                        retEmp.cFirstName = dataContext.EmployeeList[i].cFirstName;
                        retEmp.cLastName = dataContext.EmployeeList[i].cLastName;
                        retEmp.cImage =
                            (dataContext.EmployeeList[i].cImage == null) ? "" : dataContext.EmployeeList[i].cImage;
                        retEmp.nCardNumber = dataContext.EmployeeList[i].nCardNumber;
                        retEmp.nPayPolicy = dataContext.EmployeeList[i].nPayPolicy;
                        retEmp.cSSN = (dataContext.EmployeeList[i].cSSN == null) ? "" : dataContext.EmployeeList[i].cSSN;
                        retEmp.iAccessSeq = dataContext.EmployeeList[i].iAccessSeq;
                        retEmp.iSeq = dataContext.EmployeeList[i].iSeq;
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                PostError(ex);
            }

            return retEmp;
        }

        /// <summary>
        /// Resolves a typed or scanned entry to an employee. The key type is the forced type when
        /// one is given, otherwise the clock profile's type, and CARD when neither chooses. Card
        /// entries are reduced to digits and compared as integers; ID and SSN entries must equal
        /// the trimmed stored value exactly, including case. A match copies the employee and caches
        /// its display text on the list entry. A miss returns iSeq −1 with the cleaned entry as
        /// cID.
        /// </summary>
        public static async Task<ValidatedEmployee> ValidateEmployee(DataContext dataContext, string EmployeeID,
            EmployeeKeyType ForcedKeyType = EmployeeKeyType.NONE)
        {
            ValidatedEmployee retEmp = new ValidatedEmployee();
            try
            {
                // An entry of "0" is rejected as an empty result when cards are the key. When no
                // type is forced and ClockProfile is null, reading it throws; the exception is
                // caught and the empty result is returned.
                if (EmployeeID == "0")
                {
                    if (ForcedKeyType == FenteRio.Data.Enumerations.EmployeeKeyType.CARD)
                        return retEmp;
                    else if (ForcedKeyType == FenteRio.Data.Enumerations.EmployeeKeyType.NONE)
                    {
                        if (dataContext.ClockProfile.iEmployeeKeyType == (int)FenteRio.Data.Enumerations.EmployeeKeyType.CARD)
                            return retEmp;
                    }
                }

                // The entry is shortened by its final character whenever it contains a newline,
                // which removes a scanner's trailing line feed; for example, "1234\n" becomes
                // "1234".
                if (EmployeeID.IndexOf('\n') > -1)
                    EmployeeID = EmployeeID.Substring(0, EmployeeID.Length - 1);
                if (dataContext.EmployeeList == null)
                {
                    dataContext.EmployeeList =
                        await dataContext.GetEmployeeListFromLocal();
                }
                else
                {
                    if (dataContext.EmployeeList.Count == 0)
                        dataContext.EmployeeList = await dataContext.GetEmployeeListFromLocal();
                }

                // CARD is the fallback when no type is forced and either no ClockProfile exists or
                // its type is none of CARD, ID or SSN.
                EmployeeKeyType EmployeeKeyType = EmployeeKeyType.CARD;

                bool lFound = false;
                if (ForcedKeyType == EmployeeKeyType.CARD)
                    EmployeeKeyType = EmployeeKeyType.CARD;
                else if (ForcedKeyType == EmployeeKeyType.ID)
                    EmployeeKeyType = EmployeeKeyType.ID;
                else if (ForcedKeyType == EmployeeKeyType.SSN)
                    EmployeeKeyType = EmployeeKeyType.SSN;
                else if (dataContext.ClockProfile != null)
                {
                    if (dataContext.ClockProfile.iEmployeeKeyType == (int)EmployeeKeyType.CARD)
                        EmployeeKeyType = EmployeeKeyType.CARD;
                    else if (dataContext.ClockProfile.iEmployeeKeyType == (int)EmployeeKeyType.ID)
                        EmployeeKeyType = EmployeeKeyType.ID;
                    else if (dataContext.ClockProfile.iEmployeeKeyType == (int)EmployeeKeyType.SSN)
                        EmployeeKeyType = EmployeeKeyType.SSN;
                }

                if (EmployeeKeyType == EmployeeKeyType.CARD)
                {
                    // Keeps only the digits, so "00-1234" becomes "001234", which parses to 1234
                    // and matches a card number of 1234. Leading zeros therefore never matter.
                    System.Text.RegularExpressions.Regex nonDigits = new System.Text.RegularExpressions.Regex("[^0-9]");
                    EmployeeID = nonDigits.Replace(EmployeeID, "");
                }

                for (var i = 0; i < dataContext.EmployeeList.Count; i++)
                {
                    if (EmployeeKeyType == EmployeeKeyType.CARD)
                    {
                        int nEmployeeID = 0;
                        // An entry with no digits, or one too large for an int, never parses, so
                        // no card number can match it.
                        if (int.TryParse(EmployeeID, out nEmployeeID))
                        {
                            if (dataContext.EmployeeList[i].nCardNumber == nEmployeeID)
                                lFound = true;
                        }
                    }
                    else if (EmployeeKeyType == EmployeeKeyType.ID)
                    {
                        if (dataContext.EmployeeList[i].cID != null)
                            if (dataContext.EmployeeList[i].cID.Trim() == EmployeeID)
                                lFound = true;
                    }
                    else if (EmployeeKeyType == EmployeeKeyType.SSN)
                    {
                        if (dataContext.EmployeeList[i].cSSN != null)
                            if (dataContext.EmployeeList[i].cSSN.Trim() == EmployeeID)
                                lFound = true;
                    }

                    if (lFound)
                    {
                        retEmp.cID = dataContext.EmployeeList[i].cID;
                        retEmp.cFirstName = dataContext.EmployeeList[i].cFirstName;
                        retEmp.cLastName = dataContext.EmployeeList[i].cLastName;
                        retEmp.cImage =
                            (dataContext.EmployeeList[i].cImage == null) ? "" : dataContext.EmployeeList[i].cImage;
                        retEmp.nCardNumber = dataContext.EmployeeList[i].nCardNumber;
                        retEmp.nPayPolicy = dataContext.EmployeeList[i].nPayPolicy;
                        retEmp.cSSN = (dataContext.EmployeeList[i].cSSN == null) ? "" : dataContext.EmployeeList[i].cSSN;
                        retEmp.iAccessSeq = dataContext.EmployeeList[i].iAccessSeq;
                        retEmp.iSeq = dataContext.EmployeeList[i].iSeq;
                        // The display text is worked out once per employee and kept on the shared
                        // list. It uses the card number or the ID depending on the key type of the
                        // first lookup, and later lookups reuse it whatever their key type.
                        if (dataContext.EmployeeList[i].cEmployeeDisplayText == null)
                        {
                            if (EmployeeKeyType == EmployeeKeyType.CARD)
                            {
                                dataContext.EmployeeList[i].cEmployeeDisplayText = Tools.GetEmployeeDisplayString(
                                    dataContext.EmployeeList[i].nCardNumber.ToString(),
                                    dataContext.EmployeeList[i].cFirstName,
                                    dataContext.EmployeeList[i].cLastName, dataContext.Settings.nEmployeeDisplayEnum,
                                    dataContext.Settings.cLanguage);
                            }
                            else
                            {
                                dataContext.EmployeeList[i].cEmployeeDisplayText = Tools.GetEmployeeDisplayString(
                                    dataContext.EmployeeList[i].cID, dataContext.EmployeeList[i].cFirstName,
                                    dataContext.EmployeeList[i].cLastName, dataContext.Settings.nEmployeeDisplayEnum,
                                    dataContext.Settings.cLanguage);
                            }
                        }

                        retEmp.cEmployeeDisplayText = dataContext.EmployeeList[i].cEmployeeDisplayText;
                        break;
                    }
                }

                // −1 marks an unknown employee. GetEmployeeImages skips the image lookup for this
                // value.
                if (!lFound)
                {
                    retEmp.cID = EmployeeID;
                    retEmp.iSeq = -1;
                    retEmp.cFirstName = "";
                    retEmp.cLastName = "";
                }
            }
            catch (Exception ex)
            {
                PostError(ex);
            }

            return retEmp;
        }

        /// <summary>
        /// Returns the forced type when one is given, otherwise the clock profile's type when it is
        /// not NONE, and ID in every other case. A null ClockProfile throws inside the try and also
        /// leaves ID.
        /// </summary>
        public static EmployeeKeyType GetEmployeeEntryType(DataContext dataContext,
            EmployeeKeyType ForcedKeyType = EmployeeKeyType.NONE)
        {
            EmployeeKeyType retEntryType = EmployeeKeyType.ID;

            try
            {
                if (ForcedKeyType != EmployeeKeyType.NONE)
                {
                    retEntryType = ForcedKeyType;
                }
                else
                {
                    if (dataContext.ClockProfile.iEmployeeKeyType != (int)EmployeeKeyType.NONE)
                    {
                        retEntryType = (EmployeeKeyType)dataContext.ClockProfile.iEmployeeKeyType;
                    }
                }
            }
            catch (Exception ex)
            {
                PostError(ex);
            }

            return retEntryType;
        }

        #endregion

        #region GetGroup

        /// <summary>
        /// Finds the GroupValue for a typed value of one group. Without a clock profile, without an
        /// employee ID, or with group validation off, the first value that matches after ToUpper is
        /// taken. With validation by access level, only values granted to the employee's access
        /// level can match. With validation by employee, only values assigned to that employee can
        /// match, falling back to the access-level rules when the employee has no assignments. No
        /// match gives a new empty GroupValue.
        /// </summary>
        public static async Task<GroupValue> GetGroupValueSeqByGroupValue(DataContext dataContext, int GroupNumber,
            String GroupValue, string cEmployeeID = "")
        {
            FenteRio.Data.Models.GroupModel.GroupValue retGroupValue = new FenteRio.Data.Models.GroupModel.GroupValue();

            bool lFound;
            lFound = false;
            try
            {
                var currentGroupValueList = await GetGroupValueList(dataContext, GroupNumber);
                if (dataContext.ClockProfile != null && !String.IsNullOrEmpty(cEmployeeID))
                {
                    if (dataContext.ClockProfile.lValidateGroup)
                    {
                        // If no employee has this ID, objEmployee is null. The access-level or
                        // employee lookups below then throw, the exception is caught and reported,
                        // and an empty GroupValue is returned.
                        Employee objEmployee =
                            dataContext.EmployeeList.Where(x => x.cID.Trim() == cEmployeeID.Trim()).FirstOrDefault();
                        List<GroupAccess> lstGroupAccess = new List<GroupAccess>();
                        if (dataContext.ClockProfile.lValidateGroupByAccessLevel)
                        {
                            lstGroupAccess = dataContext.GroupAccessList
                                .Where(x => x.iAccessSeq == objEmployee.iAccessSeq &&
                                            x.nGroupNumber == GroupNumber).ToList();
                            // When the access level has rows for this group but none of them
                            // matches the value, the result stays empty with no open fallback. The
                            // open search is used only when the level has no rows for the group at
                            // all.
                            if (lstGroupAccess.Count > 0)
                            {
                                for (int i = 0; i < lstGroupAccess.Count; i++)
                                {
                                    for (int j = 0; j < currentGroupValueList.Count; j++)
                                    {
                                        // The restricted search compares trimmed values
                                        // case-sensitively, while the open search upper-cases the
                                        // values without trimming them. So "a1" can match "A1"
                                        // only in the open search.
                                        if (currentGroupValueList[j].iGroupValueSeq ==
                                            lstGroupAccess[i].iGroupValueSeq &&
                                            currentGroupValueList[j].cGroupValue.Trim() == GroupValue.Trim())
                                        {
                                            retGroupValue = currentGroupValueList[j];
                                            lFound = true;
                                            break;
                                        }
                                    }

                                    if (lFound)
                                        break;
                                }
                            }
                            else
                            {
                                // No access rows exist for this group, so any value in the group
                                // list may be chosen.
                                var temp = new ObservableCollection<FenteRio.Data.Models.GroupModel.GroupValue>(currentGroupValueList.Where(g =>
                                    g.cGroupValue.ToUpper() == GroupValue.ToUpper()));
                                if (temp != null && temp.Count > 0)
                                    retGroupValue = temp[0];
                            }
                        }
                        else if (dataContext.ClockProfile.lValidateGroupByEmployee)
                        {
                            List<GroupEmployee> lstGroupEmployee = new List<GroupEmployee>();
                            lstGroupEmployee = dataContext.GroupEmployeeList.Where(x =>
                                x.cEmployeeID.Trim() == objEmployee.cID.Trim() &&
                                x.nGroupNumber == GroupNumber).ToList();
                            // Employee assignments take priority. Access-level rows are consulted
                            // only when the employee has no assignment for this group.
                            if (lstGroupEmployee.Count > 0)
                            {
                                for (int i = 0; i < lstGroupEmployee.Count; i++)
                                {
                                    for (int j = 0; j < currentGroupValueList.Count; j++)
                                    {
                                        if (currentGroupValueList[j].iGroupValueSeq ==
                                            lstGroupEmployee[i].iGroupValueSeq &&
                                            currentGroupValueList[j].cGroupValue.Trim() == GroupValue.Trim())
                                        {
                                            retGroupValue = currentGroupValueList[j];
                                            lFound = true;
                                            break;
                                        }
                                    }

                                    if (lFound)
                                        break;
                                }
                            }
                            else
                            {
                                lstGroupAccess = dataContext.GroupAccessList
                                    .Where(x => x.iAccessSeq == objEmployee.iAccessSeq &&
                                                x.nGroupNumber == GroupNumber).ToList();
                                if (lstGroupAccess.Count > 0)
                                {
                                    for (int i = 0; i < lstGroupAccess.Count; i++)
                                    {
                                        for (int j = 0; j < currentGroupValueList.Count; j++)
                                        {
                                            if (currentGroupValueList[j].iGroupValueSeq ==
                                                lstGroupAccess[i].iGroupValueSeq &&
                                                currentGroupValueList[j].cGroupValue.Trim() == GroupValue.Trim())
                                            {
                                                retGroupValue = currentGroupValueList[j];
                                                lFound = true;
                                                break;
                                            }
                                        }

                                        if (lFound)
                                            break;
                                    }
                                }
                                else
                                {
                                    var temp = new ObservableCollection<FenteRio.Data.Models.GroupModel.GroupValue>(currentGroupValueList.Where(g =>
                                        g.cGroupValue.ToUpper() == GroupValue.ToUpper()));
                                    if (temp != null && temp.Count > 0)
                                        retGroupValue = temp[0];
                                }
                            }
                        }
                        else
                        {
                            var temp = new ObservableCollection<FenteRio.Data.Models.GroupModel.GroupValue>(currentGroupValueList.Where(g =>
                                g.cGroupValue.ToUpper() == GroupValue.ToUpper()));
                            if (temp != null && temp.Count > 0)
                                retGroupValue = temp[0];
                        }
                    }
                    else
                    {
                        var temp = new ObservableCollection<FenteRio.Data.Models.GroupModel.GroupValue>(
                            currentGroupValueList.Where(g => g.cGroupValue.ToUpper() == GroupValue.ToUpper()));
                        if (temp != null && temp.Count > 0)
                            retGroupValue = temp[0];
                    }
                }
                else
                {
                    var temp = new ObservableCollection<FenteRio.Data.Models.GroupModel.GroupValue>(currentGroupValueList.Where(g =>
                        g.cGroupValue.ToUpper() == GroupValue.ToUpper()));
                    if (temp != null && temp.Count > 0)
                        retGroupValue = temp[0];
                }
            }
            catch (Exception ex)
            {
                PostError(ex);
            }

            return retGroupValue;
        }

        /// <summary>
        /// Returns whatever GetGroupValues gives. If it throws, the error is reported and an empty
        /// collection is returned instead.
        /// </summary>
        public static async Task<ObservableCollection<GroupValue>> GetGroupValueList(DataContext dataContex,
            int groupNumber)
        {
            var groupValueList = new ObservableCollection<GroupValue>();

            try
            {
                groupValueList = (await dataContex.GetGroupValues(groupNumber));
            }
            catch (Exception ex)
            {
                PostError(ex);
            }

            return groupValueList;
        }

        /// <summary>
        /// Reloads the group list on every call and stores it on the context, then returns the
        /// caption of the first group with the number, or "" when there is none.
        /// </summary>
        public static async Task<string> GetGroupCaption(DataContext dataContext, int GroupNumber)
        {
            String GroupCaption = "";

            try
            {
                dataContext.Groups = await dataContext.GetGroup();
                var tempList = dataContext.Groups.Where(x => x.iGroupNumber == GroupNumber).ToList();
                if (tempList != null && tempList.Count > 0)
                {
                    GroupCaption = tempList[0].cGroupCaption;
                }
            }
            catch (Exception ex)
            {
                PostError(ex);
            }

            return GroupCaption;
        }

        /// <summary>
        /// Builds "identifier [name]", where the identifier follows the key type: ID, card number,
        /// or trimmed SSN, and cID for any other type. An empty identifier falls back to cID. For
        /// example, the ID key with "E7", "Ann" and "Lee" gives "E7 [Ann Lee]". Culture affects
        /// only the name part.
        /// </summary>
        public static String GetEmployeeDisplay(ValidatedEmployee vEmployee, EmployeeKeyType forcedKeyType,
            string Culture = "")
        {
            String display;
            display = "";
            try
            {
                if (forcedKeyType == EmployeeKeyType.ID)
                {
                    if (vEmployee.cID != null)
                        display = vEmployee.cID;
                }
                else if (forcedKeyType == EmployeeKeyType.CARD)
                {
                    if (vEmployee.nCardNumber != null)
                        display = vEmployee.nCardNumber.ToString();
                }
                else if (forcedKeyType == EmployeeKeyType.SSN)
                {
                    if (vEmployee.cSSN != null)
                        display = vEmployee.cSSN.Trim();
                }
                else
                {
                    display = vEmployee.cID;
                }

                if (display == "")
                {
                    if (vEmployee.cID != null)
                        display = vEmployee.cID;
                }

                String firstName, lastName;
                firstName = "";
                lastName = "";
                if (vEmployee.cFirstName != null)
                    firstName = vEmployee.cFirstName;
                if (vEmployee.cLastName != null)
                    lastName = vEmployee.cLastName;
                // Null names were replaced by "" above, so GetEmployeeNameDisplayString never
                // receives null here.
                display = display + " [" + GetEmployeeNameDisplayString(firstName, lastName, Culture) + "]";
            }
            catch (Exception ex)
            {
                PostError(ex);
            }

            return display;
        }

        /// <summary>
        /// Returns one comma fewer than the number of groups, which is a comma-separated list of
        /// empty values, one per group. For example, 4 groups give ",,,", while 0 or 1 group gives
        /// "". The group list is reloaded and stored on the context each time.
        /// </summary>
        public static async Task<string> GetEmptyGroupValue(DataContext dataContext)
        {
            var sb = new StringBuilder();
            var emptyGroupValue = "";
            try
            {
                dataContext.Groups = await dataContext.GetGroup();

                for (var i = 1; i < dataContext.Groups.Count; i++)
                {
                    sb.Append(",");
                }

                emptyGroupValue = sb.ToString();
            }
            catch (Exception ex)
            {
                PostError(ex);
            }

            return emptyGroupValue;
        }

        #endregion

        #region PUNCH

        /// <summary>
        /// Builds a MobilePunch for the employee stamped with the device's current time, saves it
        /// through AddPunch, and returns the employee display text followed by " Punch accepted."
        /// when AddPunch returns more than 0, or " Punch rejected." otherwise. The QR scanning
        /// state is cleared after saving. Any exception is reported and "" is returned. SupID and
        /// SupDate do not reach the punch, so the supervisor fields are always blank.
        /// </summary>
        public static async Task<string> ProcessPunch(DataContext dataContext, FunctionKey _functionKeyObj,
            ValidatedEmployee vEmployee, String GroupValues, String cDataType, String QTYGood,
            String QTYScrap, String PunchData, String SupID, String SupDate, String reasonCode = "",
            string Culture = "", string gpsinfo = "")
        {
            string addPunchMessage = "";
            try
            {
                MobilePunch mPunchObj = new MobilePunch();
                int nSeqTemp = 0;
                mPunchObj.cEmployeeID = vEmployee.cID;

                mPunchObj.cEmployeeSeqs = Convert.ToString(vEmployee.iSeq);
                mPunchObj.cGroups = GroupValues;

                mPunchObj.cSupervisorID = "";
                mPunchObj.dPunchDate = DateTime.Now;
                // Day and month are both 1, so the parse gives the same date under both
                // month-first and day-first cultures.
                mPunchObj.dSupervisorPunchDate = Convert.ToDateTime("1/1/1900");
                mPunchObj.cPunchType = cDataType;

                mPunchObj.lIsTransfer = false;
                mPunchObj.lUploaded = false;
                decimal nAmountTemp;
                nAmountTemp = 0.0m;
                if (gpsinfo != "")
                {
                    mPunchObj.cGPS = gpsinfo;
                }

                mPunchObj.nAmount = nAmountTemp;
                // The amount is parsed with the current culture and kept only when it is above
                // zero. Non-numeric, zero and negative input all leave 0; for example, "12.5"
                // gives 12.5 in a culture that uses a dot as the decimal separator.
                if (Decimal.TryParse(PunchData, out nAmountTemp))
                {
                    if (nAmountTemp > Decimal.Zero)
                        mPunchObj.nAmount = nAmountTemp;
                }

                mPunchObj.nEmployeeKeyType = (int)EmployeeKeyType.ID;
                mPunchObj.nPayCode = 0;
                // The punch uses the function key's key type when it is CARD, SSN or ID, and the
                // clock profile's type otherwise. A null ClockProfile in that case throws, which
                // is caught and gives "".
                if (_functionKeyObj.nEmployeeKeyType == (int)EmployeeKeyType.CARD ||
                    _functionKeyObj.nEmployeeKeyType == (int)EmployeeKeyType.SSN ||
                    _functionKeyObj.nEmployeeKeyType == (int)EmployeeKeyType.ID)
                    mPunchObj.nEmployeeKeyType = _functionKeyObj.nEmployeeKeyType;
                else
                    mPunchObj.nEmployeeKeyType = dataContext.ClockProfile.iEmployeeKeyType;
                var tempPayCode = _functionKeyObj.nPayCode;
                // The pay code goes through a string and back to an int. A negative pay code
                // leaves the 0 set above.
                if (Int32.TryParse(Convert.ToString(_functionKeyObj.nPayCode), out nSeqTemp))
                {
                    if (nSeqTemp >= 0)
                        mPunchObj.nPayCode = nSeqTemp;
                }

                mPunchObj.nQuantityBad = 0;
                int nQTY;
                nQTY = 0;

                // Quantities that are not integers or are negative are stored as 0, for scrap and
                // good alike.
                if (Int32.TryParse(QTYScrap, out nQTY))
                {
                    if (nQTY >= 0)
                        mPunchObj.nQuantityBad = nQTY;
                }

                mPunchObj.nQuantityGood = 0;
                if (Int32.TryParse(QTYGood, out nQTY))
                {
                    if (nQTY >= 0)
                        mPunchObj.nQuantityGood = nQTY;
                }

                mPunchObj.cReasonCode = reasonCode;

                if (await dataContext.AddPunch(mPunchObj) > 0)
                {
                    // The message always uses the function key's own key type, even when the
                    // punch's key type came from the clock profile.
                    addPunchMessage =
                        GetEmployeeDisplay(vEmployee, (EmployeeKeyType)_functionKeyObj.nEmployeeKeyType,
                            Culture) + " Punch accepted.";
                }
                else
                {
                    addPunchMessage = GetEmployeeDisplay(vEmployee,
                        (EmployeeKeyType)_functionKeyObj.nEmployeeKeyType, Culture) + " Punch rejected.";
                }

                // Cleared only after a punch has been attempted, so the next punch does not reuse
                // the QR group value. An exception earlier in the method leaves both values
                // unchanged.
                dataContext.IsQRCodeScanning = false;
                dataContext.QRCodeGroupValue = "";
            }
            catch (Exception ex)
            {
                PostError(ex);
            }

            return addPunchMessage;
        }

        #endregion

        #region EmpImage

        /// <summary>
        /// A sequence of −1 or less, such as the unknown-employee marker from ValidateEmployee,
        /// gives null without any lookup. Otherwise the bytes of the first stored image are
        /// returned, and null when there is none.
        /// </summary>
        public static async Task<Byte[]> GetEmployeeImages(DataContext dataContext, int EmpSeq)
        {
            ObservableCollection<EmployeeImage> tempList = new ObservableCollection<EmployeeImage>();
            Byte[] EmpImgBtye;
            EmpImgBtye = null;
            try
            {
                if (EmpSeq > -1)
                {
                    tempList = await dataContext.GetEmployeeImageFromLocal(EmpSeq);
                    if (tempList.Count > 0)
                        EmpImgBtye = tempList[0].ImageData;
                    else
                        EmpImgBtye = null;
                }
                else
                    EmpImgBtye = null;
            }
            catch (Exception ex)
            {
                PostError(ex);
            }

            return EmpImgBtye;
        }

        /// <summary>
        /// Passes −1 as the employee sequence to the local image lookup. If the lookup throws, the
        /// error is reported and an empty collection is returned.
        /// </summary>
        public static async Task<ObservableCollection<EmployeeImage>> GetAllEmployeeImages(DataContext dataContext)
        {
            ObservableCollection<EmployeeImage> tempList = new ObservableCollection<EmployeeImage>();
            try
            {
                tempList = await dataContext.GetEmployeeImageFromLocal(-1);
            }
            catch (Exception ex)
            {
                PostError(ex);
            }

            return tempList;
        }

        #endregion

        #region QR_Code

        /// <summary>
        /// Only codes that start with "Q" are read. The rest of the code is decrypted by the given
        /// ICryptography and split by commas into a start date, an end date, a code and an optional
        /// group input, with dates parsed in the invariant culture. The result is Valid, with sCode
        /// replaced by the inner code, when the current time lies strictly between the two dates;
        /// otherwise it is Expired_QRCode. An empty inner code, an unreadable code, or any code not
        /// starting with "Q" gives Invalid_QRCode.
        /// </summary>
        public static QRCode_Validation ProcessQRCode(ref string sCode, ref QRCode QRCode, ICryptography Cryptography)
        {
            QRCode_Validation res = QRCode_Validation.Invalid_QRCode;
            try
            {
                // A null sCode throws here. The outer catch reports it and the result stays
                // Invalid_QRCode.
                if (sCode.Length > 0)
                {
                    sCode = sCode.Trim();
                }

                if (sCode.Length > 0 && sCode.Substring(0, 1) == "Q")
                {
                    //Scanned Code and Group Information
                    try
                    {
                        // sCode is replaced by the decrypted text before any checks, so even an
                        // expired or empty code leaves the caller with the decrypted text instead
                        // of the scanned one.
                        sCode = Cryptography.DESDecrypt(sCode.Substring(1, sCode.Length - 1));
                        var barcodeStrings = sCode.Split(',');

                        QRCode.StartDate = Convert.ToDateTime(barcodeStrings[0], System.Globalization.CultureInfo.InvariantCulture);
                        QRCode.EndDate = Convert.ToDateTime(barcodeStrings[1], System.Globalization.CultureInfo.InvariantCulture);
                        QRCode.Code = barcodeStrings[2];
                        if (QRCode.Code != "")
                        {
                            // With only three fields, GroupInput keeps whatever value the QRCode
                            // object already held.
                            if (barcodeStrings.Length > 3)
                            {
                                if (barcodeStrings[3] != "")
                                {
                                    // A non-empty fourth field becomes GroupInput, and an empty
                                    // one resets it to "".
                                    QRCode.GroupInput = barcodeStrings[3];
                                }
                                else
                                {
                                    barcodeStrings[3] = "";
                                    QRCode.GroupInput = "";
                                }
                            }

                            // The code type is set before the date check, so expired codes also
                            // carry it.
                            QRCode.CodeType = "QR_CODE";
                            if (QRCode.StartDate < DateTime.Now && DateTime.Now < QRCode.EndDate)
                            {
                                sCode = QRCode.Code;
                                res = QRCode_Validation.Valid;
                            }
                            else
                            {
                                res = QRCode_Validation.Expired_QRCode;
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        PostError(ex);
                    }
                }
            }
            catch (Exception ex)
            {
                PostError(ex);
            }

            return res;
        }

        #endregion

        #region Language

        /// <summary>
        /// Returns true when any function key's FunckeyLanguage equals the language exactly, with
        /// an ordinal and case-sensitive comparison. A null list is caught and gives false.
        /// </summary>
        public static bool IsLanguageAvailabe(String language, ObservableCollection<FenteRio.Data.Models.Base.FunctionKeyModel.FunctionKey> FunctionKeyList)
        {
            bool retVal = false;
            try
            {
                for (int i = 0; i < FunctionKeyList.Count; i++)
                {
                    if (FunctionKeyList[i].FunckeyLanguage == language)
                    {
                        retVal = true;
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                PostError(ex);
            }

            return retVal;
        }

        #endregion

        #region GetPayPeriod

        /// <summary>
        /// Copies the pay periods into a new list on SUCCESS, and returns an empty list for any
        /// other code. A null DataList on success makes ToList throw, which is caught and leaves
        /// the empty list.
        /// </summary>
        public static async Task<List<PayPeriod>> GetEmployeePayPeriodByEmpSeq(DataContext Context, int iEmpSeq)
        {
            var items = new List<PayPeriod>();
            try
            {
                var itemsReturned = await Context.GetPayPeriods<PayPeriod>(iEmpSeq);
                if (itemsReturned._errorCode == ErrorCodes.SUCCESS)
                {
                    items = itemsReturned.DataList.ToList();
                }
                else
                {
                    items = new List<PayPeriod>();
                }

            }
            catch (Exception ex)
            {
                PostError(ex);
            }

            return items;
        }

        #endregion

        #region Expense_Category_Type

        /// <summary>
        /// On SUCCESS, returns the response's own DataList collection rather than a copy. Any other
        /// code or an exception leaves a new empty collection.
        /// </summary>
        public static async Task<ObservableCollection<ExpenseCategory>> GetExpenseCategory(DataContext Context)
        {
            ObservableCollection<ExpenseCategory> ExpenseCategoryList = new ObservableCollection<ExpenseCategory>();

            try
            {
                var ExpenseCategoryRepnse = await Context.GetExpenseCategories<ExpenseCategory>();
                if (ExpenseCategoryRepnse._errorCode == ErrorCodes.SUCCESS)
                {
                    ExpenseCategoryList = ExpenseCategoryRepnse.DataList;
                }
            }
            catch (Exception ex)
            {
                PostError(ex);
            }

            return ExpenseCategoryList;
        }

        /// <summary>
        /// Works the same way as GetExpenseCategory: the response's list on SUCCESS, and an empty
        /// collection on any other code or on error.
        /// </summary>
        public static async Task<ObservableCollection<ExpenseType>> GetExpenseType(DataContext Context)
        {
            ObservableCollection<ExpenseType> ExpenseTypeList = new ObservableCollection<ExpenseType>();

            try
            {
                var ExpenseTypetemp = await Context.GetExpenseTypes<ExpenseType>();
                if (ExpenseTypetemp._errorCode == ErrorCodes.SUCCESS)
                {
                    ExpenseTypeList = ExpenseTypetemp.DataList;
                }
            }
            catch (Exception ex)
            {
                PostError(ex);
            }

            return ExpenseTypeList;
        }

        /// <summary>
        /// Checks only the function key list that belongs to the current profile type: user,
        /// employee or clock. Any other profile type gives false. There is no try here, so a null
        /// key list throws to the caller.
        /// </summary>
        public static bool IsThereExpenseFunctionKey(DataContext Context)
        {
            bool Status = false;

            if (Context.CurrentProfileType == ProfileType.User)
            {
                for (int i = 0; i < Context.FunctionKeyList.User.Count; i++)
                {
                    if (Context.FunctionKeyList.User[i].nCode == (int)FunctionKeys.Expense)
                    {
                        Status = true;
                        break;
                    }
                }
            }
            else if (Context.CurrentProfileType == ProfileType.Employee)
            {
                for (int i = 0; i < Context.FunctionKeyList.Employee.Count; i++)
                {
                    if (Context.FunctionKeyList.Employee[i].nCode == (int)FunctionKeys.Expense)
                    {
                        Status = true;
                        break;
                    }
                }
            }
            else if (Context.CurrentProfileType == ProfileType.Clock)
            {
                for (int i = 0; i < Context.ClockFunctionKeyList.Count; i++)
                {
                    if (Context.ClockFunctionKeyList[i].nCode == (int)FunctionKeys.Expense)
                    {
                        Status = true;
                        break;
                    }
                }
            }

            return Status;
        }

        #endregion

        /// <summary>
        /// Uses SingleOrDefault, so two groups with the same number throw, and that exception is
        /// caught and gives "". The async GetGroupCaption takes the first match instead.
        /// </summary>
        public static string GetGroupCaption(ObservableCollection<Group> GroupList, int nGroupNumber)
        {
            string retVal = "";
            try
            {
                Group foundGroup = GroupList.SingleOrDefault(s => s.iGroupNumber == nGroupNumber);
                if (foundGroup != null)
                {
                    retVal = foundGroup.cGroupCaption;
                }
            }
            catch (Exception ex)
            {
                PostError(ex);
            }

            return retVal;
        }

        /// <summary>
        /// Uses SingleOrDefault, so when more than one value has the number, the exception is
        /// caught and the result is false, even though the group exists.
        /// </summary>
        public static bool GroupExisted(List<GroupValue> GroupList, int nGroupNumber)
        {
            bool retVal = false;
            try
            {
                GroupValue foundGroup = GroupList.SingleOrDefault(s => s.iGroupNumber == nGroupNumber);
                if (foundGroup != null)
                {
                    retVal = true;
                }
            }
            catch (Exception ex)
            {
                PostError(ex);
            }

            return retVal;
        }

        #region Log

        /// <summary>
        /// While this is set, a second SendLog returns at once and SaveTextToLogFile does not write
        /// the buffer to disk.
        /// </summary>
        public static bool IsSendLogBusy = false;

        /// <summary>
        /// Reset to 0 when an upload starts and set to the upload result's Data when it ends.
        /// </summary>
        public static int UploadFileSize = 0;

        /// <summary>
        /// Reads both log files, keeping only the text after the last upload marker and at most 1
        /// MiB of characters from each, and uploads them. If the first upload gives null or 0, it
        /// waits 5 seconds and tries once more. On success it appends the marker to both files, so
        /// the next upload sends only newer lines. The busy flag is cleared outside the try, so it
        /// is released even after an error.
        /// </summary>
        public static async Task SendLog(string clientId, string cDeviceID, string cDeviceVersion)
        {
            try
            {
                if (IsSendLogBusy)
                    return;

                // 1048576 is 1024 × 1024. GetLogData counts it in characters, not bytes.
                int MaxLength = 1048576;
                IsSendLogBusy = true;
                string LogFolder = "/storage/emulated/0/" + logFolderName + "/";
                System.IO.Directory.CreateDirectory(LogFolder);

                string filePathStr1 = System.IO.Path.Combine(LogFolder, "LogFile1.txt");
                string filePathStr2 = System.IO.Path.Combine(LogFolder, "LogFile2.txt");

                var logFileList = new List<LogFile>();
                logFileList.Add(GetLogData(filePathStr1, "LogFile1.txt", MaxLength));
                logFileList.Add(GetLogData(filePathStr2, "LogFile2.txt", MaxLength));

                UploadFileSize = 0;
                SaveText("Send Log File");
                var result = await DataContext.self.UploadLogFile(clientId, cDeviceID, cDeviceVersion, logFileList);
                // A retry that also returns null makes the later read of _errorCode throw. That is
                // caught and reported, and the busy flag is still cleared.
                if (result == null || result.Data == 0)
                {
                    SaveText("Send log file fail 1st");
                    await Task.Delay(5000);
                    result = await DataContext.self.UploadLogFile(clientId, cDeviceID, cDeviceVersion, logFileList);
                }

                // Data must be above 1 for the upload to count as success, so a Data of exactly 1
                // leads to the abort path.
                if (result._errorCode == ErrorCodes.SUCCESS && result.Data > 1)
                {
                    SaveText("Log sent successfully");
                    await InsertTextToCrashLog(filePathStr1, "--Send log after crash finished--");
                    await InsertTextToCrashLog(filePathStr2, "--Send log after crash finished--");
                }
                else
                {
                    SaveText("Send log file fail -- Abort");
                }

                UploadFileSize = result.Data;
            }
            catch (Exception ex)
            {
                PostError(ex);
            }

            IsSendLogBusy = false;
        }

        /// <summary>
        /// If the file has the upload marker on a line of its own, only the lines after its last
        /// occurrence are taken, each ended by "\n". Otherwise the whole file text is taken. Text
        /// longer than the limit keeps its last maxDataLength characters; for example, 1,500,000
        /// characters become the substring from 451,424 with length 1,048,576. A missing or empty
        /// file gives Data "".
        /// </summary>
        static LogFile GetLogData(string filePath, string fileName, int maxDataLength)
        {
            var log = new LogFile { FileName = fileName, Data = "" };
            if (FileExists(filePath))
            {
                string[] lines = System.IO.File.ReadAllLines(filePath);
                string dataText = "";
                if (lines != null && lines.Length > 0)
                {
                    // Array.LastIndexOf needs the whole line to equal the marker, which
                    // InsertTextToCrashLog ensures by writing it between line feeds.
                    var index = Array.LastIndexOf(lines, "--Send log after crash finished--");
                    if (index > -1)
                    {
                        var sb = new StringBuilder();
                        for (var i = index + 1; i < lines.Length; i++)
                        {
                            sb.Append(lines[i]).Append("\n");
                        }

                        dataText = sb.ToString();
                    }
                    else
                    {
                        dataText = System.IO.File.ReadAllText(filePath);
                    }

                    if (dataText.Length > maxDataLength)
                        dataText = dataText.Substring(dataText.Length - maxDataLength,
                            dataText.Length - (dataText.Length - maxDataLength));
                    log.Data = dataText;
                }
            }

            return log;
        }

        /// <summary>
        /// Appends the text between two line feeds so that it stands on its own line, which is what
        /// GetLogData looks for. A missing file is left alone, because this method never creates
        /// one.
        /// </summary>
        public static async Task InsertTextToCrashLog(string filePathStr, string insertText)
        {
            if (!FileExists(filePathStr))
                return;

            using (System.IO.StreamWriter sw = System.IO.File.AppendText(filePathStr))
            {
                await sw.WriteAsync("\n" + insertText + "\n");
            }
        }

        /// <summary>
        /// Set by SaveText while a line is being stored. SaveTextToLogFile skips writing while it
        /// is set, so it does not write the buffer in the middle of an update.
        /// </summary>
        public static bool IsWriteLogToMemory = false;

        /// <summary>
        /// A ring of 500 log lines. LogDataCounter is both the next slot to fill and the number of
        /// slots that SaveTextToLogFile writes.
        /// </summary>
        public static string[] LogData = new string[500];
        public static int LogDataCounter = 0;

        /// <summary>
        /// Writes the buffered lines to one of two files of about 1 MiB each. Lines go to LogFile1
        /// while it is at most 1 MiB. After a write that makes it larger, LogFile2 is emptied, and
        /// later writes go to LogFile2 until it also grows past the limit and LogFile1 is emptied.
        /// The buffer is reset after a write, after an error, and when the filename is not
        /// "LogFile", in which case the lines are dropped. An early return keeps them.
        /// </summary>
        public static async Task SaveTextToLogFile(string filename)
        {
            try
            {
                if (IsSendLogBusy || IsWriteLogToMemory)
                    return;

                int MaxLength = 1048576;
                if (filename == "LogFile")
                {
                    // ClockFileStoragePath is the parent folder here. A null value gives "/" +
                    // logFolderName.
                    string LogFolder = ClockFileStoragePath + "/" + logFolderName;
                    string FilePathStr1 = System.IO.Path.Combine(LogFolder, "LogFile1.txt");
                    string FilePathStr2 = System.IO.Path.Combine(LogFolder, "LogFile2.txt");

                    if (FileExists(FilePathStr1))
                    {
                        System.IO.StreamWriter sw1 = System.IO.File.AppendText(FilePathStr1);
                        // AppendText opens the file positioned at its end, so Length is the file's
                        // size before this write.
                        if (sw1.BaseStream.Length <= MaxLength)
                        {
                            for (var i = 0; i < LogDataCounter; i++)
                            {
                                await sw1.WriteAsync(LogData[i]);
                            }

                            sw1.Flush();
                            if (sw1.BaseStream.Length > MaxLength)
                            {
                                // File.Create replaces the other file with an empty one, so the
                                // write after the switch starts it fresh.
                                System.IO.File.Create(FilePathStr2).Dispose();
                            }

                            sw1.Dispose();
                        }
                        else
                        {
                            sw1.Dispose();
                            System.IO.StreamWriter sw2 = System.IO.File.AppendText(FilePathStr2);
                            for (var i = 0; i < LogDataCounter; i++)
                            {
                                await sw2.WriteAsync(LogData[i]);
                            }

                            sw2.Flush();
                            if (sw2.BaseStream.Length > MaxLength)
                            {
                                System.IO.File.Create(FilePathStr1).Dispose();
                            }

                            sw2.Dispose();
                        }
                    }
                    else
                    {
                        System.IO.Directory.CreateDirectory(LogFolder);
                        // On the first run, both files are created, with LogFile2 empty, so the
                        // rotation above always finds LogFile2 when it needs it.
                        System.IO.File.Create(FilePathStr2).Dispose();
                        System.IO.StreamWriter sw1 = System.IO.File.AppendText(FilePathStr1);
                        for (var i = 0; i < LogDataCounter; i++)
                        {
                            await sw1.WriteAsync(LogData[i]);
                        }

                        sw1.Flush();
                        sw1.Dispose();
                    }
                }
            }
            catch (Exception ex)
            {
                PostError(ex);
            }

            LogDataCounter = 0;
        }

        /// <summary>
        /// Stores a line only when the app type is 1. Each line starts with a line feed and a
        /// 24-hour timestamp in the format MM/dd/yyyy HH:mm:ss. When the counter reaches 500 it
        /// wraps to 0 and new lines overwrite the oldest, so the next flush writes only the slots
        /// filled since the wrap.
        /// </summary>
        public static void SaveText(string text)
        {
            try
            {
                // If DataContext.self is null, this throws, and the error is passed to PostError,
                // whose own failure is swallowed there.
                if (DataContext.self.Registration?.nAppType != 1)
                    return;

                IsWriteLogToMemory = true;
                LogData[LogDataCounter] = "\n" + DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss") + "   " + text;
                LogDataCounter = LogDataCounter + 1;
                if (LogDataCounter >= 500)
                    LogDataCounter = 0;
                IsWriteLogToMemory = false;
            }
            catch (Exception ex)
            {
                PostError(ex);
            }
        }

        /// <summary>
        /// Path.Combine returns the second path unchanged when it is rooted. Callers that pass a
        /// full path therefore check exactly that path, while a bare name is looked up in the log
        /// folder under "/storage/emulated/0/".
        /// </summary>
        public static bool FileExists(string filename)
        {
            string FilePathStr = System.IO.Path.Combine("/storage/emulated/0/" + logFolderName + "/", filename);
            return System.IO.File.Exists(FilePathStr);
        }

        #endregion

        /// <summary>
        /// Needs exactly six dot-separated parts and reads the first two as a year and a month.
        /// "5.7.0.1.2.3" is equal or newer for (5, 7) and for (4, 12), but not for (5, 8). A null,
        /// empty or differently shaped string gives false.
        /// </summary>
        public static bool IsVersionEqualOrNewer(string versionNumber, int year, int month)
        {

            if (!string.IsNullOrEmpty(versionNumber))
            {
                var tempStrings = versionNumber.Split('.');
                int iYear;
                int iMonth;
                if (tempStrings.Length == 6 && Int32.TryParse(tempStrings[0], out iYear) &&
                    Int32.TryParse(tempStrings[1], out iMonth))
                {
                    // Any later year counts as newer whatever its month; within the same year,
                    // only the month is compared.
                    if ((iYear == year && iMonth >= month) || (iYear >= (year + 1)))
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// It has six dot-separated parts, the form that IsVersionEqualOrNewer reads.
        /// </summary>
        public static readonly string ClockAppVersion = "23.08.0.23.06.26";
        public static string ClockOSVersion = string.Empty;
    }
}
