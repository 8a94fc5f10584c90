// Stand-in for Mono.Android's Android.Graphics(.Drawables, .Drawables.Shapes), Android.Media,
// Android.Provider, Android.Telephony(.Cdma, .Gsm), Android.Security.Keystore (Android.Webkit: Android.Webkit.cs)
// namespaces and the framework ids (Android.Resource, Android.Manifest):
// only the types and members the heads call. Nothing is drawn; a bitmap keeps its encoded bytes.
using System;
using System.Collections.Generic;
using System.IO;
using Android.Content;
using Android.StandIn;

namespace Android
{
	/// <summary>Framework resource ids, with the values of the Android SDK.</summary>
	public sealed partial class Resource
	{
		public sealed partial class Attribute
		{
			public const int ColorPrimary = 16843827;
			public const int ColorPrimaryDark = 16843828;
		}

		public sealed partial class Color
		{
			public const int White = 17170443;
			public const int Transparent = 17170445;
		}

		public sealed partial class Layout
		{
			public const int SimpleSpinnerItem = 17367048;
			public const int SimpleSpinnerDropDownItem = 17367049;
		}
	}

	public sealed partial class Manifest
	{
		public sealed partial class Permission
		{
			public const string AccessCoarseLocation = "android.permission.ACCESS_COARSE_LOCATION";
			public const string AccessFineLocation = "android.permission.ACCESS_FINE_LOCATION";
			public const string Camera = "android.permission.CAMERA";
			public const string ReadCalendar = "android.permission.READ_CALENDAR";
			public const string UseFingerprint = "android.permission.USE_FINGERPRINT";
			public const string WriteCalendar = "android.permission.WRITE_CALENDAR";
			public const string WriteExternalStorage = "android.permission.WRITE_EXTERNAL_STORAGE";
		}
	}
}

namespace Android.Graphics
{
	public struct Color
	{
		readonly int _argb;

		public Color(int argb) { _argb = argb; }
		public Color(byte r, byte g, byte b) : this(r, g, b, 255) { }
		public Color(int r, int g, int b, int a) : this(((a & 0xFF) << 24) | ((r & 0xFF) << 16) | ((g & 0xFF) << 8) | (b & 0xFF)) { }

		public static Color Black => new Color(unchecked((int)0xFF000000));
		public static Color DarkGray => new Color(unchecked((int)0xFF444444));
		public static Color Green => new Color(unchecked((int)0xFF00FF00));
		public static Color LightGray => new Color(unchecked((int)0xFFCCCCCC));
		public static Color Transparent => new Color(0);
		public static Color White => new Color(-1);

		public byte A => (byte)((_argb >> 24) & 0xFF);
		public byte R => (byte)((_argb >> 16) & 0xFF);
		public byte G => (byte)((_argb >> 8) & 0xFF);
		public byte B => (byte)(_argb & 0xFF);

		public int ToArgb() => _argb;

		public static implicit operator int(Color color) => color._argb;

		/// <summary>"#RRGGBB" or "#AARRGGBB".</summary>
		public static Color ParseColor(string colorString)
		{
			// Only "#RRGGBB" and "#AARRGGBB" are accepted, whereas Android also accepts colour
			// names such as "red".
			if (string.IsNullOrEmpty(colorString) || colorString[0] != '#' || (colorString.Length != 7 && colorString.Length != 9))
				throw new Java.Lang.IllegalArgumentException("Unknown color");
			long cValue = Convert.ToInt64(colorString.Substring(1), 16);
			if (colorString.Length == 7)
				cValue |= 0xFF000000;
			return new Color(unchecked((int)cValue));
		}

		public override string ToString() => "Color [A=" + A + ", R=" + R + ", G=" + G + ", B=" + B + "]";
	}

	/// <summary>A bitmap keeps its encoded bytes; its size comes from a PNG or JPEG header.</summary>
	public sealed class Bitmap : Java.Lang.Object
	{
		readonly byte[] _bytes;

		Bitmap(byte[] pBytes, int pWidth, int pHeight)
		{
			_bytes = pBytes;
			Width = pWidth;
			Height = pHeight;
		}

		internal static Bitmap FromBytes(byte[] pBytes)
		{
			int cWidth, cHeight;
			ReadSize(pBytes, out cWidth, out cHeight);
			return new Bitmap(pBytes, cWidth, cHeight);
		}

		internal static Bitmap Blank(int pWidth, int pHeight) => new Bitmap(new byte[0], pWidth, pHeight);

		static void ReadSize(byte[] b, out int pWidth, out int pHeight)
		{
			pWidth = pHeight = 0;
			if (b == null)
				return;
			if (b.Length >= 24 && b[0] == 0x89 && b[1] == (byte)'P' && b[2] == (byte)'N' && b[3] == (byte)'G')
			{
				pWidth = (b[16] << 24) | (b[17] << 16) | (b[18] << 8) | b[19];
				pHeight = (b[20] << 24) | (b[21] << 16) | (b[22] << 8) | b[23];
				return;
			}
			if (b.Length < 4 || b[0] != 0xFF || b[1] != 0xD8)
				return;
			int i = 2;
			while (i + 9 < b.Length && b[i] == 0xFF)
			{
				byte cMarker = b[i + 1];
				int cLength = (b[i + 2] << 8) | b[i + 3];
				if (cMarker >= 0xC0 && cMarker <= 0xC3)
				{
					pHeight = (b[i + 5] << 8) | b[i + 6];
					pWidth = (b[i + 7] << 8) | b[i + 8];
					return;
				}
				i += 2 + cLength;
			}
		}

		public int Width { get; }
		public int Height { get; }

		public static Bitmap CreateBitmap(Bitmap source, int x, int y, int width, int height, Matrix m, bool filter)
		{
			// The x and y offsets are ignored and no pixels are cropped or turned: the result
			// keeps the source bytes and takes the given width and height, swapped for a quarter
			// turn. For example, 400 by 300 with a 90 degree matrix gives 300 by 400.
			bool cTurned = m != null && Math.Abs(m.Rotation % 180) == 90;
			return new Bitmap(source._bytes, cTurned ? height : width, cTurned ? width : height);
		}

		public static Bitmap CreateScaledBitmap(Bitmap src, int dstWidth, int dstHeight, bool filter) => new Bitmap(src._bytes, dstWidth, dstHeight);

		/// <summary>Writes the bytes the bitmap was decoded from.</summary>
		public bool Compress(CompressFormat format, int quality, Stream stream)
		{
			// Format and quality are ignored, so a PNG source is written as PNG even when Jpeg is
			// asked for. A scaled or rotated bitmap writes its source bytes unchanged.
			stream.Write(_bytes, 0, _bytes.Length);
			return true;
		}

		public sealed class CompressFormat : Java.Lang.Object
		{
			CompressFormat() { }

			public static CompressFormat Jpeg { get; } = new CompressFormat();
			public static CompressFormat Png { get; } = new CompressFormat();
		}
	}

	public static class BitmapFactory
	{
		public static Bitmap DecodeByteArray(byte[] data, int offset, int length)
		{
			byte[] cBytes = new byte[length];
			Array.Copy(data, offset, cBytes, 0, length);
			// Any bytes give a bitmap here, with size 0 by 0 when no PNG or JPEG header is found,
			// whereas Android returns null for data it cannot decode.
			return Bitmap.FromBytes(cBytes);
		}

		public static Bitmap DecodeFile(string pathName) => File.Exists(pathName) ? Bitmap.FromBytes(File.ReadAllBytes(pathName)) : null;
	}

	public class Matrix : Java.Lang.Object
	{
		internal float Rotation;

		public bool PostRotate(float degrees)
		{
			Rotation += degrees;
			return true;
		}
	}

	public class Canvas : Java.Lang.Object
	{
		public int Height { get; set; }
		public int Width { get; set; }

		public void DrawPath(Path path, Paint paint) { }
		public void DrawRect(float left, float top, float right, float bottom, Paint paint) { }
	}

	public class Paint : Java.Lang.Object
	{
		public Color Color { get; set; }
		public bool AntiAlias { get; set; }
		public bool Dither { get; set; }
		public float StrokeWidth { get; set; }

		public Shader SetShader(Shader shader) => shader;
		public void SetStyle(Style style) { }

		public sealed class Style : Java.Lang.Object
		{
			Style() { }

			public static Style Fill { get; } = new Style();
			public static Style Stroke { get; } = new Style();
		}
	}

	public class Path : Java.Lang.Object
	{
		public void AddRoundRect(RectF rect, float rx, float ry, Direction dir) { }

		public sealed class Direction : Java.Lang.Object
		{
			Direction() { }

			public static Direction Cw { get; } = new Direction();
		}
	}

	public class Point : Java.Lang.Object
	{
		public int X { get; set; }
		public int Y { get; set; }
	}

	public class RectF : Java.Lang.Object
	{
		public RectF(float left, float top, float right, float bottom) { }
	}

	public class Shader : Java.Lang.Object
	{
		public sealed class TileMode : Java.Lang.Object
		{
			TileMode() { }

			public static TileMode Mirror { get; } = new TileMode();
		}
	}

	public class LinearGradient : Shader
	{
		public LinearGradient(float x0, float y0, float x1, float y1, int color0, int color1, TileMode tile) { }
	}

	public class ImageDecoder : Java.Lang.Object
	{
	}

	public class PorterDuff : Java.Lang.Object
	{
		public sealed class Mode : Java.Lang.Object
		{
			Mode() { }

			public static Mode SrcIn { get; } = new Mode();
		}
	}
}

namespace Android.Graphics.Drawables
{
	public class Drawable : Java.Lang.Object
	{
		public void SetColorFilter(Color color, PorterDuff.Mode mode) { }
	}

	public sealed class Icon : Java.Lang.Object
	{
		public static Icon CreateWithResource(Context context, int resId) => new Icon();
	}

	public class ShapeDrawable : Drawable
	{
		public ShapeDrawable(Shapes.Shape s) { }

		public Paint Paint { get; } = new Paint();
	}
}

namespace Android.Graphics.Drawables.Shapes
{
	public abstract class Shape : Java.Lang.Object
	{
	}

	public class RectShape : Shape
	{
	}
}

namespace Android.Media
{
	public sealed class AudioAttributes : Java.Lang.Object
	{
	}

	public enum Orientation
	{
		Undefined = 0,
		Normal = 1,
		Rotate180 = 3,
		Rotate90 = 6,
		Rotate270 = 8,
	}

	/// <summary>Reads no tags: the orientation is read as "normal".</summary>
	public class ExifInterface : Java.Lang.Object
	{
		public const string TagOrientation = "Orientation";

		public ExifInterface(string filename) { }

		public string GetAttribute(string tag) => tag == TagOrientation ? "1" : null;
	}

	public enum RingtoneType
	{
		Ringtone = 1,
		Notification = 2,
		Alarm = 4,
	}

	public sealed class RingtoneManager : Java.Lang.Object
	{
		/// <summary>
		/// The same notification sound URI is returned for every type, whereas Android returns a
		/// different default URI for ringtone, notification and alarm.
		/// </summary>
		public static Android.Net.Uri GetDefaultUri(RingtoneType type) => Android.Net.Uri.Parse("content://settings/system/notification_sound");
	}
}

namespace Android.Provider
{
	public static class Settings
	{
		public const string ActionRequestIgnoreBatteryOptimizations = "android.settings.REQUEST_IGNORE_BATTERY_OPTIMIZATIONS";

		/// <summary>Automatic date and time is on.</summary>
		public static class Global
		{
			public const string AutoTime = "auto_time";

			public static int GetInt(ContentResolver cr, string name) => name == AutoTime ? 1 : 0;
		}
	}

	public sealed class CalendarContract : Java.Lang.Object
	{
		public sealed class Calendars : Java.Lang.Object
		{
			public static Android.Net.Uri ContentUri { get; } = Android.Net.Uri.Parse("content://com.android.calendar/calendars");

			public static class InterfaceConsts
			{
				public const string AccountName = "account_name";
				public const string CalendarDisplayName = "calendar_displayName";
				public const string Id = "_id";
			}
		}

		public sealed class Events : Java.Lang.Object
		{
			public static Android.Net.Uri ContentUri { get; } = Android.Net.Uri.Parse("content://com.android.calendar/events");

			public static class InterfaceConsts
			{
				public const string AllDay = "allDay";
				public const string CalendarId = "calendar_id";
				public const string Description = "description";
				public const string Dtend = "dtend";
				public const string Dtstart = "dtstart";
				public const string EventEndTimezone = "eventEndTimezone";
				public const string EventTimezone = "eventTimezone";
				public const string HasAlarm = "hasAlarm";
				public const string Id = "_id";
				public const string Title = "title";
			}
		}

		public static class EventsColumns
		{
			public const string Description = "description";
			public const string Title = "title";
		}

		public sealed class Reminders : Java.Lang.Object
		{
			public const string EventId = "event_id";
			public const string Minutes = "minutes";

			public static Android.Net.Uri ContentUri { get; } = Android.Net.Uri.Parse("content://com.android.calendar/reminders");

			public static class InterfaceConsts
			{
				public const string Method = "method";
			}
		}
	}
}

namespace Android.Telephony
{
	public enum PhoneType
	{
		None = 0,
		Gsm = 1,
		Cdma = 2,
	}

	public abstract class CellLocation : Java.Lang.Object
	{
	}

	public abstract class CellInfo : Java.Lang.Object
	{
	}

	public sealed class CellIdentityCdma : Java.Lang.Object
	{
		public int Latitude { get; set; }
		public int Longitude { get; set; }
	}

	public sealed class CellIdentityGsm : Java.Lang.Object
	{
		public int Cid { get; set; }
		public int Lac { get; set; }
		public int Mcc { get; set; }
		public int Mnc { get; set; }
	}

	public sealed class CellIdentityLte : Java.Lang.Object
	{
		public int Ci { get; set; }
		public int Mcc { get; set; }
		public int Mnc { get; set; }
		public int Pci { get; set; }
		public int Tac { get; set; }
	}

	public sealed class CellIdentityWcdma : Java.Lang.Object
	{
		public int Cid { get; set; }
		public int Lac { get; set; }
		public int Mcc { get; set; }
		public int Mnc { get; set; }
	}

	public sealed class CellInfoCdma : CellInfo { public CellIdentityCdma CellIdentity { get; set; } }
	public sealed class CellInfoGsm : CellInfo { public CellIdentityGsm CellIdentity { get; set; } }
	public sealed class CellInfoLte : CellInfo { public CellIdentityLte CellIdentity { get; set; } }
	public sealed class CellInfoWcdma : CellInfo { public CellIdentityWcdma CellIdentity { get; set; } }

	/// <summary>A phone with no SIM: no cells, no operator.</summary>
	public class TelephonyManager : Java.Lang.Object
	{
		public CellLocation CellLocation => null;
		public IList<CellInfo> AllCellInfo => new List<CellInfo>();
		public PhoneType PhoneType => PhoneType.None;
		public string NetworkOperator => "";
	}
}

namespace Android.Telephony.Cdma
{
	public class CdmaCellLocation : Android.Telephony.CellLocation
	{
		public int BaseStationLatitude { get; set; }
		public int BaseStationLongitude { get; set; }
	}
}

namespace Android.Telephony.Gsm
{
	public class GsmCellLocation : Android.Telephony.CellLocation
	{
		public int Cid { get; set; }
		public int Lac { get; set; }
	}
}

namespace Android.Security.Keystore
{
	[Flags]
	public enum KeyStorePurpose
	{
		Encrypt = 1,
		Decrypt = 2,
	}

	public static class KeyProperties
	{
		public const string BlockModeCbc = "CBC";
		public const string EncryptionPaddingPkcs7 = "PKCS7Padding";
		public const string KeyAlgorithmAes = "AES";
	}

	public sealed class KeyGenParameterSpec : Java.Lang.Object, Java.Security.Spec.IAlgorithmParameterSpec
	{
		internal string KeystoreAlias;

		public sealed class Builder : Java.Lang.Object
		{
			readonly KeyGenParameterSpec _spec = new KeyGenParameterSpec();

			public Builder(string keystoreAlias, KeyStorePurpose purposes) { _spec.KeystoreAlias = keystoreAlias; }

			/// <summary>
			/// These setters and the purposes argument are ignored here, whereas Android records
			/// them in the spec and enforces them on the generated key.
			/// </summary>
			public Builder SetBlockModes(params string[] blockModes) => this;
			public Builder SetEncryptionPaddings(params string[] paddings) => this;
			public Builder SetUserAuthenticationRequired(bool required) => this;
			public KeyGenParameterSpec Build() => _spec;
		}
	}

	public class KeyPermanentlyInvalidatedException : Java.Security.InvalidKeyException
	{
	}
}
