/*
 * Wraps NLog behind INLog. Initialize loads an XML config embedded in the given assembly, sets the
 * log folder as a config variable, and opens the "debug" rule down to Trace. Each write method
 * logs only while the app settings have logging enabled; that check switches logging off and saves
 * the settings once the enable time is more than seven days old. SendLogToEmail attaches the files
 * under the log folder's subfolders to an email draft, and DeletePreviousLogFile removes those
 * subfolders. Context must be set before any write, and Initialize must run before mailing or
 * deleting.
 */
using NLog;

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Xml;
using NLog.Config;
using FenteRio.Data.Enumerations;
using FenteRio.Data.Models.SettingModel;
using Xamarin.Essentials;

namespace FenteRio.DataAccess
{
    public class NTLog : INLog
    {
        /// <summary>
        /// Null until Initialize runs; the write methods use ?. so they do nothing before that.
        /// </summary>
        private Logger Log { get; set; }
        private string FolderName { get; set; }
        public DataContext Context { get; set; }
        public void Initialize(Assembly assembly, string assemblyName, string folderName)
        {
            FolderName = folderName;

            var ConfigName = assemblyName + ".NLog.config";
            // The resource name is the assembly name plus ".NLog.config", so "App" looks up
            // "App.NLog.config"; a missing resource gives a null stream, and XmlReader.Create
            // throws on it.
            LogManager.Configuration = new XmlLoggingConfiguration(XmlReader.Create(assembly.GetManifestResourceStream(ConfigName)), null);
            LogManager.Configuration.Variables["folderName"] = folderName;
            Log = LogManager.GetCurrentClassLogger();
            //start logging if enabled
            SetLogLevel(LogLevel.Trace.Ordinal);
        }

        public void SetLogLevel(int logLevel)
        {
            // Only the rule named "debug" is changed; if none exists nothing changes. Levels run
            // from the given ordinal up to Fatal, so Info's ordinal enables Info through Fatal.
            var log = LogManager.Configuration.LoggingRules.FirstOrDefault(n => n.RuleName == "debug");
            log?.SetLoggingLevels(LogLevel.FromOrdinal(logLevel), LogLevel.Fatal);
            // Reloading and reconfiguring the existing loggers makes the new levels apply to the
            // Log instance already created.
            LogManager.Configuration = LogManager.Configuration.Reload();
            LogManager.ReconfigExistingLoggers();
        }

        public void Trace(string message)
        {
            if (IsLoggingEnabled())
            {
                Log?.Trace(message);
            }
        }

        public void Debug(string message)
        {
            if (IsLoggingEnabled())
            {
                Log?.Debug(message);
            }
        }

        public void Info(string message)
        {
            if (IsLoggingEnabled())
            {
                Log?.Info(message);
            }
        }

        public void Warn(string message)
        {
            if (IsLoggingEnabled())
            {
                Log?.Warn(message);
            }
        }

        public async void Error(string message)
        {
            if (IsLoggingEnabled())
            {
                Log?.Error(message);
            }
        }

        public void Error(Exception ex, string message)
        {
            if (IsLoggingEnabled())
            {
                Log?.Error(ex, message);
            }
        }

        public void Fatal(string message)
        {
            if (IsLoggingEnabled())
            {
                Log?.Fatal(message);
            }
        }

        public async Task SendLogToEmail(string ClientId)
        {
            const string errorEmailTo = "support@vendor.example";


            try
            {

                var message = new EmailMessage
                {
                    Subject = "Mobile Log file: " + ClientId,
                    Body = "",
                    To = new List<string> { errorEmailTo }
                };

                // Only files one level down are attached; files sitting directly in FolderName are
                // not.
                var Dir = Directory.GetDirectories(FolderName);

                foreach (var dir in Dir)
                {
                    var files = Directory.GetFiles(dir);

                    foreach (var file in files)
                    {
                        message.Attachments.Add(new EmailAttachment(file));
                    }
                }

                // Every exception, such as having no mail client, is swallowed, so the caller gets
                // no failure signal.
                await Email.ComposeAsync(message);
            }
            catch (Exception) { }
        }

        public void DeletePreviousLogFile()
        {
            // Each subfolder is deleted recursively, while files directly in FolderName remain.
            var Dir = Directory.GetDirectories(FolderName);

            foreach (var dir in Dir)
            {
                Directory.Delete(dir, true);
            }
        }

        private bool IsLoggingEnabled()
        {
            // Example: logging turned on eight days ago fails the seven-day check, so the flag is
            // cleared in memory and a copy with logging off and no enable time is saved. Later
            // calls then return false without saving again. A null tLogEnabledTime never compares
            // less, so logging stays on.
            if (Context.Settings.lEnableLogging)
            {
                if (Context.Settings.tLogEnabledTime < DateTime.Now.AddDays(-7))
                {
                    var settings = new Setting
                    {
                        nHomePageEnum = Context.Settings.nHomePageEnum,
                        lUseGPS = Context.Settings.lUseGPS,
                        lEnableNotification = Context.Settings.lEnableNotification,
                        nPayPeriodEnum = Context.Settings.nPayPeriodEnum,
                        cPayCycleDescription = Context.Settings.cPayCycleDescription,
                        nGroupNumberToGroupBy = Context.Settings.nGroupNumberToGroupBy,
                        nEmployeeDisplayEnum = Context.Settings.nEmployeeDisplayEnum,
                        nGroupDisplayEnum = Context.Settings.nGroupDisplayEnum,
                        cLanguage = Context.Settings.cLanguage,
                        nLoginMethod = Context.Settings.nLoginMethod,
                        lUseTouchID = Context.Settings.lUseTouchID,
                        nExportScheduleReminder = Context.Settings.nExportScheduleReminder,
                        nAutoLogOutTime = Context.Settings.nAutoLogOutTime,
                        lEnableOCR = Context.Settings.lEnableOCR,
                        lEnableDefaultTeam = Context.Settings.lEnableDefaultTeam,
                        lEnableAutoBeaconPunchAlert = Context.Settings.lEnableAutoBeaconPunchAlert,
                        lEnableLogging = false,
                        tLogEnabledTime = null
                    };
                    Context.Settings.lEnableLogging = false;
                    Context.SaveMobileSettings(settings);
                    return false;
                }
            }
            return Context.Settings.lEnableLogging;
        }
    }
}
