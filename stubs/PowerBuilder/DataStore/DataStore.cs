// Runtime stand-in (part of the 4GL runtime stand-in, see README): the DataStore, a non-visual DataWindow. Its
// DataWindow object is read from dataobjects/<name>.dw (DataStore/Definition.cs); Retrieve runs the SELECT through
// the transaction set by SetTransObject; rows live in memory (the primary buffer). Only what src calls.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reflection;
using System.Text;
using Sybase.PowerBuilder.DB;

namespace Sybase.PowerBuilder
{
	public partial class PBDataStore : PBNonVisualObject
	{
		PBString dataObject = new PBString("");
		DWDefinition definition;
		string select;
		PBTransaction transaction;
		string sortSpec = "";
		readonly List<IPBValue[]> rows = new List<IPBValue[]>();
		PBDWObject dwObject;

		public PBDataStore()
		{
			// A class built on a DataStore names its DataWindow object in [PBFieldInfoCollection("DataObject", name, ...)].
			string initial = InitialDataObject(GetType());
			if (initial != null) DataObject = initial;
		}

		/// <summary>Setting it loads dataobjects/&lt;name&gt;.dw and empties the rows. An unknown name leaves no
		/// definition: Retrieve and InsertRow then return -1.</summary>
		public PBString DataObject
		{
			get => dataObject.Clone();
			set
			{
				dataObject = value is null || value.IsNullValue ? new PBString("") : value.Clone();
				rows.Clear();
				definition = null;
				select = null;
				string name = ((string)dataObject).Trim();
				if (name.Length > 0) definition = DWDefinition.Load(name, out _);
				select = definition?.Select;
			}
		}

		/// <summary>Dot notation: <c>ds.Object.column[row]</c>.</summary>
		public PBDWObject Object => dwObject ?? (dwObject = new PBDWObject(this));

		public PBInt SetTransObject(PBTransaction t)
		{
			transaction = t;
			return new PBInt(t == null ? -1 : 1);
		}

		public PBInt SetSQLSelect(PBString sql)
		{
			if (definition == null || sql is null || sql.IsNullValue) return new PBInt(-1);
			select = sql;
			return new PBInt(1);
		}

		/// <summary>Builds the DataWindow object from syntax: SyntaxFromSQL's text, or a definition in the .dw format.</summary>
		public PBInt Create(PBString syntax, ref PBString error)
		{
			var def = DWDefinition.Parse(syntax, out string e);
			rows.Clear();
			dataObject = new PBString("");
			definition = def;
			select = def?.Select;
			error = new PBString(e ?? "");
			return new PBInt(def == null ? -1 : 1);
		}

		// ---- retrieval
		public PBLong Retrieve() => RetrieveWith(new IPBValue[0]);
		public PBLong Retrieve(PBAny argument, params PBAny[] more)
		{
			var args = new List<IPBValue> { argument };
			if (more != null) args.AddRange(more);
			return RetrieveWith(args.ToArray());
		}

		PBLong RetrieveWith(IPBValue[] args)
		{
			if (definition == null || string.IsNullOrWhiteSpace(select)) return new PBLong(-1);
			var binds = new List<IPBValue>();
			string sql = BindArguments(select, args, binds);
			if (transaction == null)
			{
				dberror(new PBLong(-1), new PBString("Transaction object not set"), new PBString(sql), new PBDWBufferValue(0), new PBLong(0));
				return new PBLong(-1);
			}
			// A Retrieve reports through the dberror event; the transaction's SQLCode is left as the script last set it.
			PBLong code = transaction.SQLCode, nrows = transaction.SQLNRows, dbcode = transaction.SQLDBCode;
			PBString errtext = transaction.SQLErrText;
			List<object[]> result = transaction.Query(sql, binds, -1);
			string[] names = transaction.LastColumns;
			PBLong failCode = transaction.SQLDBCode;
			PBString failText = transaction.SQLErrText;
			transaction.SQLCode = code; transaction.SQLNRows = nrows; transaction.SQLDBCode = dbcode; transaction.SQLErrText = errtext;
			rows.Clear();
			if (result == null)
			{
				dberror(failCode, failText, new PBString(sql), new PBDWBufferValue(0), new PBLong(0));
				return new PBLong(-1);
			}
			if (definition.Columns.Count == 0)
				for (int i = 0; i < names.Length; i++)
					definition.Columns.Add(new DWColumn(names[i], DWDefinition.TypeOfDbValue(result.Select(r => r[i]).FirstOrDefault(v => !(v is DBNull)))));
			// Result columns fill the DataWindow's columns by position, as the SELECT list is matched to the columns.
			foreach (object[] r in result)
			{
				var row = NewRow();
				for (int i = 0; i < row.Length && i < r.Length; i++)
					row[i] = SqlValues.FromDb(r[i], PBDataType.Get(definition.Columns[i].Type));
				rows.Add(row);
			}
			return new PBLong(rows.Count);
		}

		/// <summary>Replaces each :name outside quotes by '?' (one per element for an array) and collects the values.</summary>
		string BindArguments(string sql, IPBValue[] args, List<IPBValue> binds)
		{
			var sb = new StringBuilder();
			for (int i = 0; i < sql.Length; i++)
			{
				char c = sql[i];
				if (c == '\'' || c == '"')
				{
					int j = sql.IndexOf(c, i + 1);
					if (j < 0) j = sql.Length - 1;
					sb.Append(sql, i, j - i + 1);
					i = j;
					continue;
				}
				bool startsName = c == ':' && i + 1 < sql.Length && (char.IsLetter(sql[i + 1]) || sql[i + 1] == '_')
					&& (i == 0 || sql[i - 1] != ':');
				if (!startsName) { sb.Append(c); continue; }
				int end = i + 1;
				while (end < sql.Length && (char.IsLetterOrDigit(sql[end]) || sql[end] == '_')) end++;
				string name = sql.Substring(i + 1, end - i - 1);
				int k = definition.Arguments.FindIndex(a => string.Equals(a.Name, name, StringComparison.OrdinalIgnoreCase));
				if (k < 0) { sb.Append(sql, i, end - i); i = end - 1; continue; }
				DWArgument arg = definition.Arguments[k];
				IPBValue value = k < args.Length ? args[k] : null;
				if (value is PBAny any) value = any.Value as IPBValue ?? (any.Value == null ? null : PBValue.FromObject(any.Value));
				if (value is PBArray array)
				{
					var items = array.Items.Select(o => Convert(o, arg.Type)).ToList();
					if (items.Count == 0) items.Add(Null(arg.Type));
					sb.Append(string.Join(", ", items.Select(_ => "?")));
					binds.AddRange(items);
				}
				else
				{
					sb.Append('?');
					binds.Add(Convert(value, arg.Type));
				}
				i = end - 1;
			}
			return sb.ToString();
		}

		// ---- rows and items
		public PBLong RowCount() => new PBLong(rows.Count);

		/// <summary>Inserts an empty row before <paramref name="row"/> (0 appends); gives its number, -1 on error.</summary>
		public PBLong InsertRow(PBLong row)
		{
			int r = row;
			if (definition == null || r < 0 || r > rows.Count) return new PBLong(-1);
			if (r == 0) r = rows.Count + 1;
			rows.Insert(r - 1, NewRow());
			return new PBLong(r);
		}

		public PBInt DeleteRow(PBLong row)
		{
			int r = row;
			if (r < 1 || r > rows.Count) return new PBInt(-1);
			rows.RemoveAt(r - 1);
			return new PBInt(1);
		}

		/// <summary>No update flags are kept (nothing calls Update): the rows already count as unchanged.</summary>
		public PBInt ResetUpdate() => new PBInt(1);

		public PBInt SetItem(PBLong row, object column, object value)
		{
			int c = ColumnIndex(column), r = row;
			if (c < 0 || r < 1 || r > rows.Count) return new PBInt(-1);
			rows[r - 1][c] = Convert(value, definition.Columns[c].Type);
			return new PBInt(1);
		}

		public PBString GetItemString(PBLong row, object column) => (PBString)Item(row, column, typeof(PBString)) ?? PBString.Null;
		public PBDouble GetItemNumber(PBLong row, object column) => (PBDouble)Item(row, column, typeof(PBDouble)) ?? Null<PBDouble>();

		IPBValue Item(int row, object column, Type type)
		{
			int c = ColumnIndex(column);
			if (c < 0 || row < 1 || row > rows.Count) return null;
			return Convert(rows[row - 1][c], type);
		}

		// ---- find and sort
		/// <summary>The first row from <paramref name="start"/> to <paramref name="end"/> (backwards when end &lt; start)
		/// where the expression is true; 0 when none, -1 when the expression is bad.</summary>
		public PBLong Find(PBString expression, PBLong start, PBLong end)
		{
			if (definition == null) return new PBLong(-1);
			var cond = DWExpression.Compile(expression, ColumnIndex, out _);
			if (cond == null) return new PBLong(-1);
			int s = Math.Max(0, Math.Min((int)start, rows.Count + 1)), e = Math.Max(0, Math.Min((int)end, rows.Count + 1));
			int step = e >= s ? 1 : -1;
			for (int r = s; step > 0 ? r <= e : r >= e; r += step)
				if (r >= 1 && r <= rows.Count && cond(rows[r - 1]) == true) return new PBLong(r);
			return new PBLong(0);
		}

		public PBInt SetSort(PBString spec)
		{
			sortSpec = spec ?? "";
			return new PBInt(1);
		}

		public PBInt Sort()
		{
			if (definition == null) return new PBInt(-1);
			var keys = DWExpression.SortKeys(sortSpec, ColumnIndex, out _);
			if (keys == null) return new PBInt(-1);
			if (keys.Count == 0) return new PBInt(1);
			var sorted = rows.Select((row, i) => (row, i)).OrderBy(x => x, Comparer<(IPBValue[] row, int i)>.Create((a, b) =>
			{
				foreach (var (col, desc) in keys)
				{
					int c = DWExpression.CompareForSort(a.row[col], b.row[col]);
					if (c != 0) return desc ? -c : c;
				}
				return a.i.CompareTo(b.i);
			})).Select(x => x.row).ToList();
			rows.Clear();
			rows.AddRange(sorted);
			return new PBInt(1);
		}

		// ---- events (a class built on the DataStore overrides them)
		public virtual PBLong dberror(PBLong sqldbcode, PBString sqlerrtext, PBString sqlsyntax, PBDWBufferValue buffer, PBLong row) => new PBLong(0);
		public virtual void error(PBUInt errornumber, PBString errortext, PBString errorwindowmenu, PBString errorobject, PBString errorscript, PBUInt errorline, ref PBExceptionActionValue action, ref PBAny returnvalue) { }

		// ---- dot notation (PBDWObject)
		internal object GetDotItem(string column, PBUnboundedLongArray index)
		{
			int c = ColumnIndex(column), r = Row(index);
			if (c < 0 || r < 1 || r > rows.Count) DotError(column, r);
			return PBArray.CloneElement(rows[r - 1][c]);
		}

		/// <summary>Assigning to the row just past the last one adds that row.</summary>
		internal void SetDotItem(string column, PBUnboundedLongArray index, object value)
		{
			int c = ColumnIndex(column), r = Row(index);
			if (c < 0 || r < 1) DotError(column, r);
			while (rows.Count < r) rows.Add(NewRow());
			rows[r - 1][c] = Convert(value, definition.Columns[c].Type);
		}

		static int Row(PBUnboundedLongArray index) => index != null && index.Count > 0 ? (int)index[1] : 0;

		void DotError(string column, int row)
		{
			string text = "Error accessing DataWindow column '" + column + "' at row " + row + " of " + ((string)dataObject ?? "");
			var action = new PBExceptionActionValue();
			var ret = new PBAny();
			error(new PBUInt(1), new PBString(text), new PBString(""), new PBString((string)dataObject ?? ""), new PBString(""), new PBUInt(0), ref action, ref ret);
			throw new PBDWRuntimeErrorE(new PBDWRuntimeError { Text = new PBString(text) });
		}

		// ---- helpers
		IPBValue[] NewRow()
		{
			var row = new IPBValue[definition.Columns.Count];
			for (int i = 0; i < row.Length; i++) row[i] = Null(definition.Columns[i].Type);
			return row;
		}

		/// <summary>A column by name (any case) or number (1-based); -1 when there is none.</summary>
		int ColumnIndex(object column)
		{
			if (definition == null) return -1;
			if (column is PBAny a) column = a.Value;
			if (column is PBString || column is string)
			{
				string name = (column is PBString ps ? (string)ps : (string)column)?.Trim();
				if (string.IsNullOrEmpty(name)) return -1;
				if (name.StartsWith("#") && int.TryParse(name.Substring(1), out int n)) return n >= 1 && n <= definition.Columns.Count ? n - 1 : -1;
				return definition.Columns.FindIndex(x => string.Equals(x.Name, name, StringComparison.OrdinalIgnoreCase));
			}
			if (column is IPBValue v && !v.IsNullValue || column is int || column is long || column is short)
			{
				int n = column is PBValue pv ? (int)pv.ToDecimalSafe() : System.Convert.ToInt32(column);
				return n >= 1 && n <= definition.Columns.Count ? n - 1 : -1;
			}
			return -1;
		}

		static IPBValue Convert(object value, Type type)
		{
			if (value is PBAny a) value = a.Value;
			if (value == null) return Null(type);
			IPBValue v = value as IPBValue ?? PBValue.FromObject(value);
			if (v.IsNullValue) return Null(type);
			if (type.IsInstanceOfType(v)) return (IPBValue)PBArray.CloneElement(v);
			return PBSystemFunctions.ConvertValue(v, type) as IPBValue ?? Null(type);
		}

		static IPBValue Null(Type type)
		{
			var v = (PBValue)Activator.CreateInstance(type);
			v.SetNull();
			return v;
		}

		static T Null<T>() where T : PBValue, new() { var v = new T(); v.SetNull(); return v; }

		static string InitialDataObject(Type type)
		{
			for (var t = type; t != null && t != typeof(PBDataStore); t = t.BaseType)
				foreach (var a in t.GetCustomAttributesData())
				{
					if (a.AttributeType.Name != "PBFieldInfoCollectionAttribute" || a.ConstructorArguments.Count != 1) continue;
					if (!(a.ConstructorArguments[0].Value is ReadOnlyCollection<CustomAttributeTypedArgument> items)) continue;
					for (int i = 0; i + 1 < items.Count; i++)
						if (items[i].Value as string == "DataObject" && items[i + 1].Value is string name) return name;
				}
			return null;
		}
	}

	/// <summary>Which buffer a DataWindow error concerns (0 = primary); only passed to dberror.</summary>
	public sealed partial class PBDWBufferValue
	{
		public readonly int Value;
		public PBDWBufferValue(int value) { Value = value; }
	}

	/// <summary>What the runtime does after an error event; passed to the error event by reference.</summary>
	public sealed partial class PBExceptionActionValue { }
}
