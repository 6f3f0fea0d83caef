// Runtime stand-in (see README): members the request web service and the add-request object call
// (c__ws_elrilin_request, c__n_elrilin_addrequest).
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Sybase.PowerBuilder
{
	public partial class PBApplication
	{
		/// <summary>The running application object (the one whose constructor ran last).</summary>
		public static PBApplication GetCurrentApplication() => CurrentApplication;
	}

	public partial class PBSystemFunctions
	{
		/// <summary>
		/// Reads <c>key=value</c> from <c>[section]</c> of an INI file (path mapped as the file functions map it): section and key match without regard to
		/// case, the value is trimmed; a missing file, section or key gives <paramref name="dflt"/>. A null
		/// argument gives null.
		/// </summary>
		public static PBString ProfileString(PBString file, PBString section, PBString key, PBString dflt)
		{
			if (IsNullStr(file) || IsNullStr(section) || IsNullStr(key) || IsNullStr(dflt)) return PBString.Null;
			string path = MapPath(file.Value);
			if (!File.Exists(path)) return new PBString(dflt.Value);
			bool inSection = false;
			foreach (string raw in File.ReadAllLines(path, Encoding.Default))
			{
				string line = raw.Trim();
				if (line.StartsWith("[") && line.Contains("]"))
				{
					inSection = string.Equals(line.Substring(1, line.IndexOf(']') - 1).Trim(), section.Value.Trim(), StringComparison.OrdinalIgnoreCase);
					continue;
				}
				if (!inSection || line.StartsWith(";")) continue;
				int eq = line.IndexOf('=');
				if (eq > 0 && string.Equals(line.Substring(0, eq).Trim(), key.Value.Trim(), StringComparison.OrdinalIgnoreCase))
					return new PBString(line.Substring(eq + 1).Trim());
			}
			return new PBString(dflt.Value);
		}

		/// <summary>
		/// Writes <c>key=value</c> into <c>[section]</c> of an INI file, adding the file, section or key when
		/// missing. 1 on success, -1 when the file cannot be written, null when an argument is null.
		/// </summary>
		public static PBLong SetProfileString(PBString file, PBString section, PBString key, PBString value)
		{
			if (IsNullStr(file) || IsNullStr(section) || IsNullStr(key) || IsNullStr(value)) return PBLong.Null();
			try
			{
				string path = MapPath(file.Value);
				var lines = File.Exists(path) ? new List<string>(File.ReadAllLines(path, Encoding.Default)) : new List<string>();
				int sectionAt = -1, insertAt = -1;
				for (int i = 0; i < lines.Count; i++)
				{
					string line = lines[i].Trim();
					if (line.StartsWith("[") && line.Contains("]"))
					{
						if (sectionAt >= 0) break;
						if (string.Equals(line.Substring(1, line.IndexOf(']') - 1).Trim(), section.Value.Trim(), StringComparison.OrdinalIgnoreCase)) { sectionAt = i; insertAt = i + 1; }
						continue;
					}
					if (sectionAt < 0) continue;
					if (line.Length > 0) insertAt = i + 1;
					int eq = line.IndexOf('=');
					if (eq > 0 && !line.StartsWith(";") && string.Equals(line.Substring(0, eq).Trim(), key.Value.Trim(), StringComparison.OrdinalIgnoreCase))
					{
						lines[i] = key.Value + "=" + value.Value;
						File.WriteAllLines(path, lines, Encoding.Default);
						return new PBLong(1);
					}
				}
				if (sectionAt < 0) { lines.Add("[" + section.Value + "]"); insertAt = lines.Count; }
				lines.Insert(insertAt, key.Value + "=" + value.Value);
				string dir = Path.GetDirectoryName(path);
				if (!string.IsNullOrEmpty(dir)) Directory.CreateDirectory(dir);
				File.WriteAllLines(path, lines, Encoding.Default);
				return new PBLong(1);
			}
			catch (IOException) { return new PBLong(-1); }
			catch (UnauthorizedAccessException) { return new PBLong(-1); }
		}

		static bool IsNullStr(PBString s) => s is null || s.IsNullValue;
	}
}
