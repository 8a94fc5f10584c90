using SQLite;
using System;
using System.Reflection;
using System.Threading.Tasks;

namespace FenteRio.DataAccess
{
    /// <summary>
    /// Supplies the SQLite connection of the device. Implemented by the Android heads
    /// (SQLite_Android) and fetched through DependencyService by the app.
    /// </summary>
    public interface ISQLite
    {
        SQLiteAsyncConnection GetConnection();
    }

    /// <summary>
    /// Push notification token and badge of the device. Implemented by the heads' MainActivity.
    /// </summary>
    public interface INotification
    {
        string GetDeviceNotificationToken();
        void ClearNotificationBadge();
    }

    /// <summary>
    /// Network state of the device. Implemented by the heads (NetworkConnection_Android).
    /// </summary>
    public interface INetworkConnection
    {
        bool IsConnected { get; set; }
        void CheckNetworkConnection();
        bool IsNetworkChanged();
        bool ResetIPAddress(string pingUri);
    }

    /// <summary>
    /// DES encryption of QR codes. Implemented by the heads (Cryptography).
    /// </summary>
    public interface ICryptography
    {
        string DESDecrypt(string value);
        string DESEncrypt(string value);
    }

    /// <summary>
    /// Folder of the device where files are kept.
    /// </summary>
    public interface IPath
    {
        string GetFolder();
    }

    /// <summary>
    /// The log the data access and the app write to. Implemented by NTLog.
    /// </summary>
    public interface INLog
    {
        void Initialize(Assembly assembly, string assemblyName, string folderName);
        void SetLogLevel(int logLevel);
        void Trace(string message);
        void Debug(string message);
        void Info(string message);
        void Warn(string message);
        void Error(string message);
        void Error(Exception ex, string message);
        void Fatal(string message);
        Task SendLogToEmail(string ClientId);
        void DeletePreviousLogFile();
    }
}
