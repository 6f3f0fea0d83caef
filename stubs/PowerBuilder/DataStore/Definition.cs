// Runtime stand-in (part of the 4GL runtime stand-in, see README): the definition of a DataWindow object, read
// from dataobjects/<name>.dw. The format is the stand-in's own, not the 4GL's:
//   # comment
//   columns=name:type,...            (types: string, long, int, number, decimal, datetime, date, time)
//   arguments=name:type,...          (retrieval arguments in Retrieve order; a type ending in [] takes an array)
//   select=SELECT ... WHERE x = :name   (everything after "select=" to the end of the file)
// Create() also takes the text SyntaxFromSQL returns (table(retrieve="...")); its columns come from the first Retrieve.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;

namespace Sybase.PowerBuilder
{
	internal sealed class DWColumn
	{
		public readonly string Name;
		public readonly Type Type;
		public DWColumn(string name, Type type) { Name = name; Type = type; }
	}

	internal sealed class DWArgument
	{
		public readonly string Name;
		public readonly Type Type;
		public readonly bool IsArray;
		public DWArgument(string name, Type type, bool isArray) { Name = name; Type = type; IsArray = isArray; }
	}

	internal sealed class DWDefinition
	{
		public readonly List<DWColumn> Columns = new List<DWColumn>();
		public readonly List<DWArgument> Arguments = new List<DWArgument>();
		public string Select;

		public const string Extension = ".dw";

		/// <summary>Reads dataobjects/<name>.dw; null with <paramref name="error"/> set when it is missing or bad.</summary>
		public static DWDefinition Load(string name, out string error)
		{
			error = null;
			string folder = Folder();
			if (folder == null) { error = "No dataobjects folder (set TRAVELLER_DATAOBJECTS)"; return null; }
			string path = Path.Combine(folder, name.Trim().ToLowerInvariant() + Extension);
			if (!File.Exists(path)) { error = "DataWindow object " + name + " not found (" + path + ")"; return null; }
			return Parse(File.ReadAllText(path), out error);
		}

		/// <summary>The folder holding the definitions: $TRAVELLER_DATAOBJECTS, else the nearest dataobjects/ above
		/// the program's folder or the current directory.</summary>
		public static string Folder()
		{
			string env = Environment.GetEnvironmentVariable("TRAVELLER_DATAOBJECTS");
			if (!string.IsNullOrEmpty(env)) return Directory.Exists(env) ? env : null;
			foreach (string start in new[] { AppDomain.CurrentDomain.BaseDirectory, Environment.CurrentDirectory })
				for (var d = string.IsNullOrEmpty(start) ? null : new DirectoryInfo(start); d != null; d = d.Parent)
				{
					string candidate = Path.Combine(d.FullName, "dataobjects");
					if (Directory.Exists(candidate)) return candidate;
				}
			return null;
		}

		static readonly Regex Retrieve = new Regex("retrieve\\s*=\\s*\"((?:~.|[^\"~])*)\"", RegexOptions.IgnoreCase | RegexOptions.Singleline);

		public static DWDefinition Parse(string text, out string error)
		{
			error = null;
			var def = new DWDefinition();
			text = text ?? "";
			Match m = Retrieve.Match(text);
			if (m.Success && !Regex.IsMatch(text, @"^\s*(columns|select)\s*=", RegexOptions.Multiline | RegexOptions.IgnoreCase))
			{
				def.Select = Regex.Replace(m.Groups[1].Value, "~(.)", "$1");
				return def;
			}
			var lines = text.Replace("\r\n", "\n").Split('\n');
			for (int i = 0; i < lines.Length; i++)
			{
				string line = lines[i].Trim();
				if (line.Length == 0 || line.StartsWith("#")) continue;
				int eq = line.IndexOf('=');
				string key = eq < 0 ? line : line.Substring(0, eq).Trim().ToLowerInvariant();
				string value = eq < 0 ? "" : line.Substring(eq + 1).Trim();
				switch (key)
				{
					case "columns":
						foreach (var (n, t, arr) in Items(value, ref error)) def.Columns.Add(new DWColumn(n, t));
						break;
					case "arguments":
						foreach (var (n, t, arr) in Items(value, ref error)) def.Arguments.Add(new DWArgument(n, t, arr));
						break;
					case "select":
						var sb = new StringBuilder(value);
						for (i++; i < lines.Length; i++) sb.Append('\n').Append(lines[i]);
						def.Select = sb.ToString().Trim();
						break;
					default:
						error = "Unknown line in DataWindow definition: " + line;
						break;
				}
				if (error != null) return null;
			}
			if (def.Columns.Count == 0 && def.Select == null) { error = "DataWindow definition has no columns"; return null; }
			return def;
		}

		static IEnumerable<(string, Type, bool)> Items(string list, ref string error)
		{
			var result = new List<(string, Type, bool)>();
			foreach (string item in list.Split(','))
			{
				if (item.Trim().Length == 0) continue;
				string[] parts = item.Split(':');
				string type = parts.Length > 1 ? parts[1].Trim().ToLowerInvariant() : "string";
				bool array = type.EndsWith("[]");
				if (array) type = type.Substring(0, type.Length - 2);
				Type t = TypeOf(type);
				if (t == null) { error = "Unknown type " + type + " in " + item.Trim(); break; }
				result.Add((parts[0].Trim(), t, array));
			}
			return result;
		}

		public static Type TypeOf(string name)
		{
			int paren = name.IndexOf('(');
			if (paren > 0) name = name.Substring(0, paren);
			switch (name.Trim())
			{
				case "string": case "char": case "varchar": return typeof(PBString);
				case "long": case "ulong": return typeof(PBLong);
				case "int": case "integer": return typeof(PBInt);
				case "number": case "double": case "real": return typeof(PBDouble);
				case "decimal": return typeof(PBDecimal);
				case "datetime": case "timestamp": return typeof(PBDateTime);
				case "date": return typeof(PBDate);
				case "time": return typeof(PBTime);
				default: return null;
			}
		}

		/// <summary>The column type for a value the database returned (columns of a DataWindow built by Create).</summary>
		public static Type TypeOfDbValue(object o)
		{
			switch (o)
			{
				case short _: case int _: case long _: case byte _: return typeof(PBLong);
				case decimal _: return typeof(PBDecimal);
				case double _: case float _: return typeof(PBDouble);
				case DateTime _: return typeof(PBDateTime);
				case TimeSpan _: return typeof(PBTime);
				default: return typeof(PBString);
			}
		}
	}
}
