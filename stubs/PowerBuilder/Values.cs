// Runtime stand-in for the 4GL's value types (see README): strings, booleans, dates, blobs and the any-type,
// with the 4GL's null rules. Numeric types are in Values.g.cs.
using System;
using System.Globalization;

namespace Sybase.PowerBuilder
{
	public interface IPBValue
	{
		bool IsNullValue { get; }
		object ToObject();
	}

	public abstract partial class PBValue : IPBValue
	{
		internal bool isNull;
		public bool IsNullValue => isNull;
		public PBBoolean IsNull() => isNull;
		public void SetNull() { isNull = true; ClearValue(); }
		protected virtual void ClearValue() { }
		public abstract object ToObject();
		public virtual decimal ToDecimal() => Convert.ToDecimal(ToObject(), CultureInfo.InvariantCulture);
		public virtual double ToDouble() => (double)ToDecimal();
		public decimal ToDecimalSafe() => isNull ? 0m : ToDecimal();
		public double ToDoubleSafe() => isNull ? 0d : ToDouble();
		public virtual string ToFormattedString() => ToString() ?? "";
		internal PBValue CopyValue() => (PBValue)MemberwiseClone();

		// A C# null of a value type (a variable declared `= default(PBLong)`) holds the type's initial value;
		// only a 4GL null (isNull) is null.
		internal static bool N(PBValue x) => x?.isNull == true;
		internal static decimal Dec(PBValue x) => x is null ? 0m : x.ToDecimalSafe();
		internal static double Dbl(PBValue x) => x is null ? 0d : x.ToDoubleSafe();

		internal static string FormatNumber(object v)
		{
			if (v is double d) return d.ToString("R", CultureInfo.InvariantCulture);
			if (v is float f) return f.ToString("R", CultureInfo.InvariantCulture);
			return Convert.ToString(v, CultureInfo.InvariantCulture);
		}

		/// <summary>Wraps a CLR value as the matching 4GL value.</summary>
		public static IPBValue FromObject(object o)
		{
			switch (o)
			{
				case null: return new PBAny(null);
				case IPBValue v: return v;
				case string s: return new PBString(s);
				case short s: return new PBInt(s);
				case int i: return new PBLong(i);
				case long l: return new PBLongLong(l);
				case decimal m: return new PBDecimal(m);
				case double d: return new PBDouble(d);
				case float f: return new PBReal(f);
				case bool b: return new PBBoolean(b);
				case DateTime t: return new PBDateTime(t);
				case byte[] bl: return new PBBlob(bl);
				default: return new PBAny(o);
			}
		}
	}

	public sealed partial class PBString : PBValue, IComparable
	{
		string v = "";
		public PBString() { }
		public PBString(string value) { if (value == null) isNull = true; else v = value; }
		public PBString(char[] value) : this(new string(value)) { }
		public static PBString DefaultValue => new PBString("");
		public static PBString Null => new PBString((string)null);
		public static PBDataType DataType => PBDataType.String;
		public string Value { get => isNull ? null : v; set { if (value == null) SetNull(); else { v = value; isNull = false; } } }
		public string value { get => Value; set => Value = value; }
		protected override void ClearValue() => v = "";
		public override object ToObject() => Value;
		public override decimal ToDecimal() => decimal.TryParse(v.Trim(), NumberStyles.Any, CultureInfo.InvariantCulture, out var d) ? d : 0m;
		public override string ToString() => Value;
		public override string ToFormattedString() => v;
		public int Length => v.Length;
		public PBLong Len() => isNull ? PBLong.Null() : new PBLong(v.Length);
		public PBString Trim() => isNull ? Null : new PBString(v.Trim(' '));
		public PBString Mid(int start, int length) => PBSystemFunctions.Mid(this, start, length);
		public PBString Clone() => new PBString(Value);
		public PBString Copy() => new PBString(Value);
		public static PBString Assign(PBString x) => x is null ? DefaultValue : x.Clone();
		public void AssignFrom(object x) { Value = x is IPBValue p ? (p.IsNullValue ? null : PBSystemFunctions.String(p).Value) : x?.ToString(); }
		public override bool Equals(object o) => o is PBString s && !isNull && !s.isNull && s.v == v;
		public override int GetHashCode() => v.GetHashCode();
		public int CompareTo(object o) => string.CompareOrdinal(v, (o as PBString)?.v ?? o?.ToString());

		static string V(PBString a) => a is null ? "" : a.v;
		public static implicit operator PBString(string s) => new PBString(s);
		public static implicit operator string(PBString s) => N(s) ? null : V(s);
		public static implicit operator PBString(char c) => new PBString(c.ToString());
		public static explicit operator PBString(PBAny a) => a?.Value is null ? Null : a.Value is PBString s ? s.Clone() : PBSystemFunctions.String(a);
		public static implicit operator PBAny(PBString s) => new PBAny(s);
		public static explicit operator PBString(PBLong l) => PBSystemFunctions.String(l);
		public static PBString operator +(PBString a, PBString b) => N(a) || N(b) ? Null : new PBString(V(a) + V(b));
		public static PBString operator +(PBString a, string b) => N(a) || b == null ? Null : new PBString(V(a) + b);
		public static PBString operator +(string a, PBString b) => a == null || N(b) ? Null : new PBString(a + V(b));
		public static PBString operator +(PBString a, char b) => N(a) ? Null : new PBString(V(a) + b);
		public static bool operator ==(PBString a, PBString b) => !N(a) && !N(b) && Cmp(V(a), V(b)) == 0;
		public static bool operator !=(PBString a, PBString b) => !N(a) && !N(b) && Cmp(V(a), V(b)) != 0;
		public static bool operator ==(PBString a, string b) => !N(a) && b != null && Cmp(V(a), b) == 0;
		public static bool operator !=(PBString a, string b) => !N(a) && b != null && Cmp(V(a), b) != 0;
		public static bool operator ==(string a, PBString b) => b == a;
		public static bool operator !=(string a, PBString b) => b != a;
		public static bool operator <(PBString a, PBString b) => !N(a) && !N(b) && Cmp(V(a), V(b)) < 0;
		public static bool operator >(PBString a, PBString b) => !N(a) && !N(b) && Cmp(V(a), V(b)) > 0;
		public static bool operator <=(PBString a, PBString b) => !N(a) && !N(b) && Cmp(V(a), V(b)) <= 0;
		public static bool operator >=(PBString a, PBString b) => !N(a) && !N(b) && Cmp(V(a), V(b)) >= 0;
		public static bool operator <(PBString a, string b) => !N(a) && b != null && Cmp(V(a), b) < 0;
		public static bool operator >(PBString a, string b) => !N(a) && b != null && Cmp(V(a), b) > 0;
		public static bool operator <=(PBString a, string b) => !N(a) && b != null && Cmp(V(a), b) <= 0;
		public static bool operator >=(PBString a, string b) => !N(a) && b != null && Cmp(V(a), b) >= 0;
		// The 4GL compares strings case-sensitively, ignoring trailing blanks of neither side.
		static int Cmp(string a, string b) => string.CompareOrdinal(a, b);
	}

	public sealed partial class PBBoolean : PBValue
	{
		bool v;
		public PBBoolean() { }
		public PBBoolean(bool value) { v = value; }
		public static PBBoolean DefaultValue => new PBBoolean(false);
		public static PBBoolean True => new PBBoolean(true);
		public static PBBoolean False => new PBBoolean(false);
		public static PBBoolean TRUE => new PBBoolean(true);
		public static PBBoolean FALSE => new PBBoolean(false);
		public static PBBoolean Null() => new PBBoolean { isNull = true };
		public bool Value { get => v && !isNull; set { v = value; isNull = false; } }
		public bool BooleanValue => Value;
		public bool booleanValue => Value;
		public override object ToObject() => isNull ? null : (object)v;
		public override decimal ToDecimal() => v ? 1 : 0;
		public override string ToString() => isNull ? null : v ? "true" : "false";
		public PBBoolean Clone() => isNull ? Null() : new PBBoolean(v);
		public static PBBoolean Assign(PBBoolean x) => x is null ? DefaultValue : x.Clone();
		public void AssignFrom(object x) { if (x is PBBoolean b) { v = b.v; isNull = b.isNull; } else if (x is bool bb) { v = bb; isNull = false; } else SetNull(); }
		public override bool Equals(object o) => o is PBBoolean b && b.Value == Value;
		public override int GetHashCode() => Value ? 1 : 0;
		static bool V(PBBoolean a) => !(a is null) && a.v;
		public static implicit operator PBBoolean(bool b) => new PBBoolean(b);
		public static implicit operator bool(PBBoolean b) => !N(b) && V(b);
		public static implicit operator PBAny(PBBoolean b) => new PBAny(b);
		public static explicit operator PBBoolean(PBAny a) => a?.Value is PBBoolean b ? b.Clone() : a?.Value is bool bb ? new PBBoolean(bb) : Null();
		public static bool operator true(PBBoolean b) => !N(b) && V(b);
		public static bool operator false(PBBoolean b) => N(b) || !V(b);
		public static bool operator ==(PBBoolean a, PBBoolean b) => !N(a) && !N(b) && V(a) == V(b);
		public static bool operator !=(PBBoolean a, PBBoolean b) => !N(a) && !N(b) && V(a) != V(b);
		public static bool operator ==(PBBoolean a, bool b) => !N(a) && V(a) == b;
		public static bool operator !=(PBBoolean a, bool b) => !N(a) && V(a) != b;
		public static bool operator ==(bool a, PBBoolean b) => b == a;
		public static bool operator !=(bool a, PBBoolean b) => b != a;
		// Compared with an integer true counts as 1 and false as 0.
		public static bool operator ==(PBBoolean a, int b) => !N(a) && (V(a) ? 1 : 0) == b;
		public static bool operator !=(PBBoolean a, int b) => !N(a) && (V(a) ? 1 : 0) != b;
		/// <summary>The <c>&lt;&gt;</c> on two strings, called by name.</summary>
		public static bool op_inequality(PBString a, PBString b) => a != b;
	}

	/// <summary>Comparisons give plain booleans, on which the files also read <c>.booleanValue</c> and compare with 1 or 0.</summary>
	public static class PBBoolExtensions
	{
		extension(bool b)
		{
			public bool booleanValue => b;
		}

		extension(bool)
		{
			public static bool operator ==(bool a, int b) => (a ? 1 : 0) == b;
			public static bool operator !=(bool a, int b) => (a ? 1 : 0) != b;
		}
	}

	public sealed partial class PBInt
	{
		public static PBInt Zero => new PBInt(0);
		public static PBInt One => new PBInt(1);
	}

	/// <summary>The plain boolean the generated code uses for conditions.</summary>
	public struct PBBool
	{
		readonly bool v;
		public PBBool(bool value) { v = value; }
		public static implicit operator PBBool(bool b) => new PBBool(b);
		public static implicit operator bool(PBBool b) => b.v;
		public static implicit operator PBBool(PBBoolean b) => new PBBool(b);
		public static implicit operator PBBoolean(PBBool b) => new PBBoolean(b.v);
	}

	public abstract partial class PBDateValue : PBValue, IComparable
	{
		internal DateTime v;
		public override object ToObject() => isNull ? null : (object)v;
		public override decimal ToDecimal() => v.Ticks;
		public int CompareTo(object o) => o is PBDateValue d ? v.CompareTo(d.v) : 1;
		public override bool Equals(object o) => o is PBDateValue d && !isNull && !d.isNull && d.v == v;
		public override int GetHashCode() => v.GetHashCode();
		protected static DateTime V(PBDateValue a) => a is null ? new DateTime(1900, 1, 1) : a.v;
	}

	public sealed partial class PBDate : PBDateValue
	{
		public PBDate() { v = new DateTime(1900, 1, 1); }
		public PBDate(DateTime d) { v = d.Date; }
		public PBDate(int y, int m, int d) { v = new DateTime(y, m, d); }
		public static PBDate DefaultValue => new PBDate();
		public static PBDate Null() => new PBDate { isNull = true };
		public DateTime Value { get => v; set { v = value.Date; isNull = false; } }
		public override string ToString() => isNull ? null : v.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
		public PBDate Clone() => isNull ? Null() : new PBDate(v);
		public void AssignFrom(PBDate d) { if (N(d)) SetNull(); else { v = V(d); isNull = false; } }
		public static implicit operator PBDate(DateTime d) => new PBDate(d);
		public static implicit operator DateTime(PBDate d) => N(d) ? DateTime.MinValue : V(d);
		public static implicit operator PBAny(PBDate d) => new PBAny(d);
		public static explicit operator PBDate(PBAny a) => a?.Value is PBDateValue d && !d.isNull ? new PBDate(d.v) : a?.Value is DateTime t ? new PBDate(t) : Null();
		public static bool operator ==(PBDate a, PBDate b) => !N(a) && !N(b) && V(a) == V(b);
		public static bool operator !=(PBDate a, PBDate b) => !N(a) && !N(b) && V(a) != V(b);
		public static bool operator <(PBDate a, PBDate b) => !N(a) && !N(b) && V(a) < V(b);
		public static bool operator >(PBDate a, PBDate b) => !N(a) && !N(b) && V(a) > V(b);
		public static bool operator <=(PBDate a, PBDate b) => !N(a) && !N(b) && V(a) <= V(b);
		public static bool operator >=(PBDate a, PBDate b) => !N(a) && !N(b) && V(a) >= V(b);
	}

	public sealed partial class PBTime : PBDateValue
	{
		public PBTime() { v = new DateTime(1900, 1, 1); }
		public PBTime(DateTime d) { v = new DateTime(1900, 1, 1) + d.TimeOfDay; }
		public PBTime(int h, int m, int s) { v = new DateTime(1900, 1, 1, h, m, s); }
		public static PBTime DefaultValue => new PBTime();
		public static PBTime Null() => new PBTime { isNull = true };
		public TimeSpan TimeOfDay => v.TimeOfDay;
		public override string ToString() => isNull ? null : v.ToString("HH:mm:ss", CultureInfo.InvariantCulture);
		public PBTime Clone() => isNull ? Null() : new PBTime(v);
		public void AssignFrom(PBTime d) { if (N(d)) SetNull(); else { v = V(d); isNull = false; } }
		public static implicit operator PBTime(DateTime d) => new PBTime(d);
		public static implicit operator DateTime(PBTime d) => N(d) ? DateTime.MinValue : V(d);
		public static implicit operator PBAny(PBTime d) => new PBAny(d);
		public static explicit operator PBTime(PBAny a) => a?.Value is PBDateValue d && !d.isNull ? new PBTime(d.v) : a?.Value is DateTime t ? new PBTime(t) : Null();
		public static bool operator ==(PBTime a, PBTime b) => !N(a) && !N(b) && V(a) == V(b);
		public static bool operator !=(PBTime a, PBTime b) => !N(a) && !N(b) && V(a) != V(b);
		public static bool operator <(PBTime a, PBTime b) => !N(a) && !N(b) && V(a) < V(b);
		public static bool operator >(PBTime a, PBTime b) => !N(a) && !N(b) && V(a) > V(b);
		public static bool operator <=(PBTime a, PBTime b) => !N(a) && !N(b) && V(a) <= V(b);
		public static bool operator >=(PBTime a, PBTime b) => !N(a) && !N(b) && V(a) >= V(b);
	}

	public sealed partial class PBDateTime : PBDateValue
	{
		public PBDateTime() { v = new DateTime(1900, 1, 1); }
		public PBDateTime(DateTime d) { v = d; }
		public static PBDateTime DefaultValue => new PBDateTime();
		public static PBDateTime Null() => new PBDateTime { isNull = true };
		public DateTime Value { get => v; set { v = value; isNull = false; } }
		public override string ToString() => isNull ? null : v.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
		public PBDateTime Clone() => isNull ? Null() : new PBDateTime(v);
		public void AssignFrom(PBDateTime d) { if (N(d)) SetNull(); else { v = V(d); isNull = false; } }
		public static implicit operator PBDateTime(DateTime d) => new PBDateTime(d);
		public static implicit operator DateTime(PBDateTime d) => N(d) ? DateTime.MinValue : V(d);
		public static implicit operator PBAny(PBDateTime d) => new PBAny(d);
		public static explicit operator PBDateTime(PBAny a) => a?.Value is PBDateValue d && !d.isNull ? new PBDateTime(d.v) : a?.Value is DateTime t ? new PBDateTime(t) : Null();
		public static bool operator ==(PBDateTime a, PBDateTime b) => !N(a) && !N(b) && V(a) == V(b);
		public static bool operator !=(PBDateTime a, PBDateTime b) => !N(a) && !N(b) && V(a) != V(b);
		public static bool operator <(PBDateTime a, PBDateTime b) => !N(a) && !N(b) && V(a) < V(b);
		public static bool operator >(PBDateTime a, PBDateTime b) => !N(a) && !N(b) && V(a) > V(b);
		public static bool operator <=(PBDateTime a, PBDateTime b) => !N(a) && !N(b) && V(a) <= V(b);
		public static bool operator >=(PBDateTime a, PBDateTime b) => !N(a) && !N(b) && V(a) >= V(b);
	}

	public sealed partial class PBBlob : PBValue
	{
		byte[] v = new byte[0];
		public PBBlob() { }
		public PBBlob(byte[] value) { if (value == null) isNull = true; else v = value; }
		public static PBBlob DefaultValue => new PBBlob();
		public byte[] Value => isNull ? null : v;
		public override object ToObject() => Value;
		public override string ToString() => isNull ? null : System.Text.Encoding.Unicode.GetString(v);
		protected override void ClearValue() => v = new byte[0];
		public void AssignFrom(PBBlob b) { if (b is null || b.isNull) SetNull(); else { v = b.v; isNull = false; } }
		public static implicit operator PBAny(PBBlob b) => new PBAny(b);
		public static explicit operator PBBlob(PBAny a) => a?.Value is PBBlob b ? b : a?.Value is byte[] x ? new PBBlob(x) : new PBBlob(null);
	}

	/// <summary>The any-type: holds a value, an array, a structure or an object.</summary>
	public sealed partial class PBAny : PBValue
	{
		public object Value;
		public PBAny() { }
		public PBAny(object value) { Value = value is PBAny a ? a.Value : value; isNull = Value == null; }
		public override object ToObject() => Value is IPBValue v ? v.ToObject() : Value;
		public override string ToString() => Value?.ToString();
		public override decimal ToDecimal() => Value is PBValue p ? p.ToDecimalSafe() : Convert.ToDecimal(Value, CultureInfo.InvariantCulture);
		public static PBAny DefaultValue => new PBAny();
		public bool IsNullAny => Value == null || Value is IPBValue v && v.IsNullValue;
		public PBAny Clone() => new PBAny(Value);
		public static implicit operator PBAny(string s) => new PBAny(new PBString(s));
		public static implicit operator PBAny(int i) => new PBAny(new PBLong(i));
		public static implicit operator PBAny(bool b) => new PBAny(new PBBoolean(b));
		public static implicit operator PBAny(PBArray a) => new PBAny(a);
		public static implicit operator PBAny(PBPowerObject o) => new PBAny(o);
		public static explicit operator PBArray(PBAny a) => a?.Value as PBArray;
		public static explicit operator PBUnboundedArray(PBAny a) => a?.Value as PBUnboundedArray;
		public static explicit operator PBUnboundedAnyArray(PBAny a) => a?.Value as PBUnboundedAnyArray;
		public static explicit operator PBUnboundedStringArray(PBAny a) => a?.Value as PBUnboundedStringArray;
		public static explicit operator PBUnboundedLongArray(PBAny a) => a?.Value as PBUnboundedLongArray;
		public static explicit operator PBPowerObject(PBAny a) => a?.Value as PBPowerObject;
		public static explicit operator string(PBAny a) => a?.Value?.ToString();
		public static bool operator ==(PBAny a, PBAny b) => !(a is null) && !(b is null) && !a.IsNullAny && !b.IsNullAny && Equals(a.ToObject(), b.ToObject());
		public static bool operator !=(PBAny a, PBAny b) => !(a is null) && !(b is null) && !a.IsNullAny && !b.IsNullAny && !Equals(a.ToObject(), b.ToObject());
		public override bool Equals(object o) => ReferenceEquals(this, o);
		public override int GetHashCode() => base.GetHashCode();
		// Arithmetic on any-values: text joins, numbers add in decimal.
		static PBAny Num(PBAny a, PBAny b, System.Func<decimal, decimal, decimal> f) => a is null || b is null || a.IsNullAny || b.IsNullAny ? new PBAny() : new PBAny(new PBDecimal(f(a.ToDecimal(), b.ToDecimal())));
		public static PBAny operator +(PBAny a, PBAny b) => a?.Value is PBString || b?.Value is PBString ? new PBAny((PBString)a + (PBString)b) : Num(a, b, (x, y) => x + y);
		public static PBAny operator -(PBAny a, PBAny b) => Num(a, b, (x, y) => x - y);
		public static PBAny operator *(PBAny a, PBAny b) => Num(a, b, (x, y) => x * y);
		public static bool operator <(PBAny a, PBAny b) => Values.Compare(a?.Value, b?.Value) is int c && c != int.MinValue && c < 0;
		public static bool operator >(PBAny a, PBAny b) => Values.Compare(a?.Value, b?.Value) is int c && c != int.MinValue && c > 0;
		public static bool operator <=(PBAny a, PBAny b) => Values.Compare(a?.Value, b?.Value) is int c && c != int.MinValue && c <= 0;
		public static bool operator >=(PBAny a, PBAny b) => Values.Compare(a?.Value, b?.Value) is int c && c != int.MinValue && c >= 0;
	}

	public partial class PBRef<T>
	{
		public T val;
		public PBRef(T value) { val = value; }
	}

	public static class PBTypeOf<T>
	{
		public static PBDataType Default => PBDataType.Get(typeof(T));
	}

	public static class PBSpecialValues
	{
		public static void SetNull(PBValue v) => v?.SetNull();
	}

	public static class Values
	{
		public static bool Eq(object a, object b) => Compare(a, b) == 0;
		public static bool Ne(object a, object b) => Compare(a, b) is int c && c != 0 && c != int.MinValue;
		public static bool Gt(object a, object b) => Compare(a, b) is int c && c > 0 && c != int.MinValue;
		public static bool Le(object a, object b) => Compare(a, b) is int c && c <= 0 && c != int.MinValue;
		public static bool BoolExp(object a) => a is PBBoolean b ? (bool)b : a is bool x && x;
		// int.MinValue stands for "a null took part", which no comparison passes.
		internal static int Compare(object a, object b)
		{
			// A C# null holds the initial value of the other side's type.
			var x = a as PBValue ?? (a is null ? PBArray.DefaultOf(b?.GetType()) as PBValue : null);
			var y = b as PBValue ?? (b is null ? PBArray.DefaultOf(a?.GetType()) as PBValue : null);
			if (x is null || y is null || x.IsNullValue || y.IsNullValue) return int.MinValue;
			if (x is PBString || y is PBString) return string.CompareOrdinal(x.ToString(), y.ToString());
			if (x is PBDateValue dx && y is PBDateValue dy) return dx.v.CompareTo(dy.v);
			return x.ToDecimalSafe().CompareTo(y.ToDecimalSafe());
		}
	}

	public enum PBRelationalOperator { EqualTo, NotEqualTo, LessThan, GreaterThan, NotGreaterThan, NotLessThan }

	public static class PBExpression
	{
		public static bool Comparison(object a, object b, PBRelationalOperator op)
		{
			int c = Values.Compare(a, b is string s ? new PBString(s) : b);
			if (c == int.MinValue) return false;
			switch (op)
			{
				case PBRelationalOperator.EqualTo: return c == 0;
				case PBRelationalOperator.NotEqualTo: return c != 0;
				case PBRelationalOperator.LessThan: return c < 0;
				case PBRelationalOperator.GreaterThan: return c > 0;
				case PBRelationalOperator.NotGreaterThan: return c <= 0;
				default: return c >= 0;
			}
		}
	}
}
