using System.Globalization;
using FenteRio.Data.Enumerations;
using CommonUI.Interface;
using FenteRio.DataAccess;
using SQLite;

namespace FenteRio.Tests
{
    // The head's platform services as the app start and job tests register them (all run in the
    // "Android host" collection, one at a time).

    /// <summary>The phone's database: the file a test gives, opened as the heads open theirs.</summary>
    class PhoneDatabase : ISQLite
    {
        public static string File;
        public SQLiteAsyncConnection GetConnection() => new SQLiteAsyncConnection(File, SQLiteOpenFlags.ReadWrite | SQLiteOpenFlags.Create);
    }

    class Brand : IAppType
    {
        public AppType GetAppType() => AppType.FenteRio;
    }

    class Localize : ILocalize
    {
        public CultureInfo GetCurrentCultureInfo() => new CultureInfo("en-US");
        public void SetCurrentCultureInfo() { }
    }

    /// <summary>The phone is on line.</summary>
    class Network : INetworkConnection
    {
        public bool IsConnected { get; set; } = true;
        public void CheckNetworkConnection() { }
        public bool IsNetworkChanged() => false;
        public bool ResetIPAddress(string pingUri) => true;
    }
}
