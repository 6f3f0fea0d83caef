// Runtime stand-in (see README): COM objects. There is no COM here: ConnectToNewObject creates the stand-in class
// that carries the ProgID ([System.Runtime.InteropServices.ProgId] on a class in a loaded assembly; the
// stand-ins are in stubs/Com, compiled into this assembly) and forwards the late-bound calls and property
// reads/writes to it by case-insensitive member name, converting 4GL values to CLR values and back.
//
// The generated code creates a PBOleObject and casts it to PBOmObject to connect and disconnect, so PBOmObject
// is the base here (that cast is then always valid) and holds the logic.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;

namespace Sybase.PowerBuilder
{
	public partial class PBOmObject : PBExtObject
	{
		/// <summary>ConnectToNewObject's answers. Callers test 0 against anything else.</summary>
		public const int ConnectOk = 0, ConnectInvalidCall = -1, ConnectClassNotFound = -2, ConnectCreateFailed = -3;

		public bool Connected;
		object target;

		/// <summary>The stand-in object this one is connected to (null when not connected).</summary>
		public object Target => Connected ? target : null;

		public PBLong ConnectToNewObject(PBString progid)
		{
			if (Connected) DisconnectObject();
			string name = progid is null || progid.IsNullValue ? null : progid.Value;
			if (name == null) return new PBLong(ConnectInvalidCall);
			Type t = FindProgId(name.Trim());
			if (t == null) return new PBLong(ConnectClassNotFound);
			try { target = Activator.CreateInstance(t); }
			catch (Exception) { return new PBLong(ConnectCreateFailed); }
			Connected = true;
			return new PBLong(ConnectOk);
		}
		public PBLong connectToNewObject(PBString progid) => ConnectToNewObject(progid);

		public PBLong DisconnectObject()
		{
			if (target is IDisposable d) { try { d.Dispose(); } catch (Exception) { } }
			target = null;
			Connected = false;
			return new PBLong(0);
		}
		public PBLong disconnectObject() => DisconnectObject();

		public override void destroy() { DisconnectObject(); base.destroy(); }

		/// <summary>An object a stand-in hands back (a COM object in the original) becomes a connected OLE object.</summary>
		public static PBOleObject Wrap(object o)
		{
			if (o == null) return null;
			return new PBOleObject { target = o, Connected = true };
		}

		// ---- ProgID lookup ----------------------------------------------------------------------------------

		static readonly Dictionary<string, Type> progIds = new Dictionary<string, Type>(StringComparer.OrdinalIgnoreCase);
		static readonly HashSet<Assembly> scanned = new HashSet<Assembly>();

		/// <summary>The class whose [ProgId] is that name (case-insensitive, as ProgIDs are), or null.</summary>
		public static Type FindProgId(string progid)
		{
			lock (progIds)
			{
				if (progIds.TryGetValue(progid, out var t)) return t;
				foreach (var asm in new[] { typeof(PBOmObject).Assembly }.Concat(AppDomain.CurrentDomain.GetAssemblies()))
				{
					if (asm.IsDynamic || !scanned.Add(asm)) continue;
					Type[] types;
					try { types = asm.GetTypes(); }
					catch (ReflectionTypeLoadException e) { types = e.Types.Where(x => x != null).ToArray(); }
					catch (Exception) { continue; }
					foreach (var c in types)
					{
						if (!c.IsClass || c.IsAbstract) continue;
						var a = c.GetCustomAttributes(typeof(ProgIdAttribute), false).OfType<ProgIdAttribute>().FirstOrDefault();
						if (a?.Value != null && !progIds.ContainsKey(a.Value)) progIds[a.Value] = c;
					}
				}
				return progIds.TryGetValue(progid, out t) ? t : null;
			}
		}

		// ---- forwarding ---------------------------------------------------------------------------------------

		const BindingFlags Members = BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase;

		object Require(string what, string name)
		{
			if (!Connected || target == null) ThrowOle($"Error {what} {name}: the OLE object is not connected");
			return target;
		}

		protected override object Invoke(string name, PBUnboundedAnyArray args)
		{
			var t = Require("calling external object function", name);
			object[] pb = args == null ? new object[0] : args.Items.ToArray();
			var cands = t.GetType().GetMethods(Members).Where(m => string.Equals(m.Name, name, StringComparison.OrdinalIgnoreCase) && !m.IsSpecialName).ToList();
			var method = cands.FirstOrDefault(m => m.GetParameters().Length == pb.Length)
				?? cands.FirstOrDefault(m => m.GetParameters().Length > pb.Length && m.GetParameters().Skip(pb.Length).All(p => p.IsOptional));
			if (method == null)
			{
				// A property read through the call syntax (COM allows it for a property without arguments).
				var prop = pb.Length == 0 ? FindProperty(t, name) : null;
				if (prop != null && prop.CanRead) return Call(name, () => ToPB(prop.GetValue(t, null), prop.PropertyType));
				ThrowOle($"Error calling external object function {name}: no such function with {pb.Length} argument(s)");
			}
			var ps = method.GetParameters();
			var clr = new object[ps.Length];
			for (int i = 0; i < ps.Length; i++)
				clr[i] = i < pb.Length ? ToClr(pb[i], ps[i].ParameterType) : ps[i].DefaultValue is DBNull ? null : ps[i].DefaultValue;
			return Call(name, () => ToPB(method.Invoke(t, clr), method.ReturnType));
		}

		protected override object GetProperty(string name, PBUnboundedLongArray index)
		{
			var t = Require("accessing external object property", name);
			var prop = FindProperty(t, name);
			if (prop != null && prop.CanRead) return Call(name, () => ToPB(prop.GetValue(t, Indexes(prop, index)), prop.PropertyType));
			var field = t.GetType().GetField(name, Members);
			if (field != null) return ToPB(field.GetValue(t), field.FieldType);
			ThrowOle($"Error accessing external object property {name}: no such property");
			return null;
		}

		protected override void SetProperty(string name, PBUnboundedLongArray index, object value)
		{
			var t = Require("accessing external object property", name);
			var prop = FindProperty(t, name);
			if (prop != null && prop.CanWrite) { Call(name, () => { prop.SetValue(t, ToClr(value, prop.PropertyType), Indexes(prop, index)); return null; }); return; }
			var field = t.GetType().GetField(name, Members);
			if (field != null && !field.IsInitOnly) { field.SetValue(t, ToClr(value, field.FieldType)); return; }
			ThrowOle($"Error accessing external object property {name}: no such property");
		}

		static PropertyInfo FindProperty(object t, string name) =>
			t.GetType().GetProperties(Members).FirstOrDefault(p => string.Equals(p.Name, name, StringComparison.OrdinalIgnoreCase));

		static object[] Indexes(PropertyInfo p, PBUnboundedLongArray index)
		{
			var ps = p.GetIndexParameters();
			if (ps.Length == 0) return null;
			var items = index == null ? new object[0] : index.Items.ToArray();
			return ps.Select((x, i) => i < items.Length ? ToClr(items[i], x.ParameterType) : null).ToArray();
		}

		/// <summary>Runs a forwarded member; whatever the stand-in throws is the 4GL's OLE runtime error.</summary>
		static object Call(string name, Func<object> f)
		{
			try { return f(); }
			catch (TargetInvocationException e) when (e.InnerException != null)
			{
				if (e.InnerException is PBExceptionE) throw e.InnerException;
				ThrowOle($"Error calling external object function {name}: {e.InnerException.Message}");
				return null;
			}
			catch (PBExceptionE) { throw; }
			catch (Exception e)
			{
				ThrowOle($"Error calling external object function {name}: {e.Message}");
				return null;
			}
		}

		static void ThrowOle(string text) => throw new PBOLERuntimeErrorE(new PBOLERuntimeError { Text = text, Description = text });

		// ---- value conversion -------------------------------------------------------------------------------

		/// <summary>A 4GL value (or any-value) as the CLR type a stand-in member takes.</summary>
		public static object ToClr(object v, Type type)
		{
			if (v is PBAny a) v = a.Value;
			if (v is PBOmObject o) v = o.Target;
			else if (v is IPBValue p) v = p.IsNullValue ? null : p.ToObject();
			if (type == typeof(object)) return v;
			if (v == null) return type.IsValueType && Nullable.GetUnderlyingType(type) == null ? Activator.CreateInstance(type) : null;
			if (type.IsInstanceOfType(v)) return v;
			var u = Nullable.GetUnderlyingType(type) ?? type;
			if (u == typeof(string)) return Convert.ToString(v, CultureInfo.InvariantCulture);
			if (u == typeof(byte[]) && v is string s) return System.Text.Encoding.Unicode.GetBytes(s);
			if (u == typeof(bool) && v is string b) return !(b == "" || b == "0" || string.Equals(b, "false", StringComparison.OrdinalIgnoreCase));
			if (v is IConvertible) return Convert.ChangeType(v, u, CultureInfo.InvariantCulture);
			return v;
		}

		/// <summary>A CLR result as the 4GL value: string → PBString, integers → PBLong, bool → PBBoolean, byte[] → PBBlob,
		/// another object → a connected OLE object.</summary>
		public static object ToPB(object v, Type declared)
		{
			if (declared == typeof(void)) return null;
			var t = v?.GetType() ?? Nullable.GetUnderlyingType(declared) ?? declared;
			if (v is IPBValue || v is PBPowerObject) return v;
			if (t == typeof(string)) return new PBString((string)v);
			if (t == typeof(bool)) return v == null ? PBBoolean.Null() : new PBBoolean((bool)v);
			if (t == typeof(byte[])) return new PBBlob((byte[])v);
			if (t == typeof(int) || t == typeof(short) || t == typeof(byte) || t == typeof(sbyte) || t == typeof(ushort))
				return v == null ? PBLong.Null() : new PBLong(Convert.ToInt32(v, CultureInfo.InvariantCulture));
			if (v == null) return null;
			if (t.IsPrimitive || v is decimal || v is DateTime || v is uint || v is long) return PBValue.FromObject(v);
			return Wrap(v);
		}
	}

	public partial class PBOleObject : PBOmObject { }
}
