// Runtime stand-in (part of the 4GL runtime stand-in, see README): the file functions, INI settings (ProfileString, SetProfileString) and RegistryGet.
// A path with a drive letter (c:\visiondb.ini) maps to <root>/c/visiondb.ini,
// the root being the environment variable TRAVELLER_DRIVES or else the settings/drives folder found above the
// program's folder. Backslashes become '/'; relative paths stay relative.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Sybase.PowerBuilder
{
	public partial class PBSystemFunctions
	{
		static string drivesRoot;

		/// <summary>The folder that stands for the drive letters.</summary>
		public static string DrivesRoot
		{
			get
			{
				if (drivesRoot != null) return drivesRoot;
				var env = Environment.GetEnvironmentVariable("TRAVELLER_DRIVES");
				if (!string.IsNullOrEmpty(env)) return drivesRoot = Path.GetFullPath(env);
				foreach (var start in new[] { AppDomain.CurrentDomain.BaseDirectory, Path.GetDirectoryName(typeof(PBSystemFunctions).Assembly.Location), Directory.GetCurrentDirectory() })
				{
					for (var d = string.IsNullOrEmpty(start) ? null : new DirectoryInfo(start); d != null; d = d.Parent)
					{
						var candidate = Path.Combine(d.FullName, "settings", "drives");
						if (Directory.Exists(candidate)) return drivesRoot = candidate;
					}
				}
				return drivesRoot = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "settings", "drives");
			}
			set => drivesRoot = value;
		}

		/// <summary>A 4GL (Windows) path as a path on this machine.</summary>
		public static string MapPath(string path)
		{
			if (string.IsNullOrEmpty(path)) return path;
			path = path.Trim();
			if (path.Length >= 2 && path[1] == ':' && char.IsLetter(path[0]))
			{
				var rest = path.Substring(2).Replace('\\', '/').TrimStart('/');
				return Path.Combine(DrivesRoot, char.ToLowerInvariant(path[0]).ToString(), rest);
			}
			return path.Replace('\\', '/');
		}

		// ProfileString and SetProfileString (INI files) are at the end of this file, with the same path mapping.

		// ---- files
		sealed class OpenFile
		{
			public FileStream Stream;
			public bool LineMode;
		}
		static readonly Dictionary<int, OpenFile> files = new Dictionary<int, OpenFile>();
		static readonly Encoding FileText = new UTF8Encoding(false);

		/// <summary>Opens a file; gives its number (1 or more) or -1. Writing creates the file; Replace empties it.</summary>
		public static PBInt FileOpen(PBString name, PBFileModeValue mode, PBFileAccessValue access = null, PBFileLockValue fileLock = null, PBWriteModeValue writeMode = null)
		{
			if (N(name)) return PBInt.Null();
			try
			{
				var p = MapPath(name.Value);
				bool write = access != null && access.Value == PBFileAccess.Write;
				bool replace = writeMode != null && writeMode.Value == PBWriteMode.Replace;
				var share = fileLock == null || fileLock.Value == PBFileLock.LockReadWrite ? FileShare.None
					: fileLock.Value == PBFileLock.LockWrite ? FileShare.Read : FileShare.ReadWrite;
				if (write) { var dir = Path.GetDirectoryName(Path.GetFullPath(p)); if (!string.IsNullOrEmpty(dir)) Directory.CreateDirectory(dir); }
				var fs = write
					? new FileStream(p, replace ? FileMode.Create : FileMode.Append, FileAccess.Write, share)
					: new FileStream(p, FileMode.Open, FileAccess.Read, share);
				lock (files)
				{
					int n = 1;
					while (files.ContainsKey(n)) n++;
					files[n] = new OpenFile { Stream = fs, LineMode = mode == null || mode.Value == PBFileMode.LineMode };
					return new PBInt((short)n);
				}
			}
			catch (Exception e) when (e is IOException || e is UnauthorizedAccessException || e is ArgumentException || e is NotSupportedException)
			{
				return new PBInt(-1);
			}
		}

		static OpenFile Get(PBInt n)
		{
			if (N(n)) return null;
			lock (files) return files.TryGetValue(n.Value, out var f) ? f : null;
		}

		/// <summary>Writes text (a line in line mode) or a blob; gives the bytes written or -1.</summary>
		public static PBInt FileWrite(PBInt file, PBString text)
		{
			var f = Get(file);
			if (f == null || !f.Stream.CanWrite) return new PBInt(-1);
			if (N(text)) return PBInt.Null();
			var bytes = FileText.GetBytes(f.LineMode ? text.Value + "\r\n" : text.Value);
			return Write(f, bytes, FileText.GetByteCount(text.Value));
		}

		public static PBInt FileWrite(PBInt file, PBBlob data)
		{
			var f = Get(file);
			if (f == null || !f.Stream.CanWrite) return new PBInt(-1);
			if (N(data)) return PBInt.Null();
			return Write(f, data.Value, data.Value.Length);
		}

		static PBInt Write(OpenFile f, byte[] bytes, int count)
		{
			try { f.Stream.Write(bytes, 0, bytes.Length); f.Stream.Flush(); return new PBInt((short)Math.Min(count, short.MaxValue)); }
			catch (IOException) { return new PBInt(-1); }
		}

		/// <summary>Reads the rest of a file opened in stream mode into the blob; gives the bytes read, -100 at the end, -1 on error.</summary>
		public static PBInt FileReadEx(PBInt file, ref PBBlob data)
		{
			var f = Get(file);
			if (f == null || !f.Stream.CanRead) return new PBInt(-1);
			try
			{
				var ms = new MemoryStream();
				f.Stream.CopyTo(ms);
				if (ms.Length == 0) return new PBInt(-100);
				data = new PBBlob(ms.ToArray());
				return new PBInt((short)Math.Min(ms.Length, short.MaxValue));
			}
			catch (IOException) { return new PBInt(-1); }
		}

		public static PBInt FileClose(PBInt file)
		{
			OpenFile f;
			lock (files)
			{
				if (N(file) || !files.TryGetValue(file.Value, out f)) return new PBInt(-1);
				files.Remove(file.Value);
			}
			f.Stream.Dispose();
			return new PBInt(1);
		}

		public static PBBoolean FileExists(PBString name) => !N(name) && File.Exists(MapPath(name.Value));

		public static PBBoolean FileDelete(PBString name)
		{
			if (N(name)) return false;
			try { var p = MapPath(name.Value); if (!File.Exists(p)) return false; File.Delete(p); return true; }
			catch (Exception e) when (e is IOException || e is UnauthorizedAccessException) { return false; }
		}

		// ---- registry
		/// <summary>Reads a registry value (Mono's registry) as a string; 1, or -1 when key or value is missing.</summary>
		public static PBInt RegistryGet(PBString key, PBString valueName, PBRegistryValueTypeValue type, ref PBString value)
		{
			if (N(key) || N(valueName)) return new PBInt(-1);
			try
			{
				var k = key.Value.Replace('/', '\\');
				int cut = k.IndexOf('\\');
				string hive = cut < 0 ? k : k.Substring(0, cut), sub = cut < 0 ? "" : k.Substring(cut + 1);
				Microsoft.Win32.RegistryKey root;
				switch (hive.ToUpperInvariant())
				{
					case "HKEY_LOCAL_MACHINE": case "HKLM": root = Microsoft.Win32.Registry.LocalMachine; break;
					case "HKEY_CURRENT_USER": case "HKCU": root = Microsoft.Win32.Registry.CurrentUser; break;
					case "HKEY_CLASSES_ROOT": case "HKCR": root = Microsoft.Win32.Registry.ClassesRoot; break;
					case "HKEY_USERS": case "HKU": root = Microsoft.Win32.Registry.Users; break;
					default: return new PBInt(-1);
				}
				using (var rk = root.OpenSubKey(sub))
				{
					var v = rk?.GetValue(valueName.Value);
					if (v == null) return new PBInt(-1);
					value = new PBString(v is string[] many ? string.Join("\n", many) : Convert.ToString(v, System.Globalization.CultureInfo.InvariantCulture));
					return new PBInt(1);
				}
			}
			catch (Exception e) when (e is System.Security.SecurityException || e is IOException || e is UnauthorizedAccessException || e is ArgumentException)
			{
				return new PBInt(-1);
			}
		}

		/// <summary>
		/// Reads <c>key=value</c> from <c>[section]</c> of an INI file (path mapped as the file functions map it): section and key match without regard to
		/// case, the value is trimmed; a missing file, section or key gives <paramref name="dflt"/>. A null
		/// argument gives null.
		/// </summary>
		public static PBString ProfileString(PBString file, PBString section, PBString key, PBString dflt)
		{
			if (N(file) || N(section) || N(key) || N(dflt)) return PBString.Null;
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
			if (N(file) || N(section) || N(key) || N(value)) return PBLong.Null();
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
	}
}
