using System;

[assembly: Xamarin.Forms.Dependency(typeof(FenteRio.Droid.Interface.FolderPath))]

namespace FenteRio.Droid.Interface
{
    /// <summary>
    /// The app's own files folder, where the data access looks for its files (ltz.db).
    /// </summary>
    public class FolderPath : FenteRio.DataAccess.IPath
    {
        public string GetFolder()
        {
            return System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
        }
    }
}
