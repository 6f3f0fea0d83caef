// Runtime stand-in (see README): the 4GL's object model: objects with create/destroy and events, structures,
// global-function holders, the application object, sessions and runtime errors.
using System;
using System.Linq;
using System.Reflection;

namespace Sybase.PowerBuilder
{
	public partial class PBPowerObject : IPBValue
	{
		public bool IsNullValue => false;
		public object ToObject() => this;
		public virtual void create() { }
		public virtual void destroy() { }
		protected virtual void _init() { }
		protected virtual void InitializeComponents() { }
		public IPBSession GetSession() => PBSessionBase.CurrentBase;
		public static IPBSession GetCurrentSession() => PBSessionBase.CurrentBase;
		public PBContext GetContext() => new PBContext();
		public object CreateInstance(Type t) => PBSessionBase.CurrentBase.CreateInstance(t);
		public PBPowerObject app => PBApplication.CurrentApplication;

		/// <summary>Runs the event script of that name, if the object has one.</summary>
		public PBLong TriggerEvent(string name)
		{
			var m = GetType().GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance)
				.FirstOrDefault(x => x.GetParameters().Length == 0 && x.GetCustomAttributes<PBEventAttribute>().Any(a => string.Equals(a.Name, name, StringComparison.OrdinalIgnoreCase)));
			if (m == null || name == "create" || name == "destroy") return new PBLong(-1);
			m.Invoke(this, null);
			return new PBLong(1);
		}
		public PBLong TriggerEvent(PBString name) => TriggerEvent((string)name);

		/// <summary>Fills the instance variables, in declaration order, from an any-array; gives the count filled.</summary>
		public int FromUnboundedAnyArray(PBUnboundedAnyArray a)
		{
			var fields = InstanceFields(GetType());
			int n = 0;
			for (int i = 0; i < fields.Length && i < a.Count; i++, n++)
			{
				object v = a[i + 1];
				fields[i].SetValue(this, PBSystemFunctions.ConvertValue(v as IPBValue, fields[i].FieldType) ?? v);
			}
			return n;
		}

		internal static FieldInfo[] InstanceFields(Type t) =>
			t.GetFields(BindingFlags.Public | BindingFlags.Instance).Where(f => f.DeclaringType != typeof(PBPowerObject) && !f.IsInitOnly).OrderBy(f => f.MetadataToken).ToArray();

		// Arrays of runtime values, read by the generated SQL wrappers after a statement ran.
		public PBSqlStorage sqlStorageArray = new PBSqlStorage();
	}

	public partial class PBNonVisualObject : PBPowerObject
	{
		public PBNonVisualObject() { }
		public PBNonVisualObject(IPBSession session) { }
	}

	public partial class PBObject : PBNonVisualObject { }

	public partial class PBFunction_Object : PBNonVisualObject { }

	public abstract partial class PBStructure : PBPowerObject
	{
		// A structure is copied by value: the copy owns its values, nested structures and arrays. The generated Clone
		// overrides set each field back to the original's after base.Clone(), so PBClone copies what is still shared.
		public virtual object Clone() => OwnValues((PBStructure)MemberwiseClone());
		public object PBClone() => OwnValues((PBStructure)Clone());
		PBStructure OwnValues(PBStructure c)
		{
			foreach (var f in InstanceFields(GetType()))
				if (f.GetValue(c) is object v && ReferenceEquals(v, f.GetValue(this))) f.SetValue(c, PBArray.CloneElement(v));
			return c;
		}
		public virtual PBUnboundedAnyArray ToUnboundedAnyArray()
		{
			var a = new PBUnboundedAnyArray();
			foreach (var f in InstanceFields(GetType())) a.Add(new PBAny(f.GetValue(this)));
			return a;
		}
		public void AssignFrom(PBStructure other)
		{
			if (other == null) return;
			foreach (var f in InstanceFields(GetType()))
				if (f.DeclaringType.IsAssignableFrom(other.GetType())) f.SetValue(this, PBArray.CloneElement(f.GetValue(other)));
		}
	}

	public partial class PBContext
	{
		public IntPtr rtthis => PBSessionBase.CurrentBase.rtthis;
	}

	public interface IPBSession
	{
		object CreateInstance(Type t);
		T CreateInstance<T>();
		void DestroyObject(object o);
		IntPtr rtthis { get; }
	}

	public partial class PBSessionBase : IPBSession
	{
		[ThreadStatic] static PBSessionBase current;
		static int handles;
		readonly IntPtr handle = new IntPtr(System.Threading.Interlocked.Increment(ref handles));
		public IntPtr rtthis => handle;
		public static bool HasPBExtensions;
		public static Assembly MainAssembly;

		/// <summary>The session of the running call; a call that has none gets one.</summary>
		public static PBSessionBase CurrentBase
		{
			get => current ?? (current = new Web.PBSession());
			set => current = value;
		}
		public static IPBSession GetCurrentSession() => CurrentBase;

		public object CreateInstance(Type t)
		{
			if (t == typeof(PBString)) return PBString.DefaultValue;
			var o = Activator.CreateInstance(t);
			(o as PBPowerObject)?.create();
			return o;
		}
		public T CreateInstance<T>() => (T)CreateInstance(typeof(T));
		public void DestroyObject(object o) => (o as PBPowerObject)?.destroy();
	}

	public partial class PBApplication : PBNonVisualObject
	{
		public static PBApplication CurrentApplication { get; set; }
		public static PBApplication GetCurrentApplication() => CurrentApplication;
		public static string ApplicationName;
		public string AppName;
		public bool FreeDBLibraries;
		/// <summary>
		/// Error and Message give null in this stub, unlike PowerBuilder, where the global Error
		/// and Message objects exist for the whole run of the application.
		/// </summary>
		public virtual PBError Error => null;
		public virtual PBMessage Message => null;
		public virtual void systemerror() { }
		public PBApplication() { CurrentApplication = this; }
		/// <summary>
		/// Halt does nothing in this stub and ignores close, so the call simply returns. In
		/// PowerBuilder, HALT ends the application at once, and HALT CLOSE runs the application's
		/// Close event first.
		/// </summary>
		public void Halt(bool close) { }
	}

	public partial class PBError : PBNonVisualObject
	{
		public PBLong Number = PBLong.DefaultValue;
		public PBString Text = PBString.DefaultValue;
		public PBString WindowMenu = PBString.DefaultValue;
		public PBString Object = PBString.DefaultValue;
		public PBString ObjectEvent = PBString.DefaultValue;
		public PBLong Line = PBLong.DefaultValue;
	}

	public partial class PBMessage : PBNonVisualObject
	{
		public PBPowerObject PowerObjectParm;
		public PBString StringParm = PBString.DefaultValue;
	}

	// Runtime errors are thrown as exceptions whose .E is the error object.
	public partial class PBThrowable : PBObject
	{
		public PBString Text = PBString.DefaultValue;
		public PBString GetMessage() => Text;
	}
	public partial class PBRuntimeError : PBThrowable
	{
		public PBLong Line = PBLong.DefaultValue;
		public PBString ObjectName = PBString.DefaultValue;
		public PBString RoutineName = PBString.DefaultValue;
		public PBString Description = PBString.DefaultValue;
		public RuntimeErrorCode Code;
		public static void Throw(RuntimeErrorCode code, object[] args = null)
		{
			var e = new PBRuntimeError { Code = code, Text = code + (args == null ? "" : ": " + string.Join(", ", args)) };
			throw new PBRuntimeErrorE(e);
		}
	}
	public partial class PBNullObjectError : PBRuntimeError { }
	public partial class PBDivideByZeroError : PBRuntimeError { }
	public partial class PBOLERuntimeError : PBRuntimeError { }
	public partial class PBDWRuntimeError : PBRuntimeError { }
	public partial class PBCORBASystemException : PBRuntimeError { }

	public partial class PBExceptionE : Exception
	{
		public readonly PBThrowable E;
		public PBExceptionE(PBThrowable e) : base(e?.Text) { E = e; }
	}
	public partial class PBRuntimeErrorE : PBExceptionE
	{
		public new readonly PBRuntimeError E;
		public PBRuntimeErrorE(PBRuntimeError e) : base(e) { E = e; }
	}
	public partial class PBNullObjectErrorE : PBRuntimeErrorE { public new readonly PBNullObjectError E; public PBNullObjectErrorE(PBNullObjectError e) : base(e) { E = e; } }
	public partial class PBDivideByZeroErrorE : PBRuntimeErrorE { public new readonly PBDivideByZeroError E; public PBDivideByZeroErrorE(PBDivideByZeroError e) : base(e) { E = e; } }
	public partial class PBOLERuntimeErrorE : PBRuntimeErrorE { public new readonly PBOLERuntimeError E; public PBOLERuntimeErrorE(PBOLERuntimeError e) : base(e) { E = e; } }
	public partial class PBDWRuntimeErrorE : PBRuntimeErrorE { public new readonly PBDWRuntimeError E; public PBDWRuntimeErrorE(PBDWRuntimeError e) : base(e) { E = e; } }
	public partial class PBCORBASystemExceptionE : PBRuntimeErrorE { public new readonly PBCORBASystemException E; public PBCORBASystemExceptionE(PBCORBASystemException e) : base(e) { E = e; } }
}

namespace Sybase.PowerBuilder.Web
{
	public partial class PBSession : PBSessionBase
	{
		public static PBSession CurrentSession => (PBSession)CurrentBase;
		public static new IPBSession GetCurrentSession() => CurrentBase;
		public static IntPtr SessionThis => CurrentBase.rtthis;
		public static string SLibraryList;
	}

	/// <summary>The web target's global object; the host creates it once at start.</summary>
	public partial class WebGlobal { }
}
