// Runtime stand-in (see README): the 4GL's system functions that the generated code calls. Strings are 1-based.
using System;
using System.Globalization;
using System.IO;
using System.Linq;

namespace Sybase.PowerBuilder
{
	public partial class PBIconValue { public readonly PBIcon Value; public PBIconValue(PBIcon v) { Value = v; } }
	public partial class PBPointerValue { public readonly PBPointer Value; public PBPointerValue(PBPointer v) { Value = v; } }
	public partial class PBFileModeValue { public readonly PBFileMode Value; public PBFileModeValue(PBFileMode v) { Value = v; } }
	public partial class PBFileAccessValue { public readonly PBFileAccess Value; public PBFileAccessValue(PBFileAccess v) { Value = v; } }
	public partial class PBFileLockValue { public readonly PBFileLock Value; public PBFileLockValue(PBFileLock v) { Value = v; } }
	public partial class PBWriteModeValue { public readonly PBWriteMode Value; public PBWriteModeValue(PBWriteMode v) { Value = v; } }
	public partial class PBRegistryValueTypeValue { public readonly PBRegistryValueType Value; public PBRegistryValueTypeValue(PBRegistryValueType v) { Value = v; } }

	public partial class PBSystemFunctions
	{
		static bool N(IPBValue v) => v == null || v.IsNullValue || v is PBAny a && a.IsNullAny;
		static string S(PBString s) => s is null || s.IsNullValue ? null : s.Value;

		public static PBBoolean IsNull(object v) => v == null || v is IPBValue p && N(p);
		public static PBBoolean IsValid(object o) => o != null && !(o is PBOleObject ole && !ole.Connected);

		/// <summary>Converts a 4GL value to another 4GL value type (used by arrays, SQL and structures).</summary>
		public static object ConvertValue(IPBValue v, Type t)
		{
			if (v is PBAny a) { if (a.Value is IPBValue inner) v = inner; else if (a.Value != null && t.IsInstanceOfType(a.Value)) return a.Value; }
			if (v == null || t == null) return null;
			if (t.IsInstanceOfType(v)) return v;
			bool nul = N(v);
			if (t == typeof(PBString)) return nul ? PBString.Null : String(v);
			if (t == typeof(PBAny)) return new PBAny(v);
			if (t == typeof(PBDateTime)) return nul ? PBDateTime.Null() : v is PBDateValue d ? new PBDateTime(d.v) : ParseDateTime(v.ToString()) is System.DateTime x ? new PBDateTime(x) : PBDateTime.Null();
			if (t == typeof(PBDate)) return nul ? PBDate.Null() : v is PBDateValue d2 ? new PBDate(d2.v) : ParseDateTime(v.ToString()) is System.DateTime x2 ? new PBDate(x2) : PBDate.Null();
			if (t == typeof(PBTime)) return nul ? PBTime.Null() : v is PBDateValue d3 ? new PBTime(d3.v) : ParseDateTime(v.ToString()) is System.DateTime x3 ? new PBTime(x3) : PBTime.Null();
			if (t == typeof(PBBoolean)) return nul ? PBBoolean.Null() : new PBBoolean(v.ToObject() is bool b ? b : ((PBValue)v).ToDecimalSafe() != 0);
			if (typeof(PBValue).IsAssignableFrom(t))
			{
				var r = (PBValue)Activator.CreateInstance(t);
				if (nul) r.SetNull();
				else t.GetMethod("AssignFrom", new[] { typeof(IPBValue) })?.Invoke(r, new object[] { v is PBString s ? new PBDecimal(s.ToDecimalSafe()) : v });
				return r;
			}
			return null;
		}

		internal static System.DateTime? ParseDateTime(string s)
		{
			if (string.IsNullOrWhiteSpace(s)) return null;
			string[] formats = { "yyyy-MM-dd HH:mm:ss.FFFFFFF", "yyyy-MM-dd HH:mm:ss", "yyyy-MM-dd HH:mm", "yyyy-MM-dd", "yyyy/M/d", "yyyy/M/d H:mm:ss", "dd/MM/yyyy", "dd/MM/yyyy HH:mm:ss", "dd/MM/yyyy HH:mm", "d/M/yyyy", "d/M/yyyy H:mm:ss", "d/M/yyyy H:mm", "dd-MM-yyyy", "yyyyMMdd", "HH:mm:ss", "HH:mm", "H:mm", "H:m:s", "HH:mm:ss.FFFFFFF", "yyyy-MM-ddTHH:mm:ss", "yyyy-MM-ddTHH:mm:ss.FFFFFFF" };
			s = s.Trim();
			if (System.DateTime.TryParseExact(s, formats, CultureInfo.InvariantCulture, DateTimeStyles.None, out var d)) return d;
			return null;
		}

		// ---- strings
		public static PBString String(object v) => String(v, null);
		public static PBString String(object v, object format)
		{
			if (v is PBAny a) v = a.Value;
			if (v == null || v is IPBValue p && p.IsNullValue) return PBString.Null;
			string fmt = format is PBString f ? S(f) : format as string;
			switch (v)
			{
				case PBString s: return s.Clone();
				// With no format, this stub writes dates as yyyy-mm-dd, and times and datetimes
				// with the fixed masks below. PowerBuilder's String uses the short date and time
				// formats from the system's regional settings instead.
				case PBDate d: return new PBString(FormatDate(d.v, fmt ?? "yyyy-mm-dd"));
				case PBTime t: return new PBString(FormatDate(t.v, fmt ?? "hh:mm:ss"));
				case PBDateTime dt: return new PBString(FormatDate(dt.v, fmt ?? "yyyy-mm-dd hh:mm:ss"));
				case PBBoolean b: return new PBString(b.Value ? "true" : "false");
				case PBValue n when fmt != null && fmt.Length > 0: return new PBString(n.ToDecimalSafe().ToString(fmt, CultureInfo.InvariantCulture));
				case PBValue n: return new PBString(n.ToString());
				case System.DateTime d2: return new PBString(FormatDate(d2, fmt ?? "yyyy-mm-dd hh:mm:ss"));
				default: return new PBString(Convert.ToString(v, CultureInfo.InvariantCulture));
			}
		}

		/// <summary>Formats a date with the 4GL's masks (yyyy, mm, dd, hh, mm after hh is minutes, ss, ff, mmm, dddd...).</summary>
		internal static string FormatDate(System.DateTime d, string mask)
		{
			var sb = new System.Text.StringBuilder();
			bool lastWasHour = false;
			// With an AM/PM marker the hours count 1 to 12.
			bool twelve = mask.IndexOf("am/pm", StringComparison.OrdinalIgnoreCase) >= 0;
			if (twelve) mask = System.Text.RegularExpressions.Regex.Replace(mask, "am/pm", "\u0001", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
			for (int i = 0; i < mask.Length;)
			{
				char c = char.ToLowerInvariant(mask[i]);
				int n = 1; while (i + n < mask.Length && char.ToLowerInvariant(mask[i + n]) == c) n++;
				string tok = new string(c, n);
				switch (c)
				{
					case 'y': sb.Append(n >= 4 ? d.ToString("yyyy") : d.ToString("yy")); break;
					case 'm':
						if (lastWasHour && n <= 2) sb.Append(n == 2 ? d.ToString("mm") : d.Minute.ToString());
						else sb.Append(n == 1 ? d.Month.ToString() : n == 2 ? d.ToString("MM") : n == 3 ? d.ToString("MMM", CultureInfo.InvariantCulture) : d.ToString("MMMM", CultureInfo.InvariantCulture));
						break;
					case 'd': sb.Append(n == 1 ? d.Day.ToString() : n == 2 ? d.ToString("dd") : n == 3 ? d.ToString("ddd", CultureInfo.InvariantCulture) : d.ToString("dddd", CultureInfo.InvariantCulture)); break;
					case 'h': int hour = twelve ? (d.Hour + 11) % 12 + 1 : d.Hour; sb.Append(n == 1 ? hour.ToString() : hour.ToString("00")); break;
					case '\u0001': sb.Append(d.Hour < 12 ? "AM" : "PM"); break;
					case 's': sb.Append(n == 1 ? d.Second.ToString() : d.ToString("ss")); break;
					case 'f': sb.Append(d.ToString(new string('f', Math.Min(n, 6)))); break;
					default: sb.Append(tok); break;
				}
				if (c == 'h') lastWasHour = true; else if (char.IsLetter(c)) lastWasHour = false;
				i += n;
			}
			return sb.ToString();
		}

		public static PBString Trim(PBString s) => s is null || s.IsNullValue ? PBString.Null : new PBString(s.Value.Trim(' '));
		public static PBString Upper(PBString s) => s is null || s.IsNullValue ? PBString.Null : new PBString(s.Value.ToUpperInvariant());
		public static PBString Lower(PBString s) => s is null || s.IsNullValue ? PBString.Null : new PBString(s.Value.ToLowerInvariant());
		public static PBLong Len(PBString s) => s is null || s.IsNullValue ? PBLong.Null() : new PBLong(s.Value.Length);
		public static PBString Mid(PBString s, PBLong start) => Mid(s, start, new PBLong(int.MaxValue));
		public static PBString Mid(PBString s, PBLong start, PBLong length)
		{
			if (N(s) || N(start) || N(length)) return PBString.Null;
			string v = s.Value; int st = start.Value; int len = length.Value;
			if (st < 1 || st > v.Length || len <= 0) return new PBString("");
			return new PBString(v.Substring(st - 1, Math.Min(len, v.Length - st + 1)));
		}
		public static PBString Left(PBString s, PBLong n) => N(s) || N(n) ? PBString.Null : new PBString(s.Value.Substring(0, Math.Max(0, Math.Min(n.Value, s.Value.Length))));
		public static PBString Right(PBString s, PBLong n) => N(s) || N(n) ? PBString.Null : new PBString(s.Value.Substring(s.Value.Length - Math.Max(0, Math.Min(n.Value, s.Value.Length))));
		public static PBLong Pos(PBString s, PBString find) => Pos(s, find, new PBLong(1));
		public static PBLong Pos(PBString s, PBString find, PBLong start)
		{
			if (N(s) || N(find) || N(start)) return PBLong.Null();
			// A start before the first character finds nothing.
			int st = start.Value;
			if (st < 1 || st > s.Value.Length + 1) return new PBLong(0);
			return new PBLong(s.Value.IndexOf(find.Value, st - 1, StringComparison.Ordinal) + 1);
		}
		public static PBLong LastPos(PBString s, PBString find) => N(s) || N(find) ? PBLong.Null() : new PBLong(s.Value.LastIndexOf(find.Value, StringComparison.Ordinal) + 1);
		public static PBString Replace(PBString s, PBLong start, PBLong n, PBString with)
		{
			if (N(s) || N(start) || N(n) || N(with)) return PBString.Null;
			string v = s.Value; int st = Math.Max(1, start.Value); if (st > v.Length + 1) st = v.Length + 1;
			int cnt = Math.Max(0, Math.Min(n.Value, v.Length - st + 1));
			return new PBString(v.Substring(0, st - 1) + with.Value + v.Substring(st - 1 + cnt));
		}
		public static PBString Space(PBLong n) => new PBString(new string(' ', Math.Max(0, (int)n)));
		public static PBString Reverse(PBString s) => N(s) ? PBString.Null : new PBString(new string(s.Value.Reverse().ToArray()));
		public static PBString WordCap(PBString s)
		{
			if (N(s)) return PBString.Null;
			var c = s.Value.ToLowerInvariant().ToCharArray();
			for (int i = 0; i < c.Length; i++) if (i == 0 || !char.IsLetterOrDigit(c[i - 1]) && c[i - 1] != '\'') c[i] = char.ToUpperInvariant(c[i]);
			return new PBString(new string(c));
		}
		public static PBInt AscA(PBString s) => N(s) || s.Value.Length == 0 ? new PBInt(0) : new PBInt((short)s.Value[0]);
		/// <summary>
		/// Only a PBAny wrapping a non-null number yields a character here. A number passed in any
		/// other form, such as a bare PBLong, gives null. PowerBuilder's CharA turns any integer
		/// into the character with that code.
		/// </summary>
		public static PBString CharA(object v) => v is PBAny a && a.Value is PBValue p && !p.IsNullValue ? new PBString(((char)(int)p.ToDecimalSafe()).ToString()) : PBString.Null;
		/// <summary>
		/// The pattern goes straight to .NET Regex, which accepts a wider syntax than the
		/// metacharacters PowerBuilder's Match defines.
		/// </summary>
		public static PBBoolean Match(PBString s, PBString pattern) => !N(s) && !N(pattern) && System.Text.RegularExpressions.Regex.IsMatch(s.Value, pattern.Value);

		// ---- numbers
		public static PBBoolean IsNumber(PBString s) => !N(s) && decimal.TryParse(s.Value.Trim(), NumberStyles.Number | NumberStyles.AllowExponent, CultureInfo.InvariantCulture, out _);
		public static PBBoolean IsNumber(PBAny a) => IsNumber(String(a));
		public static PBLong Long(object v) => ToNumber(v, x => new PBLong((int)Math.Round(x, MidpointRounding.AwayFromZero)), PBLong.Null());
		public static PBInt Integer(object v) => ToNumber(v, x => new PBInt((short)Math.Round(x, MidpointRounding.AwayFromZero)), PBInt.Null());
		static T ToNumber<T>(object v, Func<decimal, T> make, T nul)
		{
			if (v is PBAny a) v = a.Value;
			if (v == null || v is IPBValue p && p.IsNullValue) return nul;
			if (v is PBString s) return decimal.TryParse(s.Value.Trim(), NumberStyles.Number | NumberStyles.AllowExponent, CultureInfo.InvariantCulture, out var d) ? make(d) : make(0);
			if (v is PBValue pv) return make(pv.ToDecimalSafe());
			return make(Convert.ToDecimal(v, CultureInfo.InvariantCulture));
		}
		public static PBInt Int(PBDouble v) => N(v) ? PBInt.Null() : new PBInt((short)Math.Floor(v.ToDoubleSafe()));
		public static PBLong Abs(PBLong v) => N(v) ? v : new PBLong(Math.Abs(v.Value));
		public static PBInt Sign(PBDouble v) => N(v) ? PBInt.Null() : new PBInt((short)Math.Sign(v.ToDecimalSafe()));
		public static PBDouble Mod(PBDouble a, PBDouble b) => N(a) || N(b) ? PBDouble.Null() : new PBDouble(a.Value % b.Value);
		static Random rnd = new Random();
		public static PBLong Rand(PBLong n) => new PBLong(rnd.Next(1, (int)n.ToDecimalSafe() + 1));
		public static void Randomize(PBLong n) { rnd = n.ToDecimalSafe() == 0 ? new Random() : new Random((int)n.ToDecimalSafe()); }
		public static PBLong UpperBound(object a) { if (a is PBAny x) a = x.Value; return a is PBArray arr ? new PBLong(arr.UpperBound) : new PBLong(-1); }

		// ---- dates and times
		public static PBDate Today() => new PBDate(System.DateTime.Today);
		public static PBTime Now() => new PBTime(System.DateTime.Now);
		public static PBDate Date(object v)
		{
			if (v is PBAny a) v = a.Value;
			switch (v)
			{
				case null: return PBDate.Null();
				case IPBValue p when p.IsNullValue: return PBDate.Null();
				case PBDateValue d: return new PBDate(d.v);
				case System.DateTime t: return new PBDate(t);
				default: return ParseDateTime(v.ToString()) is System.DateTime x ? new PBDate(x) : new PBDate(new System.DateTime(1900, 1, 1));
			}
		}
		public static PBDate Date(PBValue y, PBValue m, PBValue d) => new PBDate((int)y.ToDecimalSafe(), (int)m.ToDecimalSafe(), (int)d.ToDecimalSafe());
		public static PBTime Time(object v)
		{
			if (v is PBAny a) v = a.Value;
			switch (v)
			{
				case null: return PBTime.Null();
				case IPBValue p when p.IsNullValue: return PBTime.Null();
				case PBDateValue d: return new PBTime(d.v);
				default: return ParseDateTime(v.ToString()) is System.DateTime x ? new PBTime(x) : new PBTime();
			}
		}
		public static PBTime Time(PBValue h, PBValue m, PBValue s) => new PBTime((int)h.ToDecimalSafe(), (int)m.ToDecimalSafe(), (int)s.ToDecimalSafe());
		public static PBDateTime DateTime(object v)
		{
			if (v is PBAny a) v = a.Value;
			switch (v)
			{
				case null: return PBDateTime.Null();
				case IPBValue p when p.IsNullValue: return PBDateTime.Null();
				case PBDateValue d: return new PBDateTime(d.v);
				default: return ParseDateTime(v.ToString()) is System.DateTime x ? new PBDateTime(x) : PBDateTime.Null();
			}
		}
		public static PBDateTime DateTime(PBDate d, PBTime t) => N(d) ? PBDateTime.Null() : new PBDateTime(d.v.Date + (N(t) ? TimeSpan.Zero : t.v.TimeOfDay));
		public static PBBoolean IsDate(PBString s) => !N(s) && ParseDateTime(s.Value) is System.DateTime d && d.Year > 1;
		public static PBBoolean IsTime(PBString s) => !N(s) && ParseDateTime(s.Value) != null;
		public static PBDate RelativeDate(PBDate d, PBLong n) => N(d) || N(n) ? PBDate.Null() : new PBDate(d.v.AddDays(n.Value));
		public static PBTime RelativeTime(PBTime t, PBLong n)
		{
			if (N(t) || N(n)) return PBTime.Null();
			var r = t.v.TimeOfDay.TotalSeconds + n.Value;
			r = Math.Max(0, Math.Min(86399, r));
			return new PBTime(new System.DateTime(1900, 1, 1).AddSeconds(r));
		}
		public static PBLong DaysAfter(PBDate a, PBDate b) => N(a) || N(b) ? PBLong.Null() : new PBLong((int)(b.v.Date - a.v.Date).TotalDays);
		public static PBLong SecondsAfter(PBTime a, PBTime b) => N(a) || N(b) ? PBLong.Null() : new PBLong((int)(b.v.TimeOfDay - a.v.TimeOfDay).TotalSeconds);
		// DayNumber: Sunday is 1.
		public static PBInt DayNumber(PBDate d) => N(d) ? PBInt.Null() : new PBInt((short)((int)d.v.DayOfWeek + 1));
		public static PBString DayName(PBDate d) => N(d) ? PBString.Null : new PBString(d.v.DayOfWeek.ToString());
		public static PBLong Year(PBDate d) => N(d) ? PBLong.Null() : new PBLong(d.v.Year);
		public static PBLong Month(PBDate d) => N(d) ? PBLong.Null() : new PBLong(d.v.Month);
		public static PBLong Day(PBDate d) => N(d) ? PBLong.Null() : new PBLong(d.v.Day);
		public static PBInt Hour(PBTime t) => N(t) ? PBInt.Null() : new PBInt(t.v.Hour);
		public static PBInt Minute(PBTime t) => N(t) ? PBInt.Null() : new PBInt(t.v.Minute);
		public static PBInt Second(PBTime t) => N(t) ? PBInt.Null() : new PBInt(t.v.Second);

		// ---- assignment helpers and objects
		public static T Assign<T>(T x) => x is PBString s ? (T)(object)s.Clone() : x;
		public static void AssignVariable<T>(ref T target, T value) => target = value;
		public static object PBClone(object o) => o is PBStructure s ? s.PBClone() : o is PBArray a ? a.Clone() : o;
		public static PBBlob Blob(object v) { if (v is PBAny a) v = a.Value; return v is PBBlob b ? b : new PBBlob(v == null ? null : System.Text.Encoding.Unicode.GetBytes(v.ToString())); }

		// ---- the user interface: a web service shows nothing
		public static PBInt MessageBox(PBString title, PBString text) => new PBInt(1);
		/// <summary>
		/// Neither MessageBox overload shows anything, and both always return 1. PowerBuilder
		/// displays a dialog and returns the number of the button the user clicked.
		/// </summary>
		public static PBInt MessageBox(PBString title, PBString text, PBIconValue icon) => new PBInt(1);
		/// <summary>
		/// The body is empty. PowerBuilder's SetPointer changes the mouse pointer and returns the
		/// previous one, and this stub does neither.
		/// </summary>
		public static void SetPointer(PBPointerValue p) { }
		public static void Sleep(PBLong seconds) => System.Threading.Thread.Sleep((int)(seconds.ToDecimalSafe() * 1000));
		
	}
}
