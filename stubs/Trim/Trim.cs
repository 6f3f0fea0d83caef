// Stand-in for the TRIM Context 6 records system (no TRIM here): the COM objects nvo_trim creates
// (TRIMSDK.Databases, TRIMSDK.Database, TRIMSDK.InputDocument, found by their [ProgId]; see
// stubs/PowerBuilder/Ole.cs) and the objects they hand back, with only the members nvo_trim calls.
//
// A database is a folder under c:\trim (the drive mapping's c folder, settings/drives/c/trim): the registered
// databases are its subfolders, by name; a new TRIMSDK.Database is the first of them ("Default"). A record is
// "<uri>.rec" there (name=value lines: number, title, extension, record type, container, user fields,
// relationships) and its document "<uri>.file". Saving a new record gives it the next uri and the number
// "REC/<uri>". Catalogue objects (record types, field definitions, classifications, locations) exist for any
// non-empty name; every field definition is a string field (format 0). Relationship type 8 is the alternative
// container link that a "contained within (alternatives too)" search and containerEx: queries follow.
//
// Paths given to setasfile and getdocument name files as the TRIM server sees them: the web service's folder
// (APPLICATION/TRAVELLERTRIMVIEWPATH) whose ralririx_root\file\session\__webservice__\c\ subfolder is the web
// service's own c: drive; such a path is taken as that c: path, any other through the drive mapping.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;
using Sybase.PowerBuilder;

namespace Stubs.Trim
{
	/// <summary>One record as stored.</summary>
	public sealed class TrimRecordData
	{
		public int Uri, Container;
		public string Number = "", Title = "", Extension = "", RecordType = "", Classification = "", Author = "", Addressee = "";
		public readonly Dictionary<string, string> UserFields = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
		public readonly List<(int Uri, int Type)> Relations = new List<(int, int)>();
		/// <summary>A document given by setdocument, written by the next save (null: unchanged).</summary>
		internal byte[] NewContent;
	}

	/// <summary>The records of one database (a folder under c:\trim).</summary>
	public sealed class TrimStore
	{
		static readonly object gate = new object();
		public static string Root => PBSystemFunctions.MapPath(@"c:\trim");

		/// <summary>The registered databases: the folders under c:\trim, by name.</summary>
		public static List<string> Names() =>
			Directory.Exists(Root) ? Directory.GetDirectories(Root).Select(Path.GetFileName).OrderBy(n => n, StringComparer.Ordinal).ToList() : new List<string>();

		public readonly string Name, Folder;
		public TrimStore(string name) { Name = name; Folder = Path.Combine(Root, name); }
		public bool Exists => Directory.Exists(Folder);

		public static TrimStore Create(string name) { var s = new TrimStore(name); Directory.CreateDirectory(s.Folder); return s; }
		public void Delete() { if (Exists) Directory.Delete(Folder, true); }

		public List<TrimRecordData> All()
		{
			lock (gate)
				return !Exists ? new List<TrimRecordData>() : Directory.GetFiles(Folder, "*.rec").Select(Read).OrderBy(r => r.Uri).ToList();
		}

		public TrimRecordData Find(int uri)
		{
			var p = Path.Combine(Folder, uri.ToString(CultureInfo.InvariantCulture) + ".rec");
			lock (gate) return File.Exists(p) ? Read(p) : null;
		}

		/// <summary>The record's document, or null.</summary>
		public byte[] Content(int uri)
		{
			var p = Path.Combine(Folder, uri.ToString(CultureInfo.InvariantCulture) + ".file");
			lock (gate) return File.Exists(p) ? File.ReadAllBytes(p) : null;
		}

		/// <summary>Adds a record as it would be after saving (a test's way in).</summary>
		public TrimRecordData Add(int uri, string number, string title, string extension = "", byte[] content = null, int container = 0, string recordType = "Document")
		{
			var r = new TrimRecordData { Uri = uri, Number = number, Title = title, Extension = extension, Container = container, RecordType = recordType, NewContent = content };
			Save(r);
			return r;
		}

		public void Save(TrimRecordData r)
		{
			lock (gate)
			{
				Directory.CreateDirectory(Folder);
				if (r.Uri == 0) r.Uri = All().Select(x => x.Uri).DefaultIfEmpty(0).Max() + 1;
				if (r.Number == "") r.Number = "REC/" + r.Uri.ToString(CultureInfo.InvariantCulture);
				var sb = new StringBuilder();
				void Line(string k, object v) => sb.Append(k).Append('=').Append(Escape(Convert.ToString(v, CultureInfo.InvariantCulture))).Append('\n');
				Line("number", r.Number); Line("title", r.Title); Line("extension", r.Extension); Line("recordtype", r.RecordType);
				Line("container", r.Container); Line("classification", r.Classification); Line("author", r.Author); Line("addressee", r.Addressee);
				foreach (var f in r.UserFields) Line("field." + f.Key, f.Value);
				foreach (var x in r.Relations) Line("relation", x.Uri + " " + x.Type);
				var name = Path.Combine(Folder, r.Uri.ToString(CultureInfo.InvariantCulture));
				File.WriteAllText(name + ".rec", sb.ToString());
				if (r.NewContent != null) { File.WriteAllBytes(name + ".file", r.NewContent); r.NewContent = null; }
			}
		}

		static TrimRecordData Read(string path)
		{
			var r = new TrimRecordData { Uri = int.Parse(Path.GetFileNameWithoutExtension(path), CultureInfo.InvariantCulture) };
			foreach (var line in File.ReadAllText(path).Split('\n'))
			{
				int eq = line.IndexOf('=');
				if (eq < 0) continue;
				string k = line.Substring(0, eq), v = Unescape(line.Substring(eq + 1));
				switch (k)
				{
					case "number": r.Number = v; break;
					case "title": r.Title = v; break;
					case "extension": r.Extension = v; break;
					case "recordtype": r.RecordType = v; break;
					case "container": r.Container = int.Parse(v, CultureInfo.InvariantCulture); break;
					case "classification": r.Classification = v; break;
					case "author": r.Author = v; break;
					case "addressee": r.Addressee = v; break;
					case "relation": var p = v.Split(' '); r.Relations.Add((int.Parse(p[0], CultureInfo.InvariantCulture), int.Parse(p[1], CultureInfo.InvariantCulture))); break;
					default: if (k.StartsWith("field.", StringComparison.Ordinal)) r.UserFields[k.Substring(6)] = v; break;
				}
			}
			return r;
		}

		static string Escape(string s) => (s ?? "").Replace("\\", "\\\\").Replace("\n", "\\n").Replace("\r", "\\r");
		static string Unescape(string s) => Regex.Replace(s, @"\\(.)", m => m.Groups[1].Value == "n" ? "\n" : m.Groups[1].Value == "r" ? "\r" : m.Groups[1].Value);

		/// <summary>A path as the TRIM server names it, as a path here (see the top of the file).</summary>
		public static string LocalPath(string path)
		{
			const string serviceC = @"\ralririx_root\file\session\__webservice__\c\";
			int i = (path ?? "").IndexOf(serviceC, StringComparison.OrdinalIgnoreCase);
			return PBSystemFunctions.MapPath(i >= 0 ? @"c:\" + path.Substring(i + serviceC.Length) : path);
		}
	}

	[ProgId("TRIMSDK.Databases")]
	public class Databases
	{
		readonly List<string> names = TrimStore.Names();
		public int count => names.Count;
		public Database item(int index) => index >= 0 && index < names.Count ? new Database(names[index]) : null;
	}

	[ProgId("TRIMSDK.Database")]
	public class Database
	{
		TrimStore store;
		bool connected;
		string user = "";

		/// <summary>The default database: the first registered one.</summary>
		public Database() { var n = TrimStore.Names().FirstOrDefault(); if (n != null) store = new TrimStore(n); }
		internal Database(string name) { store = new TrimStore(name); }

		public string id { get => store?.Name ?? ""; set { store = new TrimStore(value ?? ""); connected = false; } }
		public string name => store?.Name ?? "";
		public bool isvalid => store != null && store.Name != "" && store.Exists;
		public bool isconnected => connected && isvalid;
		public string errormessage { get; private set; } = "";
		public string currentuser => isconnected ? user : "";

		public void setaswebservice() { }

		public bool connect(string userId, string password)
		{
			if (!isvalid) { errormessage = "The database '" + name + "' is not registered"; return false; }
			user = userId ?? "";
			connected = true;
			errormessage = "";
			return true;
		}

		public void disconnect() => connected = false;

		TrimStore Store => isconnected ? store : throw new InvalidOperationException("Not connected to a TRIM database");

		public FieldDefinition getfielddefinition(string fieldName) { var s = Store; return string.IsNullOrEmpty(fieldName) ? null : new FieldDefinition(fieldName); }
		public RecordType getrecordtype(string typeName) { var s = Store; return string.IsNullOrEmpty(typeName) ? null : new RecordType(typeName); }
		public Classification getclassification(string className) { var s = Store; return string.IsNullOrEmpty(className) ? null : new Classification(className); }
		public Location getlocation(string locationName) { var s = Store; return string.IsNullOrEmpty(locationName) ? null : new Location(locationName); }
		public RecordSearch newrecordsearch() => new RecordSearch(Store);
		public Locations makelocations() => new Locations(Store);
		public Record newrecord(RecordType type) => new Record(Store, new TrimRecordData { RecordType = type?.name ?? "" });

		/// <summary>The record with that uri (a number) or record number (text), or null.</summary>
		public Record getrecord(object key)
		{
			var s = Store;
			var text = Convert.ToString(key, CultureInfo.InvariantCulture) ?? "";
			var r = int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out var uri) ? s.Find(uri)
				: s.All().FirstOrDefault(x => string.Equals(x.Number, text, StringComparison.OrdinalIgnoreCase));
			return r == null ? null : new Record(s, r);
		}
	}

	[ProgId("TRIMSDK.InputDocument")]
	public class InputDocument
	{
		internal string Path;
		public void setasfile(string fileName) => Path = fileName;
	}

	public class FieldDefinition { public FieldDefinition(string n) { name = n; } public string name { get; } public int format => 0; }
	public class RecordType { public RecordType(string n) { name = n; } public string name { get; } }
	public class Classification { public Classification(string n) { name = n; } public string name { get; } }
	public class Location { public Location(string n) { name = n; } public string name { get; } }

	public class Record
	{
		readonly TrimStore store;
		internal readonly TrimRecordData Data;
		internal Record(TrimStore store, TrimRecordData data) { this.store = store; Data = data; }

		public int uri => Data.Uri;
		public string number => Data.Number;
		public string title { get => Data.Title; set => Data.Title = value ?? ""; }
		public string extension { get => Data.Extension; set => Data.Extension = value ?? ""; }
		public object classification { get => Data.Classification; set => Data.Classification = NameOf(value); }
		public object authorloc { get => Data.Author; set => Data.Author = NameOf(value); }
		public object addresseeloc { get => Data.Addressee; set => Data.Addressee = NameOf(value); }
		public string errormessage { get; private set; } = "";
		public RecordRelationships recrelationships => new RecordRelationships(store, this);

		static string NameOf(object v) => v is Classification c ? c.name : v is Location l ? l.name : Convert.ToString(v, CultureInfo.InvariantCulture) ?? "";
		static int Saved(Record r) => r?.Data.Uri > 0 ? r.Data.Uri : throw new InvalidOperationException("The record has not been saved");

		public void setcontainer(Record container, bool isPrimary) => Data.Container = Saved(container);
		public string getuserfield(FieldDefinition field) => Data.UserFields.TryGetValue(field.name, out var v) ? v : "";
		public void setuserfield(FieldDefinition field, string value) => Data.UserFields[field.name] = value ?? "";
		public void attachrelationship(Record related, int relationType) => Data.Relations.Add((Saved(related), relationType));

		public bool verify()
		{
			errormessage = Data.Title == "" ? "A title is required" : "";
			return errormessage == "";
		}

		public void save()
		{
			if (!verify()) throw new InvalidOperationException(errormessage);
			store.Save(Data);
		}

		public void setdocument(InputDocument document, bool newRevision, bool keepCheckedOut, string comments)
		{
			var p = TrimStore.LocalPath(document?.Path);
			using (var f = new FileStream(p, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete))
			using (var m = new MemoryStream()) { f.CopyTo(m); Data.NewContent = m.ToArray(); }
		}

		public void getdocument(string outputFile, bool checkout, string comments, string extra)
		{
			var content = store.Content(Data.Uri) ?? throw new InvalidOperationException("The record " + Data.Number + " has no document");
			var p = TrimStore.LocalPath(outputFile);
			Directory.CreateDirectory(System.IO.Path.GetDirectoryName(System.IO.Path.GetFullPath(p)));
			File.WriteAllBytes(p, content);
		}
	}

	public class RecordRelationship
	{
		readonly TrimStore store; readonly Record owner; readonly (int Uri, int Type) link;
		internal RecordRelationship(TrimStore store, Record owner, (int, int) link) { this.store = store; this.owner = owner; this.link = link; }
		public int relationtype => link.Type;
		public string relatedtitle => store.Find(link.Uri)?.Title ?? "";
		public void delete() => owner.Data.Relations.Remove(link);
	}

	public class RecordRelationships
	{
		readonly List<RecordRelationship> items;
		internal RecordRelationships(TrimStore store, Record owner) { items = owner.Data.Relations.Select(x => new RecordRelationship(store, owner, x)).ToList(); }
		public int count => items.Count;
		public RecordRelationship item(int index) => items[index];
	}

	/// <summary>A record search: its clauses all hold for a record it finds.</summary>
	public class RecordSearch
	{
		readonly TrimStore store;
		readonly List<Func<TrimRecordData, bool>> clauses = new List<Func<TrimRecordData, bool>>();
		internal RecordSearch(TrimStore store) { this.store = store; }

		bool Add(Func<TrimRecordData, bool> clause) { clauses.Add(clause); return true; }

		public bool adduserfieldclause(FieldDefinition field, string value)
		{
			var n = field?.name ?? throw new ArgumentNullException(nameof(field));
			return Add(r => r.UserFields.TryGetValue(n, out var v) && v == (value ?? ""));
		}

		public bool addcontainedwithinaltclause(Record container, bool alternatives) => Add(Within(container?.uri ?? 0, alternatives));

		/// <summary>Only the form nvo_trim builds: containerEx:[default:number] (contained in it, alternatives too).</summary>
		public bool querystring(string query)
		{
			var m = Regex.Match(query ?? "", @"^containerEx:\[default:(.*)\]$", RegexOptions.IgnoreCase);
			if (!m.Success) throw new ArgumentException("Unsupported query: " + query);
			var c = store.All().FirstOrDefault(x => string.Equals(x.Number, m.Groups[1].Value, StringComparison.OrdinalIgnoreCase));
			return Add(Within(c?.Uri ?? -1, true));
		}

		static Func<TrimRecordData, bool> Within(int container, bool alternatives) =>
			r => r.Container == container || alternatives && r.Relations.Any(x => x.Uri == container && x.Type == 8);

		/// <summary>Every word (a trailing * matches any ending) is a word of the title, case-blind.</summary>
		public bool addtitlewordclause(string words)
		{
			var wanted = Words(words);
			return Add(r => { var have = Words(r.Title); return wanted.All(w => have.Any(h => Like(h, w))); });
		}

		public bool addrecordnumberclause(string recordNumber) => Add(r => string.Equals(r.Number, (recordNumber ?? "").Trim(), StringComparison.OrdinalIgnoreCase));

		public bool addcontactclause(Location contact) => Add(r => contact != null && (string.Equals(r.Author, contact.name, StringComparison.OrdinalIgnoreCase) || string.Equals(r.Addressee, contact.name, StringComparison.OrdinalIgnoreCase)));

		public Records getrecords() => new Records(store.All().Where(r => clauses.All(c => c(r))).Select(r => new Record(store, r)).ToList());

		static List<string> Words(string s) => Regex.Matches(s ?? "", @"[\w*]+").Cast<Match>().Select(m => m.Value).ToList();

		internal static bool Like(string text, string pattern) =>
			Regex.IsMatch(text ?? "", "^" + Regex.Escape(pattern ?? "").Replace(@"\*", ".*") + "$", RegexOptions.IgnoreCase | RegexOptions.Singleline);
	}

	public class Records
	{
		readonly List<Record> items;
		internal Records(List<Record> items) { this.items = items; }
		public int count => items.Count;
		public void start() { }
		public Record this[int index] => index >= 0 && index < items.Count ? items[index] : null;
	}

	/// <summary>The locations (authors and addressees of the records) a prefix selects.</summary>
	public class Locations
	{
		readonly TrimStore store;
		List<Location> items = new List<Location>();
		internal Locations(TrimStore store) { this.store = store; }

		public void selectbyprefix(string pattern)
		{
			var p = (pattern ?? "").EndsWith("*", StringComparison.Ordinal) ? pattern : pattern + "*";
			items = store.All().SelectMany(r => new[] { r.Author, r.Addressee }).Where(n => n != "" && RecordSearch.Like(n, p))
				.Distinct(StringComparer.OrdinalIgnoreCase).OrderBy(n => n, StringComparer.OrdinalIgnoreCase).Select(n => new Location(n)).ToList();
		}

		public int count => items.Count;
		public void start() { }
		public Location this[int index] => index >= 0 && index < items.Count ? items[index] : null;
	}
}
