// The start's dispatch: what the web host did for the program. It starts the application once, then for each
// call gives a fresh session, creates the service object through it, converts the arguments to the operation's
// parameter types, calls the public ws_* operation by name and writes the result as XML (SOAP 1.1 or HTTP GET).
// Calls run one at a time: the application's transaction object is shared.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using Sybase.PowerBuilder;

namespace Traveller.Host
{
	public static class Dispatcher
	{
		/// <summary>
		/// Namespace of the SOAP "…Response" wrapper and of the root element of a bare GET result;
		/// nested elements are written without a namespace argument.
		/// </summary>
		public const string Tns = "http://tempuri.org/";
		const string SoapNs = "http://schemas.xmlsoap.org/soap/envelope/";
		const string XsiNs = "http://www.w3.org/2001/XMLSchema-instance";

		/// <summary>
		/// Serialises Start and every Call. C# lock is reentrant on the same thread, so Call can
		/// take it and then call Start, which takes it again, without deadlock.
		/// </summary>
		static readonly object gate = new object();
		/// <summary>
		/// Set only after create() returns, so a start that throws is attempted again by the next
		/// Start or Call.
		/// </summary>
		static bool started;
		/// <summary>
		/// The assembly that Find searches for service classes: the one holding c__traveller.
		/// </summary>
		static readonly Assembly program = typeof(c__traveller).Assembly;

		/// <summary>The web host's start: session set-up, the web target's global object, the application object and its create event.</summary>
		public static void Start()
		{
			lock (gate)
			{
				// Once started, later calls (Call runs Start on every request) return here at
				// once.
				if (started) return;
				// Session set-up comes first because the global object and the application's
				// create event run after it.
				c__traveller.InitSession();
				new PBWebApp.Global();
				new c__traveller().create();
				started = true;
			}
		}

		/// <summary>A request by path: POST /{service}.asmx (SOAP 1.1) or GET /{service}.asmx/{op}?…; anything else is 404.</summary>
		public static string Handle(string method, string path, NameValueCollection query, string body, out int status, out string contentType)
		{
			// Used for SOAP and GET answers, their faults included; only the 404 path replaces it.
			contentType = "text/xml; charset=utf-8";
			// Example: "/ws_a.asmx/ws_b" gives ["ws_a.asmx", "ws_b"], so service "ws_a" (".asmx"
			// is 5 characters), and a GET goes to Get. The path "/" gives [""], no service, so
			// 404.
			var parts = path.Trim('/').Split('/');
			string service = parts[0].EndsWith(".asmx", StringComparison.OrdinalIgnoreCase) ? parts[0].Substring(0, parts[0].Length - 5) : null;
			// Method names are compared case-sensitively. Any other shape, such as GET on
			// "/ws_a.asmx" or POST with an operation segment, falls through to 404.
			if (service != null && parts.Length == 1 && method == "POST") return Soap(service, body, out status);
			if (service != null && parts.Length == 2 && method == "GET") return Get(service, parts[1], query, out status);
			contentType = "text/plain; charset=utf-8";
			status = 404;
			return "Not found: " + method + " " + path;
		}

		/// <summary>SOAP 1.1: the body's first element names the operation, its child elements are the parameters by name.</summary>
		public static string Soap(string service, string envelope, out int status)
		{
			string op = null;
			try
			{
				XElement call;
				// The inner try turns a parse error into 400. An empty POST body fails to parse,
				// so it also gets 400.
				try
				{
					// Body is found by local name among the root's children whatever its
					// namespace. A missing or empty Body gives "no operation".
					var body = XDocument.Parse(envelope).Root?.Elements().FirstOrDefault(e => e.Name.LocalName == "Body");
					call = body?.Elements().FirstOrDefault() ?? throw new BadRequest("no operation in the SOAP body");
				}
				catch (XmlException e) { throw new BadRequest("the request is not XML: " + e.Message); }
				// The operation is the element's local name; its namespace is not checked.
				op = call.Name.LocalName;
				var m = Find(service, op);
				var result = Call(service, m, p =>
				{
					// Exact-case name first, then case-blind; with duplicates the first wins, and
					// child elements that match no parameter are ignored.
					var e = call.Elements().FirstOrDefault(x => x.Name.LocalName == p.Name)
						?? call.Elements().FirstOrDefault(x => string.Equals(x.Name.LocalName, p.Name, StringComparison.OrdinalIgnoreCase));
					if (e == null) throw new BadRequest("missing parameter " + p.Name);
					return FromXml(e, ParamType(p), p.GetCustomAttribute<PBArrayAttribute>(), null);
				});
				status = 200;
				return Envelope(w =>
				{
					// Named after the method's own name, which can differ in case from the
					// requested element. No result child is written for a void method, and values
					// put into ref parameters are not returned.
					w.WriteStartElement(m.Name + "Response", Tns);
					if (m.ReturnType != typeof(void)) WriteValue(w, m.Name + "Result", result);
					w.WriteEndElement();
				});
			}
			catch (Exception e)
			{
				var fault = Fault(e, out status);
				// 404 and 400 become soap:Client. The fault envelope is sent with that same HTTP
				// status, not always 500.
				string code = status == 500 ? "soap:Server" : "soap:Client";
				return Envelope(w =>
				{
					w.WriteStartElement("soap", "Fault", SoapNs);
					w.WriteElementString("faultcode", code);
					w.WriteElementString("faultstring", fault);
					w.WriteEndElement();
				});
			}
		}

		/// <summary>HTTP GET /{service}.asmx/{op}?name=value…: only for operations whose parameters are all simple; answers the bare result.</summary>
		public static string Get(string service, string op, NameValueCollection query, out int status)
		{
			try
			{
				var m = Find(service, op);
				// Any parameter whose type does not derive from PBValue is rejected with 400
				// before a session or service object is made.
				var complex = m.GetParameters().FirstOrDefault(p => !IsSimple(ParamType(p)));
				if (complex != null) throw new BadRequest("parameter " + complex.Name + " is not simple: call " + op + " by SOAP");
				var result = Call(service, m, p =>
				{
					// Query keys: exact case first, then case-blind. A null collection counts as
					// every parameter missing.
					string key = query?.AllKeys.FirstOrDefault(k => k == p.Name) ?? query?.AllKeys.FirstOrDefault(k => string.Equals(k, p.Name, StringComparison.OrdinalIgnoreCase));
					if (key == null) throw new BadRequest("missing parameter " + p.Name);
					return FromText(query[key], ParamType(p), p.Name);
				});
				status = 200;
				// A void operation answers 200 with an empty body.
				if (m.ReturnType == typeof(void)) return "";
				// The root element is named after the result's runtime type, for example a
				// PBString result gives <string>. The declared return type is used when the result
				// is null.
				return Document(w => WriteValue(w, TypeName(result?.GetType() ?? m.ReturnType), result, Tns));
			}
			catch (Exception e)
			{
				// GET faults are the bare message text, with the 404, 400 or 500 status.
				return Fault(e, out status);
			}
		}

		// ---- finding and calling --------------------------------------------------------------------------------

		sealed class NotFound : Exception { public NotFound(string m) : base(m) { } }
		sealed class BadRequest : Exception { public BadRequest(string m) : base(m) { } }

		static MethodInfo Find(string service, string op)
		{
			// Both tests must hold: the name is "c__" plus the service name, case-blind, and it
			// starts with "c__ws_". So only services named ws_… resolve; "WS_A" finds c__ws_a.
			// Abstract types, non-PBNonVisualObject types and the application are excluded.
			var type = program.GetTypes().FirstOrDefault(t => string.Equals(t.Name, "c__" + service, StringComparison.OrdinalIgnoreCase)
				&& t.Name.StartsWith("c__ws_", StringComparison.OrdinalIgnoreCase) && !t.IsAbstract
				&& typeof(PBNonVisualObject).IsAssignableFrom(t) && !typeof(PBApplication).IsAssignableFrom(t));
			if (type == null) throw new NotFound("unknown service " + service);
			var ms = type.GetMethods(BindingFlags.Public | BindingFlags.Instance)
				.Where(x => x.Name.StartsWith("ws_", StringComparison.OrdinalIgnoreCase) && string.Equals(x.Name, op, StringComparison.OrdinalIgnoreCase)).ToList();
			if (ms.Count == 0) throw new NotFound("unknown operation " + op + " of service " + service);
			// Several methods can match case-blindly, such as overloads or names differing only in
			// case. An exact-case name is preferred, else the first found.
			return ms.FirstOrDefault(x => x.Name == op) ?? ms[0];
		}

		static object Call(string service, MethodInfo m, Func<ParameterInfo, object> arg)
		{
			lock (gate)
			{
				// Reentrant under the same lock; a no-op once started.
				Start();
				// Every call gets a fresh session in the static CurrentBase; the lock keeps any
				// other call from seeing it.
				PBSessionBase.CurrentBase = new Sybase.PowerBuilder.Web.PBSession();
				// m.ReflectedType is the service class Find chose.
				var target = PBSessionBase.CurrentBase.CreateInstance(m.ReflectedType);
				try
				{
					// Arguments are converted after the object exists because FromXml creates
					// structures through CurrentBase. A BadRequest from conversion passes through
					// unchanged, and the finally still destroys the object.
					var args = m.GetParameters().Select(arg).ToArray();
					return m.Invoke(target, args);
				}
				catch (TargetInvocationException e) { throw new Failed(e.InnerException); }
				finally { PBSessionBase.CurrentBase.DestroyObject(target); }
			}
		}

		/// <summary>
		/// Marks an error raised inside the operation, so Fault reports the inner exception's
		/// message with 500.
		/// </summary>
		sealed class Failed : Exception { public Failed(Exception inner) : base(inner.Message, inner) { } }

		static string Fault(Exception e, out int status)
		{
			switch (e)
			{
				case NotFound _: status = 404; return e.Message;
				case BadRequest _: status = 400; return e.Message;
				case Failed f: status = 500; return Message(f.InnerException);
				default: status = 500; return Message(e);
			}
		}

		/// <summary>
		/// For a PBExceptionE with an E object, E.Text is used, or Message if that text is null.
		/// Otherwise, for example, InvalidCastException("x") gives "InvalidCastException: x".
		/// </summary>
		static string Message(Exception e) => e is PBExceptionE pe && pe.E != null ? (string)pe.E.Text ?? pe.Message : e.GetType().Name + ": " + e.Message;

		/// <summary>
		/// ref and out parameters report PBString&amp; and the like, so the element type is taken
		/// for conversion and for IsSimple.
		/// </summary>
		static Type ParamType(ParameterInfo p) => p.ParameterType.IsByRef ? p.ParameterType.GetElementType() : p.ParameterType;

		static bool IsSimple(Type t) => typeof(PBValue).IsAssignableFrom(t);

		// ---- arguments ------------------------------------------------------------------------------------------

		/// <summary>A simple 4GL value from text: strings as they are, numbers and dates in invariant/ISO form, booleans true/false/1/0.</summary>
		static object FromText(string text, Type t, string name)
		{
			try
			{
				// Strings and any-values keep the text untrimmed; the other kinds trim it first.
				if (t == typeof(PBString)) return new PBString(text);
				if (t == typeof(PBAny)) return new PBAny(new PBString(text));
				if (t == typeof(PBBoolean))
				{
					switch (text.Trim().ToLowerInvariant())
					{
						// Case-blind after trimming, so " TRUE " is true; "yes" is a format error
						// and so a 400.
						case "true": case "1": return new PBBoolean(true);
						case "false": case "0": return new PBBoolean(false);
					}
					throw new FormatException();
				}
				if (typeof(PBDateValue).IsAssignableFrom(t))
					return Activator.CreateInstance(t, DateTime.Parse(text.Trim(), CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind));
				if (t == typeof(PBBlob)) return new PBBlob(Convert.FromBase64String(text.Trim()));
				// Tested in order: a decimal conversion first, then double. For example " 1e3 "
				// for a type with an implicit decimal operator parses to 1000.
				var fromDecimal = Implicit(t, typeof(decimal));
				if (fromDecimal != null) return fromDecimal.Invoke(null, new object[] { decimal.Parse(text.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture) });
				var fromDouble = Implicit(t, typeof(double));
				if (fromDouble != null) return fromDouble.Invoke(null, new object[] { double.Parse(text.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture) });
			}
			catch (Exception e) when (e is FormatException || e is OverflowException || e is ArgumentException || e is TargetInvocationException)
			{
				// TargetInvocationException covers errors thrown inside the implicit operator or
				// constructor called by reflection.
				throw new BadRequest("parameter " + name + ": '" + text + "' is not a " + TypeName(t));
			}
			// Reached when no branch fits, such as a PBValue type with neither an implicit decimal
			// nor an implicit double operator.
			throw new BadRequest("parameter " + name + ": type " + t.Name + " cannot be given");
		}

		static MethodInfo Implicit(Type t, Type from) =>
			t.GetMethods(BindingFlags.Public | BindingFlags.Static).FirstOrDefault(x => x.Name == "op_Implicit" && x.ReturnType == t && x.GetParameters().Length == 1 && x.GetParameters()[0].ParameterType == from);

		/// <summary>A value from an element: simple values from its text, a structure from child elements by field name, an array from its child elements.</summary>
		static object FromXml(XElement e, Type t, PBArrayAttribute arrayOf, object current)
		{
			// Only xsi:nil="true" in the XMLSchema-instance namespace counts; "1" or an unprefixed
			// nil does not.
			if ((string)e.Attribute(XName.Get("nil", XsiNs)) == "true")
			{
				// PB value types get a null-valued instance rather than C# null; other or abstract
				// types get null.
				if (!typeof(PBValue).IsAssignableFrom(t) || t.IsAbstract) return null;
				var v = (PBValue)Activator.CreateInstance(t);
				v.SetNull();
				return v;
			}
			if (typeof(PBStructure).IsAssignableFrom(t))
			{
				// Created through the session Call installed. Fields with no matching element keep
				// the values the new instance was created with.
				var s = PBSessionBase.CurrentBase.CreateInstance(t);
				foreach (var f in Fields(t))
				{
					var c = e.Elements().FirstOrDefault(x => x.Name.LocalName == f.Name)
						?? e.Elements().FirstOrDefault(x => string.Equals(x.Name.LocalName, f.Name, StringComparison.OrdinalIgnoreCase));
					// The field's current value is passed so that a bounded array field keeps its
					// declared bounds.
					if (c != null) f.SetValue(s, FromXml(c, f.FieldType, f.GetCustomAttribute<PBArrayAttribute>(), f.GetValue(s)));
				}
				return s;
			}
			if (typeof(PBArray).IsAssignableFrom(t))
			{
				var a = NewArray(t, arrayOf, current as PBArray);
				// Children fill from the lower bound up whatever their names, so a lower bound of
				// 1 with three children sets 1, 2 and 3. Element values get no array attribute.
				int i = a.LowerBound;
				foreach (var c in e.Elements()) a[i++] = FromXml(c, a.ElementType, null, null);
				return a;
			}
			return FromText(e.Value, t, e.Name.LocalName);
		}

		static PBArray NewArray(Type t, PBArrayAttribute arrayOf, PBArray current)
		{
			// A bounded current value is cloned so its bounds and element type carry over.
			if (current != null && current.Bounded) return current.Clone();
			// Element type: the current array's, else the attribute's, else PBAny.
			var element = current?.ElementType ?? arrayOf?.ElementType ?? typeof(PBAny);
			if (t == typeof(PBUnboundedArray) || t == typeof(PBArray)) return new PBUnboundedArray(element);
			if (t.GetConstructor(Type.EmptyTypes) != null) return (PBArray)Activator.CreateInstance(t);
			var bounds = t.GetConstructor(new[] { typeof(PBArray.ArrayBounds) });
			// A type whose constructor takes bounds is used only when the attribute gives them.
			if (bounds != null && arrayOf?.Bounds?.Length > 0) return (PBArray)bounds.Invoke(new object[] { new PBArray.ArrayBounds(arrayOf.Bounds) });
			if (t == typeof(PBBoundedArray) && arrayOf?.Bounds?.Length > 0) return new PBBoundedArray(element, arrayOf.Bounds);
			throw new BadRequest("array type " + t.Name + " cannot be given");
		}

		/// <summary>A structure's fields: its public instance fields in declaration order (the runtime's own are left out).</summary>
		static IEnumerable<FieldInfo> Fields(Type t) =>
			t.GetFields(BindingFlags.Public | BindingFlags.Instance).Where(f => f.DeclaringType.Assembly != typeof(PBPowerObject).Assembly && !f.IsInitOnly).OrderBy(f => f.MetadataToken);

		// ---- results --------------------------------------------------------------------------------------------

		/// <summary>The XML name of a value's type: a structure's name without c__, else the 4GL type's name (string, long, …).</summary>
		static string TypeName(Type t)
		{
			// Examples: c__st_a gives "st_a", PBLong gives "long", and another type such as Int32
			// gives "int32".
			if (t.Name.StartsWith("c__")) return t.Name.Substring(3);
			if (t.Namespace == typeof(PBValue).Namespace && t.Name.StartsWith("PB")) return t.Name.Substring(2).ToLowerInvariant();
			return t.Name.ToLowerInvariant();
		}

		static void WriteValue(XmlWriter w, string name, object v, string ns = null)
		{
			// Unwrapping a PBAny lets its inner value decide between nil, structure, array and
			// text.
			if (v is PBAny any) v = any.Value;
			w.WriteStartElement(name, ns);
			// Both C# null and a PB value holding null are written as xsi:nil="true" with no
			// content.
			if (v == null || v is PBValue pv && pv.IsNullValue)
			{
				w.WriteAttributeString("xsi", "nil", XsiNs, "true");
			}
			else if (v is PBStructure s)
			{
				// Structures are written field by field in Fields order, with each child named
				// after its field.
				foreach (var f in Fields(s.GetType())) WriteValue(w, f.Name, f.GetValue(s));
			}
			else if (v is PBArray a)
			{
				foreach (var item in a.Items)
				{
					var value = item is PBAny ia ? ia.Value : item;
					// Each item is named after its own type, so a long array gives <long>
					// elements. A null item is named after the array's element type.
					WriteValue(w, TypeName(value?.GetType() ?? a.ElementType), value);
				}
			}
			else
			{
				w.WriteString(Text(v));
			}
			w.WriteEndElement();
		}

		static string Text(object v)
		{
			switch (v)
			{
				case PBString s: return s.Value;
				// PBDateTime is written without fractions or offset; other date kinds reach the
				// PBValue case.
				case PBDateTime d: return d.Value.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture);
				case PBBlob b: return Convert.ToBase64String(b.Value);
				case PBValue p: return p.ToString();
				// Non-value PB objects are written as empty elements.
				case PBPowerObject _: return "";
				default: return Convert.ToString(v, CultureInfo.InvariantCulture);
			}
		}

		static string Envelope(Action<XmlWriter> body) => Document(w =>
		{
			w.WriteStartElement("soap", "Envelope", SoapNs);
			// xsi and xsd are declared once on the envelope, so xsi:nil inside the body uses that
			// prefix.
			w.WriteAttributeString("xmlns", "xsi", null, XsiNs);
			w.WriteAttributeString("xmlns", "xsd", null, "http://www.w3.org/2001/XMLSchema");
			w.WriteStartElement("soap", "Body", SoapNs);
			body(w);
			w.WriteEndElement();
			w.WriteEndElement();
		});

		static string Document(Action<XmlWriter> write)
		{
			// The declaration is written by hand as utf-8, and OmitXmlDeclaration keeps the writer
			// from adding its own, which would name the StringWriter's UTF-16.
			var sb = new StringBuilder("<?xml version=\"1.0\" encoding=\"utf-8\"?>\n");
			// Fragment conformance lets a body be written without the writer's document checks.
			// The using disposes the writer, flushing it before sb is read.
			using (var w = XmlWriter.Create(new StringWriter(sb, CultureInfo.InvariantCulture), new XmlWriterSettings { OmitXmlDeclaration = true, ConformanceLevel = ConformanceLevel.Fragment }))
				write(w);
			return sb.ToString();
		}
	}
}
