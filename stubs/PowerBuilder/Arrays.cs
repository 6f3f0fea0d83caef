// Runtime stand-in (see README): the 4GL's 1-based arrays, unbounded (grow on Extend or on assignment past the end)
// and bounded (fixed lower/upper bounds).
using System;
using System.Collections.Generic;

namespace Sybase.PowerBuilder
{
	public partial class PBArray : IPBValue
	{
		public sealed class ArrayBounds
		{
			public readonly int Lower, Upper;
			public ArrayBounds(int[] bounds) { Lower = bounds.Length > 1 ? bounds[0] : 1; Upper = bounds.Length > 1 ? bounds[1] : bounds[0]; }
			public ArrayBounds(int lower, int upper) { Lower = lower; Upper = upper; }
		}

		protected readonly List<object> items = new List<object>();
		public Type ElementType { get; protected set; }
		public int Lower { get; protected set; } = 1;
		public bool Bounded { get; protected set; }

		public PBArray() : this(typeof(PBAny)) { }
		public PBArray(Type elementType) { ElementType = elementType ?? typeof(PBAny); }
		public PBArray(Type elementType, ArrayBounds bounds) : this(elementType)
		{
			Bounded = true; Lower = bounds.Lower;
			for (int i = bounds.Lower; i <= bounds.Upper; i++) items.Add(NewElement());
		}

		public bool IsNullValue => false;
		public object ToObject() => this;
		public int Count => items.Count;
		public int UpperBound => Lower + items.Count - 1;
		public int LowerBound => Lower;

		internal object NewElement() => DefaultOf(ElementType);

		internal static object DefaultOf(Type t)
		{
			if (t == null || t == typeof(PBAny) || t == typeof(object)) return new PBAny();
			if (t == typeof(PBString)) return PBString.DefaultValue;
			if (t.IsAbstract || t.IsInterface) return null;
			if (typeof(PBStructure).IsAssignableFrom(t)) return PBSessionBase.CurrentBase.CreateInstance(t);
			if (typeof(PBValue).IsAssignableFrom(t))
			{
				var p = t.GetProperty("DefaultValue", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static);
				return p != null ? p.GetValue(null) : Activator.CreateInstance(t);
			}
			return null;
		}

		protected object Get(long index)
		{
			long i = index - Lower;
			if (i < 0 || i >= items.Count)
			{
				if (Bounded) PBRuntimeError.Throw(RuntimeErrorCode.ArrayBoundsExceeded);
				return NewElement();
			}
			return items[(int)i];
		}

		protected void Set(long index, object value)
		{
			long i = index - Lower;
			if (i < 0 || (Bounded && i >= items.Count)) PBRuntimeError.Throw(RuntimeErrorCode.ArrayBoundsExceeded);
			while (items.Count <= i) items.Add(NewElement());
			items[(int)i] = Convert(value);
		}

		/// <summary>Stores a value the way the element type holds it (an any-array keeps any values).</summary>
		protected virtual object Convert(object value)
		{
			if (ElementType == typeof(PBAny) && !(value is PBAny)) return new PBAny(value);
			if (value is PBAny a && ElementType != typeof(PBAny) && ElementType.IsInstanceOfType(a.Value)) return a.Value;
			return value;
		}

		public object this[int index] { get => Get(index); set => Set(index, value); }
		public object this[long index] { get => Get(index); set => Set(index, value); }

		public int Extend(int upper)
		{
			while (UpperBound < upper) items.Add(NewElement());
			return upper;
		}
		public int Extend(long upper) => Extend((int)upper);

		public void Add(object value) => items.Add(Convert(value));
		public void Add(PBAny value) => items.Add(Convert(value));

		public Array GetArray() => items.ToArray();
		public IEnumerable<object> Items => items;

		public virtual PBArray Clone()
		{
			var c = (PBArray)MemberwiseClone();
			typeof(PBArray).GetField("items", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(c, new List<object>());
			foreach (var o in items) c.items.Add(CloneElement(o));
			return c;
		}

		internal static object CloneElement(object o)
		{
			switch (o)
			{
				case PBArray a: return a.Clone();
				case PBStructure st: return st.PBClone();
				case PBAny any: return new PBAny(CloneElement(any.Value));
				case PBValue v: return v.CopyValue();
				default: return o;
			}
		}

		public void AssignFrom(PBArray other)
		{
			if (other == null) return;
			if (Bounded)
			{
				for (int i = 0; i < items.Count; i++) items[i] = i < other.items.Count ? Convert(CloneElement(other.items[i])) : NewElement();
			}
			else
			{
				items.Clear();
				foreach (var o in other.items) items.Add(Convert(CloneElement(o)));
			}
		}
	}

	public partial class PBUnboundedArray : PBArray
	{
		public PBUnboundedArray() { }
		public PBUnboundedArray(Type elementType) : base(elementType) { }
		public new PBUnboundedArray Clone() => (PBUnboundedArray)base.Clone();
	}

	public partial class PBBoundedArray : PBArray
	{
		public PBBoundedArray(Type elementType, ArrayBounds bounds) : base(elementType, bounds) { }
		public PBBoundedArray(Type elementType, int[] bounds) : base(elementType, new ArrayBounds(bounds)) { }
	}

	public partial class PBUnboundedAnyArray : PBUnboundedArray
	{
		public PBUnboundedAnyArray() : base(typeof(PBAny)) { }
		public PBUnboundedAnyArray(params PBAny[] values) : base(typeof(PBAny)) { foreach (var v in values) Add(v); }
		public new PBUnboundedAnyArray Clone() => (PBUnboundedAnyArray)base.Clone();
	}

	public partial class PBTypedUnboundedArray<T> : PBUnboundedArray where T : class
	{
		public PBTypedUnboundedArray() : base(typeof(T)) { }
		public new T this[int index] { get => (T)Get(index); set => Set(index, value); }
		public new T this[long index] { get => (T)Get(index); set => Set(index, value); }
		protected override object Convert(object value) => value is T ? value : value is PBAny a && a.Value is T t ? t : value is IPBValue v ? PBSystemFunctions.ConvertValue(v, typeof(T)) : value;
	}

	public partial class PBTypedBoundedArray<T> : PBBoundedArray where T : class
	{
		public PBTypedBoundedArray(ArrayBounds bounds) : base(typeof(T), bounds) { }
		public new T this[int index] { get => (T)Get(index); set => Set(index, value); }
		public new T this[long index] { get => (T)Get(index); set => Set(index, value); }
		protected override object Convert(object value) => value is T ? value : value is PBAny a && a.Value is T t ? t : value is IPBValue v ? PBSystemFunctions.ConvertValue(v, typeof(T)) : value;
	}

	public partial class PBUnboundedStringArray : PBTypedUnboundedArray<PBString>
	{
		public new PBUnboundedStringArray Clone() => (PBUnboundedStringArray)base.Clone();
	}
	public partial class PBUnboundedLongArray : PBTypedUnboundedArray<PBLong>
	{
		public PBUnboundedLongArray() { }
		public PBUnboundedLongArray(params PBLong[] values) { foreach (var v in values) Add(v); }
		public new PBUnboundedLongArray Clone() => (PBUnboundedLongArray)base.Clone();
	}
	public partial class PBUnboundedIntArray : PBTypedUnboundedArray<PBInt>
	{
		public new PBUnboundedIntArray Clone() => (PBUnboundedIntArray)base.Clone();
	}
	public partial class PBUnboundedDecimalArray : PBTypedUnboundedArray<PBDecimal>
	{
		public PBUnboundedDecimalArray() { }
		public PBUnboundedDecimalArray(int size) { Extend(size); }
		public new PBUnboundedDecimalArray Clone() => (PBUnboundedDecimalArray)base.Clone();
	}
	public partial class PBUnboundedDateTimeArray : PBTypedUnboundedArray<PBDateTime> { }

	public partial class PBBoundedStringArray : PBTypedBoundedArray<PBString>
	{
		public PBBoundedStringArray(ArrayBounds bounds) : base(bounds) { }
		public PBBoundedStringArray(ArrayBounds bounds, PBString[] values) : base(bounds) { for (int i = 0; i < values.Length && i < Count; i++) this[Lower + i] = values[i]; }
	}
	public partial class PBBoundedLongArray : PBTypedBoundedArray<PBLong> { public PBBoundedLongArray(ArrayBounds bounds) : base(bounds) { } }
	public partial class PBBoundedTimeArray : PBTypedBoundedArray<PBTime> { public PBBoundedTimeArray(ArrayBounds bounds) : base(bounds) { } }
	public partial class PBBoundedDateTimeArray : PBTypedBoundedArray<PBDateTime> { public PBBoundedDateTimeArray(ArrayBounds bounds) : base(bounds) { } }
	public partial class PBBoundedDecimalArray : PBTypedBoundedArray<PBDecimal>
	{
		public PBBoundedDecimalArray(ArrayBounds bounds) : base(bounds) { }
		/// <summary>
		/// The precision argument is ignored in this stub, so elements keep every decimal place
		/// they are given. In PowerBuilder, a decimal{n} declaration holds its values to n decimal
		/// places.
		/// </summary>
		public PBBoundedDecimalArray(ArrayBounds bounds, int precision) : base(bounds) { }
	}
}
