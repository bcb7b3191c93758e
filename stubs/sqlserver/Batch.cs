// Part of the SQL Server stand-in: a T-SQL batch the code sends as text (one that starts with DECLARE) turned into a
// MariaDB anonymous block: DECLARE @v → user variables set to NULL, ';' after each statement, IF/ELSE → IF THEN ELSE END IF,
// SELECT @v = x → SET, BEGIN/COMMIT/ROLLBACK TRAN, @@ERROR as 0 (a failing statement raises, rolling back), CONVERT styles, [names].
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;

namespace SqlServerStandIn
{
    static class TSqlBatch
    {
        static readonly HashSet<string> starts = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
            { "SELECT", "SET", "UPDATE", "INSERT", "DELETE", "DECLARE", "BEGIN", "END", "IF", "ELSE", "COMMIT", "ROLLBACK", "WHILE", "RETURN", "EXEC", "PRINT" };

        public static bool Applies(string sql) { return Regex.IsMatch(sql, @"^\s*DECLARE\b", RegexOptions.IgnoreCase); }

        public static string ToMariaDb(string sql)
        {
            var t = new List<string>();
            foreach (Match m in Regex.Matches(sql, @"'(?:[^']|'')*'|\[[^\]]*\]|@@\w+|[@#\w.$]+|--[^\n]*|/\*.*?\*/|\s+|.", RegexOptions.Singleline))
                if (!m.Value.StartsWith("--") && !m.Value.StartsWith("/*"))
                    t.Add(m.Value.StartsWith("[") ? "`" + m.Value.Substring(1, m.Value.Length - 2) + "`" : m.Value);
            var p = new Parser { t = t };
            p.Skip();
            while (p.i < t.Count) p.Statement();
            return "BEGIN NOT ATOMIC DECLARE EXIT HANDLER FOR SQLEXCEPTION BEGIN ROLLBACK; RESIGNAL; END; " + p.o + " END";
        }

        sealed class Parser
        {
            public List<string> t;
            public int i;
            public StringBuilder o = new StringBuilder();

            public void Skip() { while (i < t.Count && t[i].Trim().Length == 0) i++; }
            bool Is(string w) { return i < t.Count && t[i].Equals(w, StringComparison.OrdinalIgnoreCase); }
            string Take() { string s = t[i++]; Skip(); return s; }
            int Next(int k) { k++; while (k < t.Count && t[k].Trim().Length == 0) k++; return k; }
            string At(int k) { return k < t.Count ? t[k] : ""; }

            public void Statement()
            {
                if (Is("BEGIN") || Is("COMMIT") || Is("ROLLBACK"))
                {
                    string w = Take().ToUpperInvariant();
                    if (Is("TRAN") || Is("TRANSACTION"))
                    {
                        Take();
                        if (i < t.Count && !starts.Contains(t[i])) Take();
                        o.Append(w == "BEGIN" ? "START TRANSACTION; " : w + "; ");
                        return;
                    }
                    if (w != "BEGIN") { o.Append(w + "; "); return; }
                    o.Append("BEGIN ");
                    while (i < t.Count && !Is("END")) Statement();
                    if (i < t.Count) Take();
                    o.Append("END; ");
                    return;
                }
                if (Is("IF") || Is("WHILE"))
                {
                    bool loop = Is("WHILE");
                    o.Append(Take().ToUpperInvariant() + " ");
                    Copy(null);
                    o.Append(loop ? " DO " : " THEN ");
                    Statement();
                    if (!loop && Is("ELSE")) { Take(); o.Append("ELSE "); Statement(); }
                    o.Append(loop ? "END WHILE; " : "END IF; ");
                    return;
                }
                if (Is("DECLARE"))
                {
                    Take();
                    var names = new List<string>();
                    int depth = 0;
                    bool first = true;
                    while (i < t.Count && (depth > 0 || !starts.Contains(t[i])))
                    {
                        string s = Take();
                        if (s == "(") depth++;
                        else if (s == ")") depth--;
                        else if (depth == 0 && s == ",") first = true;
                        else if (first && s.StartsWith("@")) { names.Add(s + " = NULL"); first = false; }
                    }
                    if (names.Count > 0) o.Append("SET " + string.Join(", ", names) + "; ");
                    return;
                }
                if (Is("SELECT") && At(Next(i)).StartsWith("@") && !At(Next(i)).StartsWith("@@") && At(Next(Next(i))) == "=")
                {
                    Take();
                    o.Append("SET ");
                }
                Copy(Take());
                o.Append("; ");
            }

            // Copies tokens to the start of the next statement; kind is the statement's first word (null: an IF condition).
            void Copy(string kind)
            {
                if (kind != null) o.Append(kind + " ");
                int depth = 0, cases = 0;
                bool setSeen = false;
                string prev = kind ?? "";
                while (i < t.Count)
                {
                    string s = t[i];
                    if (depth == 0 && cases == 0 && starts.Contains(s))
                    {
                        bool part = (s.Equals("SET", StringComparison.OrdinalIgnoreCase) && "UPDATE".Equals(kind, StringComparison.OrdinalIgnoreCase) && !setSeen)
                            || (s.Equals("SELECT", StringComparison.OrdinalIgnoreCase) && ("INSERT".Equals(kind, StringComparison.OrdinalIgnoreCase)
                                || Regex.IsMatch(prev, "^(UNION|ALL|EXCEPT|INTERSECT)$", RegexOptions.IgnoreCase)));
                        if (!part) return;
                        setSeen = true;
                    }
                    if (s == "(") depth++;
                    else if (s == ")") depth--;
                    else if (s.Equals("CASE", StringComparison.OrdinalIgnoreCase)) cases++;
                    else if (s.Equals("END", StringComparison.OrdinalIgnoreCase)) cases--;
                    if (s.Equals("CONVERT", StringComparison.OrdinalIgnoreCase) && Convert()) { prev = ")"; continue; }
                    o.Append(s.Equals("@@ERROR", StringComparison.OrdinalIgnoreCase) ? "0" : s.Equals("GETDATE", StringComparison.OrdinalIgnoreCase) ? "NOW"
                        : s.Equals("ISNULL", StringComparison.OrdinalIgnoreCase) ? "IFNULL" : s);
                    if (s.Trim().Length > 0) prev = s;
                    i++;
                }
            }

            // CONVERT(type, x[, style]) at t[i]: dates with style 112/103 → DATE_FORMAT, others → CAST(x AS CHAR|type).
            bool Convert()
            {
                int k = Next(i);
                if (k >= t.Count || t[k] != "(") return false;
                var args = new List<StringBuilder> { new StringBuilder() };
                int depth = 0;
                for (k++; k < t.Count; k++)
                {
                    if (t[k] == "(") depth++;
                    else if (t[k] == ")" && depth-- == 0) break;
                    if (depth == 0 && t[k] == ",") args.Add(new StringBuilder());
                    else args[args.Count - 1].Append(t[k]);
                }
                if (k >= t.Count || args.Count < 2) return false;
                string type = args[0].ToString().Trim(), x = args[1].ToString();
                string style = args.Count > 2 ? args[2].ToString().Trim() : "";
                if (style == "112") o.Append("DATE_FORMAT(" + x + ",'%Y%m%d')");
                else if (style == "103") o.Append("DATE_FORMAT(" + x + ",'%d/%m/%Y')");
                else o.Append("CAST(" + x + " AS " + (Regex.IsMatch(type, "char", RegexOptions.IgnoreCase) ? "CHAR" : Regex.IsMatch(type, "int", RegexOptions.IgnoreCase) ? "SIGNED" : type) + ")");
                i = k + 1;
                return true;
            }
        }
    }
}
