/*
 * Maps a file name to a path inside a fixed folder under Android external storage and checks
 * whether that file exists there. Both methods report failures through Tool.PostError instead of
 * throwing.
 */
using CommonUI.Interface;
using System;
using System.IO;

[assembly: Xamarin.Forms.Dependency(typeof(FenteRio.Droid.Interface.FileAccess))]

namespace FenteRio.Droid.Interface
{
    public class FileAccess : IFileAccess
    {
        public bool FileExist(string FileName)
        {
            // Any exception while building the path or checking it leaves the result false.
            bool bResult = false;
            try
            {
                string FileSavePath = Path.Combine(Android.OS.Environment.ExternalStorageDirectory.AbsolutePath + "/TesseractOCR/", FileName);
                if (File.Exists(FileSavePath))
                {
                    bResult = true;
                }
            }
            catch (Exception ex)
            {
                Tool.PostError(ex);

            }
            return bResult;
        }

        public string GetFilePath(string FileName)
        {
            // Starts as the bare name, so a failure returns the input unchanged rather than null.
            string sResult = FileName;
            try
            {
                sResult = Path.Combine(Android.OS.Environment.ExternalStorageDirectory.AbsolutePath + "/TesseractOCR/", FileName);
            }
            catch (Exception ex)
            {
                Tool.PostError(ex);

            }
            return sResult;
        }
    }
}
