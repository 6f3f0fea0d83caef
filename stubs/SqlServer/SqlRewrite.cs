// Part of the SQL Server dialect stand-in (stubs/SqlServer): rewrites the T-SQL that src sends
// into SQL that PostgreSQL accepts, for the constructs no function can express. The functions
// and the + operator are in dialect.sql. Bound values stay '?' placeholders.
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace Sybase.PowerBuilder.DB
{
    public static class SqlRewrite
    {
        const RegexOptions I = RegexOptions.IgnoreCase | RegexOptions.CultureInvariant;
        static readonly Regex Literal = new Regex("'(?:[^']|'')*'");
        static readonly Regex Masked = new Regex("\u0001(\\d+)\u0002");
        static readonly Regex BlankQuoted = new Regex("\"( *)\"");                       // " " used as a string
        static readonly Regex QuotedIdent = new Regex("\"([A-Za-z_]\\w*)\"");                 // "NAME_CTR": folded like a plain name
        static readonly Regex Like = new Regex(@"(\bnot\s+)?\blike\b", I);                     // ignoring case, under the database's collation (dialect.sql)
        static readonly Regex NoLock = new Regex(@"\s*(\bwith\s*)?\(\s*nolock\s*\)", I);
        static readonly Regex Dbo = new Regex(@"\bdbo\.", I);
        static readonly Regex DatePart = new Regex(@"\b(dateadd|datediff|datepart)\s*\(\s*([a-z]+)\s*,", I);
        static readonly Regex Top = new Regex(@"^(\s*select\s+(?:distinct\s+)?)top\s+(\d+)\s+", I);
        static readonly Regex ParamIsNull = new Regex(@"\?(\s+is\s+(not\s+)?null\b)", I);    // a bare ? has no type to infer
        static readonly Regex Convert = new Regex(@"\bconvert\s*\(", I);
        static readonly Regex Select = new Regex(@"\bselect\b", I);
        static readonly Regex Distinct = new Regex(@"\G\s+(distinct|all)\b", I);
        static readonly Regex ListEnd = new Regex(@"\G(from|where|union|group|order)\b", I);
        static readonly Regex InsertNoInto = new Regex(@"^(\s*insert)\s+(?!into\b)", I);   // T-SQL's INSERT table (...): INTO is optional
        static readonly Regex Values = new Regex(@"\bvalues\s*\(", I);
        static readonly Regex Set = new Regex(@"^\s*update\b.*?\bset\b(.*?)(\bwhere\b|\bfrom\b|$)", I | RegexOptions.Singleline);
        static readonly Regex Assigned = new Regex("^(\\s*(?:[a-z_][\\w.]*\\s*=\\s*)?)(\u0001(\\d+)\u0002)(\\s*)$", I);
        static readonly Regex Alias = new Regex("^(\\s*)(?:\u0001(\\d+)\u0002|([a-z_]\\w*))\\s*=(?![=<>])\\s*(.*?)\\s*$", I | RegexOptions.Singleline);

        /// <summary>The statement for PostgreSQL; the placeholders numbered in <paramref name="emptyParams"/> (from 0) are bound
        /// to '' and are written in as '' (the caller binds only the others).</summary>
        public static string Rewrite(string sql, ICollection<int> emptyParams = null)
        {
            if (string.IsNullOrEmpty(sql)) return sql;
            var literals = new List<string>();
            string Mask(string literal) { literals.Add(literal); return "\u0001" + (literals.Count - 1) + "\u0002"; }
            string s = Literal.Replace(sql, m => Mask(m.Value));
            int param = 0;
            if (emptyParams != null) s = Regex.Replace(s, @"\?", m => emptyParams.Contains(param++) ? Mask("''") : "?");
            s = BlankQuoted.Replace(s, m => Mask("'" + m.Groups[1].Value + "'"));
            s = QuotedIdent.Replace(s, m => m.Groups[1].Value.ToLowerInvariant());
            s = InsertNoInto.Replace(s, "$1 into ");
            s = NoLock.Replace(s, " ");
            s = Like.Replace(s, "COLLATE \"default\" $1ILIKE");
            s = Dbo.Replace(s, "");
            s = DatePart.Replace(s, "$1('$2',");
            s = ParamIsNull.Replace(s, "CAST(? AS text)$1");
            Match top = Top.Match(s);
            if (top.Success) s = top.Groups[1].Value + s.Substring(top.Length) + " LIMIT " + top.Groups[2].Value;
            s = Converts(s);
            s = Blanks(s, literals);
            s = Aliases(s, literals);
            return Masked.Replace(s, m => literals[int.Parse(m.Groups[1].Value)]);
        }

        // CONVERT(type, expr) -> CAST(expr AS type); CONVERT(type, date, style) -> CAST(convert_style(date, style) AS type).
        // A char or varchar without a length is 30 long, as in T-SQL.
        static string Converts(string s)
        {
            MatchCollection all = Convert.Matches(s);
            for (int k = all.Count - 1; k >= 0; k--)
            {
                int open = all[k].Index + all[k].Length - 1, close = Close(s, open);
                if (close < 0) continue;
                List<string> args = Split(s, open + 1, close);
                if (args.Count < 2 || args.Count > 3) continue;
                string type = args[0].Trim(), expr = args[1].Trim();
                if (Regex.IsMatch(type, "^(var)?char$", I)) type += "(30)";
                if (args.Count == 3) expr = "convert_style(" + expr + ", " + args[2].Trim() + ")";
                s = s.Substring(0, all[k].Index) + "CAST(" + expr + " AS " + type + ")" + s.Substring(close + 1);
            }
            return s;
        }

        // '' given for a column (an INSERT's value, an UPDATE's SET value) -> CAST('' AS empty_text), which dialect.sql
        // stores as 1900-01-01 in a datetime column and as '' in a text one, as SQL Server converts it.
        static string Blanks(string s, List<string> literals)
        {
            var lists = new List<int[]>();
            foreach (Match v in Values.Matches(s)) lists.Add(new[] { v.Index + v.Length, Close(s, v.Index + v.Length - 1) });
            Match set = Set.Match(s);
            if (set.Success) lists.Add(new[] { set.Groups[1].Index, set.Groups[1].Index + set.Groups[1].Length });
            lists.Sort((a, b) => b[0].CompareTo(a[0]));
            foreach (int[] l in lists)
            {
                if (l[1] < 0) continue;
                var items = Split(s, l[0], l[1]).ConvertAll(item =>
                {
                    Match m = Assigned.Match(item);
                    return m.Success && literals[int.Parse(m.Groups[3].Value)] == "''" ? m.Groups[1].Value + "CAST(" + m.Groups[2].Value + " AS empty_text)" + m.Groups[4].Value : item;
                });
                s = s.Substring(0, l[0]) + string.Join(",", items) + s.Substring(l[1]);
            }
            return s;
        }

        // 'alias' = expr and alias = expr in a select list -> expr AS "alias" / expr AS alias.
        static string Aliases(string s, List<string> literals)
        {
            MatchCollection all = Select.Matches(s);
            for (int k = all.Count - 1; k >= 0; k--)
            {
                int start = all[k].Index + all[k].Length, end = start, depth = 0;
                Match d = Distinct.Match(s, start);
                if (d.Success) start = end = d.Index + d.Length;
                for (; end < s.Length; end++)
                {
                    char c = s[end];
                    if (c == '(') depth++;
                    else if (c == ')' && --depth < 0) break;
                    else if (depth == 0 && !char.IsLetterOrDigit(s[end - 1]) && s[end - 1] != '_' && ListEnd.IsMatch(s, end)) break;
                }
                var items = new List<string>();
                foreach (string item in Split(s, start, end))
                {
                    Match m = Alias.Match(item);
                    if (!m.Success) { items.Add(item); continue; }
                    string name = m.Groups[2].Success ? "\"" + literals[int.Parse(m.Groups[2].Value)].Trim('\'').Replace("''", "'") + "\"" : m.Groups[3].Value;
                    items.Add(m.Groups[1].Value + m.Groups[4].Value + " AS " + name + " ");
                }
                s = s.Substring(0, start) + string.Join(",", items) + s.Substring(end);
            }
            return s;
        }

        static int Close(string s, int open)
        {
            for (int i = open, depth = 0; i < s.Length; i++)
                if (s[i] == '(') depth++;
                else if (s[i] == ')' && --depth == 0) return i;
            return -1;
        }

        // The parts of s[from, to) between the commas outside parentheses.
        static List<string> Split(string s, int from, int to)
        {
            var parts = new List<string>();
            int depth = 0, last = from;
            for (int i = from; i < to; i++)
                if (s[i] == '(') depth++;
                else if (s[i] == ')') depth--;
                else if (s[i] == ',' && depth == 0) { parts.Add(s.Substring(last, i - last)); last = i + 1; }
            parts.Add(s.Substring(last, to - last));
            return parts;
        }
    }
}
