/*
 * Copies a list of schedule items into the device's Android calendar and removes events from
 * earlier copies. DeleteExistingSchedule finds calendar events whose description equals the app's
 * schedule marker text. It deletes those whose local start date matches any item's date.
 * AddSchedulesToCalendar inserts one event per item into the first calendar returned, writing that
 * same marker, and can add a reminder for each event. Both methods work through the activity given
 * to the constructor, so running the delete before the add clears same-day events left by a
 * previous export.
 */
namespace Mobile.Android.Helper
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using global::Android.App;
    using global::Android.Content;
    using global::Android.Database;
    using global::Android.Net;
    using global::Android.Provider;
    using CommonUI.Models;

    public class ExportScheduleHelper
    {
        Activity MainActivity;

        public ExportScheduleHelper(Activity mainActivity)
        {
            MainActivity = mainActivity;
        }

        public void DeleteExistingSchedule(List<ScheduleExportItem> scheduleList)
        {
            // Dates become MM/dd/yyyy strings, so matching is by calendar day only, and any item
            // with a null StartTime throws here.
            List<string> scheduleDateList = scheduleList.Select(x => x.StartTime.Value.ToString("MM/dd/yyyy")).ToList();
            string[] projection = { "_id", "title", "description", "dtstart", "dtend" };

            var uri = CalendarContract.Events.ContentUri;
            // The marker must match the description written in AddSchedulesToCalendar exactly, or
            // no earlier event will be found.
            String[] selectionArgs = {"FenteRio " + PortableResources.Resources.AppResources.Schedule};
            String selection = "description=?";
            var cursor = MainActivity.ManagedQuery(uri, projection, selection,selectionArgs, "dtstart ASC");


            if (cursor.MoveToFirst())
            {
                do
                {
                    DateTime dtstart;
                    DateTime dtend;

                    long dtstartvalue = cursor.GetLong(cursor.GetColumnIndex(projection[3]));
                    long dtendvalue = cursor.GetLong(cursor.GetColumnIndex(projection[4]));

                    // Rows with a zero or negative start or end time are skipped and never
                    // deleted.
                    if (dtstartvalue > 0 && dtendvalue > 0)
                    {
                        // The provider stores times as milliseconds since the Unix epoch in UTC.
                        // Converting to local time keeps the day aligned with the list, so
                        // 86,400,000 ms (1970-01-02 00:00 UTC) becomes 01/01/1970 in any zone west
                        // of UTC.
                        dtstart = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddMilliseconds(dtstartvalue).ToLocalTime();
                        dtend = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddMilliseconds(dtendvalue).ToLocalTime();

                        // Every tagged event on a listed day is removed, whatever its time or
                        // title.
                        if (scheduleDateList.Contains(dtstart.ToString("MM/dd/yyyy")))
                        {
                            String[] v = {Java.Lang.Long.ToString(cursor.GetInt(cursor.GetColumnIndex(projection[0])))};
                            MainActivity.ContentResolver.Delete(CalendarContract.Events.ContentUri, "_id =? ", v);
                        }
                    }

                } while (cursor.MoveToNext());
            }
        }

        public void AddSchedulesToCalendar(List<ScheduleExportItem> scheduleList, bool HasAlarm, int ReminderTime)
        {
            var uri = CalendarContract.Calendars.ContentUri;
            string[] projection = { "_id", "calendar_displayName", "account_name" };

            // All calendars are queried with no filter or sort order.
            var calendarCursor = MainActivity.ManagedQuery(uri, projection, null, null, null);
            // With no calendar on the device, nothing is inserted.
            if (!calendarCursor.MoveToPosition(0))
            {
                return;
            }
            // Events go into the calendar in the first row, whichever one the provider returns
            // first.
            var calendar_id = calendarCursor.GetInt(calendarCursor.GetColumnIndex(projection[0]));

            foreach (var schedule in scheduleList)
            {

                ContentValues values = new ContentValues();

                values.Put("calendar_id", calendar_id);
                values.Put("title", schedule.GroupDescription + " - " + schedule.PayCode);
                values.Put("description", "FenteRio " + PortableResources.Resources.AppResources.Schedule);
                // Month is reduced by one because Java Calendar months start at zero, so March (3)
                // is passed as 2.
                values.Put("dtstart", GetDateTimeMS(schedule.StartTime.Value.Year,
                                                        schedule.StartTime.Value.Month-1,
                                                        schedule.StartTime.Value.Day,
                                                        schedule.StartTime.Value.Hour,
                                                        schedule.StartTime.Value.Minute));
                values.Put("dtend", GetDateTimeMS(schedule.EndTime.Value.Year,
                                                    schedule.EndTime.Value.Month-1,
                                                    schedule.EndTime.Value.Day,
                                                    schedule.EndTime.Value.Hour,
                                                    schedule.EndTime.Value.Minute));
                values.Put("allDay", "0"); //0 for false, 1 for true
                values.Put("hasAlarm", HasAlarm ? "1" : "0"); //0 for false, 1 for true

                var tz = new Java.Util.GregorianCalendar().TimeZone;
                // The offset includes daylight saving as it applies now, not at the event's date.
                int offsetFromUtc = tz.RawOffset + (tz.InDaylightTime(new Java.Util.Date()) ? tz.DSTSavings : 0);
                string offsetHR = Math.Abs(offsetFromUtc / 1000 / 60 / 60).ToString();
                // For +19,800,000 ms the hour is 5 and the minutes are 330 % 60 = 30, giving
                // "GMT+5:30". For -10,800,000 ms the result is "GMT-3:00", because Abs removes the
                // sign before the modulo.
                string offsetMIN = (Math.Abs(offsetFromUtc/60000) % 60).ToString("D2");
                string TimeZone = "GMT" + (offsetFromUtc >= 0 ? "+" : "-") + offsetHR + ":" + offsetMIN;

                values.Put("eventTimezone", TimeZone);
                values.Put("eventEndTimezone", TimeZone);


                global::Android.Net.Uri InsertedItem = MainActivity.ContentResolver.Insert(CalendarContract.Events.ContentUri, values);

                if (HasAlarm)
                {
                    // The new event's id is the last segment of the URI returned by Insert.
                    long eventIdForReminder = long.Parse(InsertedItem.LastPathSegment);
                    ContentValues valuesReminder = new ContentValues();
                    valuesReminder.Put("minutes", ReminderTime);
                    valuesReminder.Put("event_id", eventIdForReminder);
                    // A method value of 1 is the alert method in CalendarContract.Reminders.
                    valuesReminder.Put("method", 1);
                    var retReminder = MainActivity.ContentResolver.Insert(CalendarContract.Reminders.ContentUri, valuesReminder);
                }

            }

        }

        /// <summary>
        /// Builds epoch milliseconds in the device's default time zone from a zero-based month.
        /// Seconds are set to zero, but the millisecond field keeps the current instant's value.
        /// </summary>
        private long GetDateTimeMS(int yr, int month, int day, int hr, int min)
        {
            try
            {
                var c = Java.Util.Calendar.GetInstance(Java.Util.TimeZone.Default);
                c.Set(Java.Util.CalendarField.Year, yr);
                c.Set(Java.Util.CalendarField.Month, month);
                c.Set(Java.Util.CalendarField.DayOfMonth, day);
                c.Set(Java.Util.CalendarField.HourOfDay, hr);
                c.Set(Java.Util.CalendarField.Minute, min);
                c.Set(Java.Util.CalendarField.Second, 0);

                return c.TimeInMillis;
            }
            catch (Exception ex)
            {
                // After an error is reported, 0 is returned and stored as the event time.
                FenteRio.Tool.PostError(ex);
                return 0;
            }
        }
    }
}
