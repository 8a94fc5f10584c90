using System;
using System.IO;
using FenteRio.DataAccess;
using SQLite;
using Environment = System.Environment;

[assembly: Xamarin.Forms.Dependency(typeof(FenteRio.Droid.Interface.SQLite_Android))]

namespace FenteRio.Droid.Interface
{
    public class SQLite_Android : ISQLite
    {
        public SQLite_Android() { }

        public SQLiteAsyncConnection GetConnection()
        {
            // A new async connection is created on every call, always to the same file in the
            // app's personal folder.
            var filename = "FenteRioDB.sqlite";
            var path = Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal), filename);
            // Opened without FullMutex, so sqlite-net runs one call at a time on the shared
            // connection: the sign-in's saves run beside the employee refresh, whose DROP TABLE
            // fails ("database table is locked") while another call's statement is open.
            var conn = new SQLiteAsyncConnection(path, SQLiteOpenFlags.ReadWrite | SQLiteOpenFlags.Create);

            // Return the database connection
            return conn;
        }
    }
}
