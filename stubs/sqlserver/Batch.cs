// Part of the SQL Server stand-in: a T-SQL batch the code sends as text (one that starts with DECLARE) turned into a
// MariaDB anonymous block: DECLARE @v → user variables set to NULL, ';' after each statement, IF/ELSE → IF THEN ELSE END IF,
// SELECT @v = x → SET, BEGIN/COMMIT/ROLLBACK TRANSACTION, @@ERROR as 0 (a failing statement raises, rolling back), CONVERT style 112, [names].
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;

namespace SqlServerStandIn
{
    static class TSqlBatch
    {
        static readonly HashSet<string> starts = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
            { "SELECT", "SET", "UPDATE", "INSERT", "DECLARE", "BEGIN", "END", "IF", "ELSE", "COMMIT", "ROLLBACK" };

        public static bool Applies(string sql) { return Regex.IsMatch(sql, @"^\s*DECLARE\b", RegexOptions.IgnoreCase); }

        public static string ToMariaDb(string sql)
        {
            var t = new List<string>();
            foreach (Match m in Regex.Matches(sql, @"'(?:[^']|'')*'|\[[^\]]*\]|@@\w+|[@#\w.$]+|\s+|."))
                t.Add(m.Value.StartsWith("[") ? "`" + m.Value.Substring(1, m.Value.Length - 2) + "`" : m.Value);
            var p = new Parser { t = t };
            p.Skip();
            while (p.i < t.Count) p.Statement();
            // SQL Server with its default settings goes on after most failing statements, so the
            // batch can test @@ERROR and roll back itself; here the handler rolls back and
            // re-raises at the first error, so those error branches never run.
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
                    if (Is("TRANSACTION"))
                    {
                        Take();
                        o.Append(w == "BEGIN" ? "START TRANSACTION; " : w + "; ");
                        return;
                    }
                    o.Append("BEGIN ");
                    while (i < t.Count && !Is("END")) Statement();
                    if (i < t.Count) Take();
                    o.Append("END; ");
                    return;
                }
                if (Is("IF"))
                {
                    o.Append(Take().ToUpperInvariant() + " ");
                    Copy(null);
                    o.Append(" THEN ");
                    Statement();
                    if (Is("ELSE")) { Take(); o.Append("ELSE "); Statement(); }
                    o.Append("END IF; ");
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
                if (Is("SELECT") && At(Next(i)).StartsWith("@") && At(Next(Next(i))) == "=")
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
                int depth = 0;
                while (i < t.Count)
                {
                    string s = t[i];
                    // the SET of an UPDATE belongs to it
                    if (depth == 0 && starts.Contains(s) && !(s.Equals("SET", StringComparison.OrdinalIgnoreCase) && "UPDATE".Equals(kind, StringComparison.OrdinalIgnoreCase))) return;
                    if (s == "(") depth++;
                    else if (s == ")") depth--;
                    if (s.Equals("CONVERT", StringComparison.OrdinalIgnoreCase) && Convert()) continue;
                    o.Append(s.Equals("@@ERROR", StringComparison.OrdinalIgnoreCase) ? "0" : s);
                    i++;
                }
            }

            // CONVERT(type, x, 112) at t[i] → DATE_FORMAT(x,'%Y%m%d'); other CONVERTs are left as they are.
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
                if (k >= t.Count || args.Count < 3 || args[2].ToString().Trim() != "112") return false;
                o.Append("DATE_FORMAT(" + args[1] + ",'%Y%m%d')");
                i = k + 1;
                return true;
            }
        }
    }
}
