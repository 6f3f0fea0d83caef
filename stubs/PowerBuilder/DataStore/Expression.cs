// Runtime stand-in (part of the 4GL runtime stand-in, see README): the DataWindow expressions the code passes to
// Find and SetSort: comparisons (=, <>, !=, <, >, <=, >=) of columns (by name or #n), quoted strings and numbers,
// joined by and / or / not and parentheses; sort specifications "col A, col2 D" (also asc / desc).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace Sybase.PowerBuilder
{
	internal static class DWExpression
	{
		/// <summary>A compiled condition: true, false, or null (a null took part).</summary>
		public delegate bool? Condition(IPBValue[] row);
		delegate IPBValue Operand(IPBValue[] row);

		public static Condition Compile(string text, Func<string, int> column, out string error)
		{
			error = null;
			try
			{
				var p = new Parser(Tokens(text ?? ""), column);
				var c = p.Or();
				if (p.More) throw new FormatException("Unexpected '" + p.Peek + "'");
				return c;
			}
			catch (FormatException e) { error = "Expression is invalid: " + e.Message; return null; }
		}

		/// <summary>The sort keys of a specification: column index and descending flag. Null when a column is unknown.</summary>
		public static List<(int column, bool descending)> SortKeys(string spec, Func<string, int> column, out string error)
		{
			error = null;
			var keys = new List<(int, bool)>();
			foreach (string item in (spec ?? "").Split(','))
			{
				string[] words = item.Trim().Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
				if (words.Length == 0) continue;
				int c = column(words[0]);
				if (c < 0) { error = "Unknown sort column " + words[0]; return null; }
				string dir = words.Length > 1 ? words[1].ToLowerInvariant() : "a";
				keys.Add((c, dir == "d" || dir == "desc" || dir == "descending"));
			}
			return keys;
		}

		/// <summary>Orders two values of one column; a null comes first.</summary>
		public static int CompareForSort(IPBValue a, IPBValue b)
		{
			bool na = IsNull(a), nb = IsNull(b);
			if (na || nb) return na == nb ? 0 : na ? -1 : 1;
			return Compare(a, b) ?? 0;
		}

		static bool IsNull(IPBValue v) => v == null || v.IsNullValue;

		/// <summary>Compares two values: numbers by value, dates by time, strings case-sensitively. A string against a
		/// number or date is read as one. Null when either is null or they cannot be compared.</summary>
		static int? Compare(IPBValue a, IPBValue b)
		{
			if (IsNull(a) || IsNull(b)) return null;
			if (a is PBString && !(b is PBString)) a = PBSystemFunctions.ConvertValue(a, b.GetType()) as IPBValue;
			else if (b is PBString && !(a is PBString)) b = PBSystemFunctions.ConvertValue(b, a.GetType()) as IPBValue;
			if (IsNull(a) || IsNull(b)) return null;
			if (a is PBString sa && b is PBString sb) return Math.Sign(string.CompareOrdinal(sa.Value, sb.Value));
			if (a is PBDateValue da && b is PBDateValue db) return da.CompareTo(db);
			if (a is PBValue x && b is PBValue y) return x.ToDecimalSafe().CompareTo(y.ToDecimalSafe());
			return null;
		}

		// ---- tokens
		enum Kind { Word, Number, Text, Op, Open, Close, Column }
		struct Token { public Kind Kind; public string Text; public override string ToString() => Text; }

		/// <summary>
		/// Any character other than quotes, digits, #, letters, underscores, parentheses and = &lt;
		/// &gt; ! raises a FormatException here. So arithmetic such as a + b or price * 2 makes the
		/// expression invalid in this stub, unlike PowerBuilder, which evaluates arithmetic
		/// operators in DataWindow expressions.
		/// </summary>
		static List<Token> Tokens(string s)
		{
			var list = new List<Token>();
			for (int i = 0; i < s.Length;)
			{
				char c = s[i];
				if (char.IsWhiteSpace(c)) { i++; continue; }
				if (c == '\'' || c == '"')
				{
					var sb = new StringBuilder();
					int j = i + 1;
					for (; j < s.Length && s[j] != c; j++)
					{
						if (s[j] == '~' && j + 1 < s.Length) j++; // ~' and ~" escape the quote
						sb.Append(s[j]);
					}
					if (j >= s.Length) throw new FormatException("Unterminated string");
					list.Add(new Token { Kind = Kind.Text, Text = sb.ToString() });
					i = j + 1;
				}
				else if (char.IsDigit(c) || c == '.' && i + 1 < s.Length && char.IsDigit(s[i + 1]))
				{
					int j = i; while (j < s.Length && (char.IsDigit(s[j]) || s[j] == '.')) j++;
					list.Add(new Token { Kind = Kind.Number, Text = s.Substring(i, j - i) });
					i = j;
				}
				else if (c == '#')
				{
					int j = i + 1; while (j < s.Length && char.IsDigit(s[j])) j++;
					list.Add(new Token { Kind = Kind.Column, Text = s.Substring(i, j - i) });
					i = j;
				}
				else if (char.IsLetter(c) || c == '_')
				{
					int j = i; while (j < s.Length && (char.IsLetterOrDigit(s[j]) || s[j] == '_')) j++;
					list.Add(new Token { Kind = Kind.Word, Text = s.Substring(i, j - i) });
					i = j;
				}
				else if (c == '(') { list.Add(new Token { Kind = Kind.Open, Text = "(" }); i++; }
				else if (c == ')') { list.Add(new Token { Kind = Kind.Close, Text = ")" }); i++; }
				else if ("=<>!".IndexOf(c) >= 0)
				{
					string two = i + 1 < s.Length ? s.Substring(i, 2) : null;
					string op = two == "<>" || two == "!=" || two == "<=" || two == ">=" ? two : c.ToString();
					if (op == "!") throw new FormatException("Unexpected '!'");
					list.Add(new Token { Kind = Kind.Op, Text = op });
					i += op.Length;
				}
				else throw new FormatException("Unexpected '" + c + "'");
			}
			return list;
		}

		// ---- parser: or := and {or and}; and := not {and not}; not := [not] not | comparison; comparison := operand [op operand]
		sealed class Parser
		{
			readonly List<Token> tokens;
			readonly Func<string, int> column;
			int pos;
			public Parser(List<Token> tokens, Func<string, int> column) { this.tokens = tokens; this.column = column; }
			public bool More => pos < tokens.Count;
			public string Peek => More ? tokens[pos].Text : "end";
			bool IsWord(string w) => More && tokens[pos].Kind == Kind.Word && string.Equals(tokens[pos].Text, w, StringComparison.OrdinalIgnoreCase);

			public Condition Or()
			{
				var left = And();
				while (IsWord("or"))
				{
					pos++;
					var l = left; var r = And();
					left = row => { var a = l(row); if (a == true) return true; var b = r(row); return b == true ? true : a == null || b == null ? (bool?)null : false; };
				}
				return left;
			}

			Condition And()
			{
				var left = Not();
				while (IsWord("and"))
				{
					pos++;
					var l = left; var r = Not();
					left = row => { var a = l(row); if (a == false) return false; var b = r(row); return b == false ? false : a == null || b == null ? (bool?)null : true; };
				}
				return left;
			}

			Condition Not()
			{
				if (IsWord("not")) { pos++; var inner = Not(); return row => !inner(row); }
				if (More && tokens[pos].Kind == Kind.Open && IsCondition())
				{
					pos++;
					var c = Or();
					Expect(Kind.Close);
					return c;
				}
				var left = Operand();
				// Only the six comparison operators are read after an operand. A following LIKE,
				// IN or BETWEEN is left unread, and Compile then fails with an unexpected-token
				// error in this stub, unlike PowerBuilder, which accepts those operators in
				// DataWindow expressions.
				if (!More || tokens[pos].Kind != Kind.Op) return row => { var v = left(row); return IsNull(v) ? (bool?)null : v is PBBoolean b ? b.Value : ((PBValue)v).ToDecimalSafe() != 0; };
				string op = tokens[pos++].Text;
				var right = Operand();
				return row =>
				{
					int? c = Compare(left(row), right(row));
					if (c == null) return null;
					switch (op)
					{
						case "=": return c == 0;
						case "<>": case "!=": return c != 0;
						case "<": return c < 0;
						case ">": return c > 0;
						case "<=": return c <= 0;
						default: return c >= 0;
					}
				};
			}

			// "(" starts a condition unless it is a parenthesised operand such as "(5) = x".
			bool IsCondition()
			{
				int depth = 0;
				for (int i = pos; i < tokens.Count; i++)
				{
					if (tokens[i].Kind == Kind.Open) depth++;
					else if (tokens[i].Kind == Kind.Close && --depth == 0) return !(i + 1 < tokens.Count && tokens[i + 1].Kind == Kind.Op);
				}
				return true;
			}

			Operand Operand()
			{
				if (!More) throw new FormatException("Missing operand");
				Token token = tokens[pos++];
				switch (token.Kind)
				{
					case Kind.Text: { var v = new PBString(token.Text); return row => v; }
					case Kind.Number:
						{
							if (!decimal.TryParse(token.Text, NumberStyles.Number, CultureInfo.InvariantCulture, out var d)) throw new FormatException("Bad number " + token.Text);
							var v = new PBDecimal(d); return row => v;
						}
					case Kind.Open: { var o = Operand(); Expect(Kind.Close); return o; }
					case Kind.Column:
					case Kind.Word:
						{
							if (token.Kind == Kind.Word && string.Equals(token.Text, "null", StringComparison.OrdinalIgnoreCase)) return row => null;
							// A function name such as Upper in Upper(name) = 'X' is looked up as a
							// column here, so function calls fail to compile in this stub, unlike
							// PowerBuilder, which evaluates DataWindow expression functions.
							int c = column(token.Text);
							if (c < 0) throw new FormatException("Unknown column " + token.Text);
							return row => row[c];
						}
					default: throw new FormatException("Unexpected '" + token.Text + "'");
				}
			}

			void Expect(Kind kind)
			{
				if (!More || tokens[pos].Kind != kind) throw new FormatException("Expected " + (kind == Kind.Close ? ")" : kind.ToString()));
				pos++;
			}
		}
	}
}
