using System.Text;
using SQLite;
using FenteRio.Data.Enumerations;

namespace FenteRio.DataAccess
{
    internal partial class LocalAccess
    {
        /// <summary>
        /// The context this local accessor fills. Null for an accessor made with the parameterless
        /// constructor, which only reaches the database through its own connection.
        /// </summary>
        private DataContext _context;

        /// <summary>
        /// Salt of the older AES columns that are migrated on upgrade.
        /// </summary>
        private static byte[] _salt = Encoding.UTF8.GetBytes("LEGACY_SALT_PLACEHOLDER");

        /// <summary>
        /// Set when a profile is encrypted or decrypted with the notification token as key.
        /// </summary>
        private AesGcmEncryption _aesGcmEncryption;

        /// <summary>
        /// The registration last read from the local database, kept for error reports.
        /// </summary>
        public static FenteRio.Data.Models.Base.RegistrationModel.Registration Registration;

        /// <summary>
        /// Set when a database upgrade in AlterTables failed; cleared by the context.
        /// </summary>
        public bool IsNotSuccessRefreshDB = false;

        /// <summary>
        /// The connection of the accessor the last connected context made; the parameterless
        /// constructor works on it.
        /// </summary>
        private static SQLiteAsyncConnection _lastConnection;

        /// <summary>
        /// An accessor on the most recently connected context and its connection.
        /// </summary>
        public LocalAccess()
        {
            _context = DataContext.self;
            _db = _lastConnection;
        }

        public LocalAccess(DataContext pContext, SQLiteAsyncConnection pConnection, string pVersion, DeviceType pDeviceType)
        {
            _context = pContext;
            _db = pConnection;
            _lastConnection = pConnection;
            // The settings table of a new install: InitSettingsContext reads it (and saves the
            // first-run defaults when it is empty) before anything else writes it; so are the
            // tables below.
            SQLiteConnectionWithLock oConnection = pConnection.GetConnection();
            using (oConnection.Lock())
            {
                oConnection.CreateTable<FenteRio.Data.Models.SettingModel.Setting>();
                // The tables the punch, team and transfer pages read before anything has been
                // kept in them (enrolled badges, offline punches, teams, transfer templates, and
                // the pay policies and lockouts the offline lockout check reads).
                oConnection.CreateTable<FenteRio.Data.Models.EmployeeModel.AdditionalEmployee>();
                oConnection.CreateTable<FenteRio.Data.Models.PunchModel.MobilePunch>();
                oConnection.CreateTable<FenteRio.Data.Models.TeamModel.Team>();
                oConnection.CreateTable<FenteRio.Data.Models.TeamModel.TeamEmployeeRelation>();
                oConnection.CreateTable<FenteRio.Data.Models.TeamModel.TransferTemplate>();
                oConnection.CreateTable<FenteRio.Data.Models.TeamModel.TemplateGroupRelation>();
                oConnection.CreateTable<FenteRio.Data.Models.PayPolicyModel.PayPolicy>();
                oConnection.CreateTable<FenteRio.Data.Models.LockoutModel.GlobalLockout>();
                oConnection.CreateTable<FenteRio.Data.Models.LockoutModel.EmployeeLockout>();
            }
        }
    }
}
