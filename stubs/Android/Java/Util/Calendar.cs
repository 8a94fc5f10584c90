// Stand-in for Mono.Android's java.util date classes (Calendar, GregorianCalendar, Date,
// TimeZone, Locale). The phone's zone and language are the ones of the machine it runs on.
using System;
using System.Globalization;
using Android.Runtime;

namespace Java.Util
{
	/// <summary>The java.util.Calendar field numbers.</summary>
	public enum CalendarField
	{
		Year = 1,
		Month = 2,
		Date = 5,
		DayOfMonth = 5,
		HourOfDay = 11,
		Minute = 12,
		Second = 13,
		Millisecond = 14,
	}

	[Register ("java/util/Date", DoNotGenerateAcw = true)]
	public partial class Date : Java.Lang.Object
	{
		/// <summary>The present moment.</summary>
		public Date ()
			: this (DateTimeOffset.UtcNow.ToUnixTimeMilliseconds ())
		{
		}

		public Date (long date)
		{
			Time = date;
		}

		/// <summary>Milliseconds since 1970-01-01T00:00:00Z.</summary>
		public virtual long Time { get; set; }
	}

	[Register ("java/util/TimeZone", DoNotGenerateAcw = true)]
	public partial class TimeZone : Java.Lang.Object
	{
		internal readonly TimeZoneInfo info;

		internal TimeZone (TimeZoneInfo info)
		{
			this.info = info;
		}

		public static TimeZone Default {
			get { return new TimeZone (TimeZoneInfo.Local); }
		}

		public virtual string ID {
			get { return info.Id; }
		}

		public string DisplayName {
			get { return info.StandardName; }
		}

		/// <summary>Offset from UTC without daylight saving, in milliseconds.</summary>
		public virtual int RawOffset {
			get { return (int) info.BaseUtcOffset.TotalMilliseconds; }
		}

		/// <summary>How far clocks move in daylight saving, in milliseconds (0 without it).</summary>
		public virtual int DSTSavings {
			get {
				if (!info.SupportsDaylightSavingTime)
					return 0;
				foreach (TimeZoneInfo.AdjustmentRule rule in info.GetAdjustmentRules ()) {
					if (rule.DateStart <= DateTime.Today && rule.DateEnd >= DateTime.Today)
						return (int) rule.DaylightDelta.TotalMilliseconds;
				}
				return 3600000;
			}
		}

		public virtual bool UseDaylightTime ()
		{
			return info.SupportsDaylightSavingTime;
		}

		public virtual bool InDaylightTime (Date date)
		{
			return info.IsDaylightSavingTime (DateTimeOffset.FromUnixTimeMilliseconds (date.Time));
		}
	}

	[Register ("java/util/Locale", DoNotGenerateAcw = true)]
	public sealed partial class Locale : Java.Lang.Object
	{
		readonly CultureInfo culture;

		Locale (CultureInfo culture)
		{
			this.culture = culture;
		}

		public static Locale Default {
			get { return new Locale (CultureInfo.CurrentCulture); }
		}

		/// <summary>The two-letter language code ("en").</summary>
		public string Language {
			get { return culture.TwoLetterISOLanguageName; }
		}

		/// <summary>Java's form: language, underscore, country ("en_US"); the language alone without a country.</summary>
		public override string ToString ()
		{
			string[] parts = culture.Name.Split ('-');
			if (parts.Length < 2)
				return parts [0];
			return parts [0] + "_" + parts [parts.Length - 1];
		}
	}

	/// <summary>
	/// A moment seen in a time zone, set field by field. As in Java, fields are lenient (a month of
	/// 12 is January of the next year) and Month counts from 0.
	/// </summary>
	[Register ("java/util/Calendar", DoNotGenerateAcw = true)]
	public abstract partial class Calendar : Java.Lang.Object
	{
		int year, month, day, hour, minute, second, millisecond;
		TimeZone zone;

		protected Calendar (TimeZone zone)
		{
			this.zone = zone;
			TimeInMillis = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds ();
		}

		public static Calendar GetInstance (TimeZone zone)
		{
			return new GregorianCalendar (zone);
		}

		public virtual TimeZone TimeZone {
			get { return zone; }
			set {
				long time = TimeInMillis;
				zone = value;
				TimeInMillis = time;
			}
		}

		public virtual long TimeInMillis {
			get {
				DateTime local = new DateTime (year, 1, 1, 0, 0, 0, DateTimeKind.Unspecified)
					.AddMonths (month).AddDays (day - 1).AddHours (hour).AddMinutes (minute).AddSeconds (second).AddMilliseconds (millisecond);
				TimeSpan offset = zone.info.IsInvalidTime (local) ? zone.info.BaseUtcOffset : zone.info.GetUtcOffset (local);
				return new DateTimeOffset (local, offset).ToUnixTimeMilliseconds ();
			}
			set {
				DateTime local = TimeZoneInfo.ConvertTime (DateTimeOffset.FromUnixTimeMilliseconds (value), zone.info).DateTime;
				year = local.Year;
				month = local.Month - 1;
				day = local.Day;
				hour = local.Hour;
				minute = local.Minute;
				second = local.Second;
				millisecond = local.Millisecond;
			}
		}

		public void Set (CalendarField field, int value)
		{
			switch (field) {
			case CalendarField.Year: year = value; break;
			case CalendarField.Month: month = value; break;
			case CalendarField.Date: day = value; break;
			case CalendarField.HourOfDay: hour = value; break;
			case CalendarField.Minute: minute = value; break;
			case CalendarField.Second: second = value; break;
			case CalendarField.Millisecond: millisecond = value; break;
			}
		}
	}

	[Register ("java/util/GregorianCalendar", DoNotGenerateAcw = true)]
	public partial class GregorianCalendar : Calendar
	{
		public GregorianCalendar ()
			: this (TimeZone.Default)
		{
		}

		public GregorianCalendar (TimeZone zone)
			: base (zone)
		{
		}
	}
}
