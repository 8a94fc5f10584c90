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
        }
    }
}
