using System;
using System.IO;
using Xamarin.Forms;
using SQLite;
using FenteRio.DataAccess;
using NorbeRo.Droid.Interface;

[assembly: Xamarin.Forms.Dependency(typeof(NorbeRo.Droid.Interface.SQLite_Android))]

namespace NorbeRo.Droid.Interface
{
    public class SQLite_Android : ISQLite
    {
        public SQLite_Android()
        {
        }

        /// <summary>
        /// Each call opens a new async connection to the same file under the app's personal
        /// documents folder.
        /// </summary>
        public SQLiteAsyncConnection GetConnection()
        {
            var sqliteFilename = "NorbeRoDB.sqlite";
            string documentsPath = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
            var path = Path.Combine(documentsPath, sqliteFilename);
            // Create the connection (without FullMutex, so sqlite-net runs one call at a time on
            // it: see the FenteRio head)
            var conn = new SQLiteAsyncConnection(path, SQLiteOpenFlags.ReadWrite | SQLiteOpenFlags.Create);

            // Return the database connection
            return conn;
        }
    }
}
