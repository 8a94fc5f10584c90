/*
 * Resolves file names against a fixed folder under the device's external storage root. FileExist
 * reports whether the file is there, and GetFilePath returns the combined path. The two methods
 * build the path separately and share no state, and each reports any exception through
 * Tools.PostError and then returns its default.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using NorbeRo.Droid.Interface;
using CommonUI.Interface;
using CommonUI.Models;
using CommonUI.ViewModels;
using Java.IO;
using FenteRio.DataAccess;
using System;
using System.IO;
using Xamarin.Forms;
using static FenteRio.App;
using XForms = Xamarin.Forms.Forms;
using Stream = System.IO.Stream;
using App = FenteRio.App;
using static Android.Graphics.ImageDecoder;
using FenteRio.Data.Enumerations;

[assembly: Xamarin.Forms.Dependency(typeof(NorbeRo.Droid.Interface.FileAccess))]

namespace NorbeRo.Droid.Interface
{
    /// <summary>
    /// Registered above as the Xamarin.Forms dependency for IFileAccess, so shared code reaches it
    /// through DependencyService.
    /// </summary>
    public class FileAccess : IFileAccess
    {
        public bool FileExist(string FileName)
        {
            // Stays false unless File.Exists runs and finds the file.
            bool IsExist = false;
            try
            {

                // OCR data files live in TesseractOCR under the external storage root. Any
                // exception is reported and treated as not found.
                IsExist = System.IO.File.Exists(System.IO.Path.Combine(Android.OS.Environment.ExternalStorageDirectory.AbsolutePath + "/TesseractOCR/", FileName));

            
            }
            catch (Exception exception)
            {
               Tools.PostError(exception, "");
            }

            return IsExist;
        }

        /// <summary>
        /// Does not check that the file exists. Callers that need to know should call FileExist
        /// first.
        /// </summary>
        public string GetFilePath(string FileName)
        {
            string filePath = FileName;
            try
            {
                // If building the path fails, the bare file name is returned unchanged.
                filePath = System.IO.Path.Combine(Android.OS.Environment.ExternalStorageDirectory.AbsolutePath + "/TesseractOCR/", FileName);
            }
            catch (Exception exception)
            {
                Tools.PostError(exception, "");
            }

            return filePath;

        }

    }
}
