// Stand-in for SQL Server Compact 4.0 over SQLite: translates the T-SQL the product sends into SQLite SQL.
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace System.Data.SqlServerCe
{
    /// <summary>One statement to run: plain SQL, or IF &lt;Condition&gt; Then [ELSE Else].</summary>
    internal sealed class TSqlStatement
    {
        public string Sql;                       // SQLite SQL of a plain statement, null for IF
        public string[] ParameterNames = new string[0];   // the @names it uses, as written
        public bool IsDml;                       // INSERT / UPDATE / DELETE: counts for rows affected
        public TSqlStatement Condition;          // IF: SELECT CASE WHEN <condition> THEN 1 ELSE 0 END
        public List<TSqlStatement> Then, Else;
    }

    /// <summary>
    /// T-SQL → SQLite, as a series of token passes. The text is split into batches on GO lines and
    /// tokenized (-- comments dropped); a batch is cut into statements (';', IF … ELSE); then each
    /// statement goes through the passes of <see cref="Rewrite"/>, in this order:
    /// <list type="number">
    /// <item>"(max)" after nvarchar/varbinary is dropped;</item>
    /// <item>functions: ISNULL → IFNULL, SUBSTRING → SUBSTR, GETDATE() → the local time as
    /// 'yyyy-MM-dd HH:mm:ss.fff' text, @@IDENTITY → last_insert_rowid(), CONVERT(type, x) → CAST(x AS type);
    /// LEN, CHARINDEX and tsql_add are SQLite functions registered by TSqlFunctions, so they
    /// stay as written;</item>
    /// <item>INSERT without INTO gets INTO;</item>
    /// <item>TOP n / TOP (n) → LIMIT n at the end of that SELECT; a SELECT that is a member of a
    /// UNION/EXCEPT/INTERSECT is wrapped as SELECT * FROM (… LIMIT n), which SQLite accepts;</item>
    /// <item>binary '+': kept when one operand is a number literal, '||' when both are string literals,
    /// otherwise tsql_add(a, b), which concatenates texts and adds numbers at run time;</item>
    /// <item>DDL: CREATE TABLE — [type] unbracketed, x IDENTITY(1,1) [PRIMARY KEY] → x INTEGER PRIMARY KEY
    /// AUTOINCREMENT, nvarchar columns get COLLATE NOCASE (SQL Server's default collation ignores case).</item>
    /// </list>
    /// Left as they are because SQLite reads them the same: [bracketed] and "quoted" names, !=, &lt;&gt;,
    /// LTRIM/RTRIM, LIKE (case-insensitive for ASCII), CAST(x AS nvarchar(n)), @parameters.
    /// </summary>
    internal static class TSqlTranslator
    {
        // ---------------------------------------------------------------- tokens

        private enum K { Word, Str, Num, Quoted, Op, LParen, RParen, Comma, Semi }

        private sealed class Tok
        {
            public K Kind;
            public string Text;
            public bool Done;   // a '+' already looked at

            public Tok(K kind, string text) { Kind = kind; Text = text; }
            public string U => Text.ToUpperInvariant();
            public override string ToString() => Text;
        }

        private static Tok W(string text) => new Tok(K.Word, text);
        private static Tok LP() => new Tok(K.LParen, "(");
        private static Tok RP() => new Tok(K.RParen, ")");
        private static Tok Comma() => new Tok(K.Comma, ",");

        private static bool Is(Tok t, string word) =>
            t != null && t.Kind == K.Word && string.Equals(t.Text, word, StringComparison.OrdinalIgnoreCase);

        private static bool IsAny(Tok t, params string[] words) => t != null && t.Kind == K.Word && words.Contains(t.U);

        /// <summary>A name with its [brackets] or "quotes" taken off.</summary>
        private static string Name(Tok t)
        {
            if (t.Kind == K.Quoted) return t.Text.Substring(1, t.Text.Length - 2);
            return t.Text;
        }

        private static Tok At(List<Tok> t, int i) => i >= 0 && i < t.Count ? t[i] : null;

        private static List<Tok> Tokenize(string sql)
        {
            var list = new List<Tok>();
            int i = 0, n = sql.Length;
            while (i < n)
            {
                char c = sql[i];
                if (char.IsWhiteSpace(c)) { i++; continue; }
                if (c == '-' && i + 1 < n && sql[i + 1] == '-')
                {
                    while (i < n && sql[i] != '\n') i++;
                    continue;
                }
                if (c == '\'' || c == '[' || c == '"')
                {
                    char close = c == '[' ? ']' : c;
                    int j = i + 1;
                    while (j < n)
                    {
                        if (sql[j] == close)
                        {
                            if (j + 1 < n && sql[j + 1] == close) { j += 2; continue; }   // '' or ]] inside
                            break;
                        }
                        j++;
                    }
                    if (j >= n) throw Error("Unclosed quotation mark in: " + sql.Substring(i));
                    list.Add(new Tok(c == '\'' ? K.Str : K.Quoted, sql.Substring(i, j - i + 1)));
                    i = j + 1;
                    continue;
                }
                if (char.IsDigit(c) || (c == '.' && i + 1 < n && char.IsDigit(sql[i + 1])))
                {
                    int j = i;
                    while (j < n && (char.IsDigit(sql[j]) || sql[j] == '.')) j++;
                    list.Add(new Tok(K.Num, sql.Substring(i, j - i)));
                    i = j;
                    continue;
                }
                if (char.IsLetter(c) || c == '_' || c == '@' || c == '#' || c == '$')
                {
                    int j = i + 1;
                    while (j < n && (char.IsLetterOrDigit(sql[j]) || sql[j] == '_' || sql[j] == '@' || sql[j] == '#' || sql[j] == '$')) j++;
                    list.Add(new Tok(K.Word, sql.Substring(i, j - i)));
                    i = j;
                    continue;
                }
                switch (c)
                {
                    case '(': list.Add(LP()); i++; continue;
                    case ')': list.Add(RP()); i++; continue;
                    case ',': list.Add(Comma()); i++; continue;
                    case ';': list.Add(new Tok(K.Semi, ";")); i++; continue;
                }
                if (i + 1 < n)
                {
                    string two = sql.Substring(i, 2);
                    if (two == "<>" || two == "!=" || two == "<=" || two == ">=" || two == "!<" || two == "!>" || two == "||" || two == "==")
                    {
                        list.Add(new Tok(K.Op, two));
                        i += 2;
                        continue;
                    }
                }
                list.Add(new Tok(K.Op, c.ToString()));
                i++;
            }
            return list;
        }

        /// <summary>Tokens back to text: one space between tokens, none around '.' nor inside parentheses.</summary>
        private static string Join(List<Tok> t)
        {
            var sb = new StringBuilder();
            for (int i = 0; i < t.Count; i++)
            {
                Tok x = t[i], prev = At(t, i - 1);
                bool space = prev != null
                    && !(prev.Kind == K.LParen || prev.Text == "." || x.Kind == K.RParen || x.Kind == K.Comma || x.Text == "."
                         || (x.Kind == K.LParen && prev.Kind == K.Word && !IsKeyword(prev)));
                if (space) sb.Append(' ');
                sb.Append(x.Text);
            }
            return sb.ToString();
        }

        private static int MatchForward(List<Tok> t, int open)
        {
            int depth = 0;
            for (int i = open; i < t.Count; i++)
            {
                if (t[i].Kind == K.LParen) depth++;
                else if (t[i].Kind == K.RParen && --depth == 0) return i;
            }
            throw Error("Unbalanced parentheses.");
        }

        private static int MatchBack(List<Tok> t, int close)
        {
            int depth = 0;
            for (int i = close; i >= 0; i--)
            {
                if (t[i].Kind == K.RParen) depth++;
                else if (t[i].Kind == K.LParen && --depth == 0) return i;
            }
            throw Error("Unbalanced parentheses.");
        }

        /// <summary>From CASE to its END (or back from END to its CASE).</summary>
        private static int MatchCase(List<Tok> t, int from, int step)
        {
            int depth = 0;
            for (int i = from; i >= 0 && i < t.Count; i += step)
            {
                if (Is(t[i], step > 0 ? "CASE" : "END")) depth++;
                else if (Is(t[i], step > 0 ? "END" : "CASE") && --depth == 0) return i;
            }
            throw Error("CASE without END.");
        }

        /// <summary>The items of a list between open and close (exclusive), cut at top-level commas.</summary>
        private static List<List<Tok>> SplitCommas(List<Tok> t, int from, int to)
        {
            var items = new List<List<Tok>> { new List<Tok>() };
            int depth = 0;
            for (int i = from; i < to; i++)
            {
                if (t[i].Kind == K.LParen) depth++;
                else if (t[i].Kind == K.RParen) depth--;
                if (depth == 0 && t[i].Kind == K.Comma) items.Add(new List<Tok>());
                else items[items.Count - 1].Add(t[i]);
            }
            return items;
        }

        private static SqlCeException Error(string message) => new SqlCeException(SqlCeException.CommandError, message);

        // Words that are not operands: an expression around '+' stops at them.
        private static readonly HashSet<string> Keywords = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            "SELECT", "DISTINCT", "ALL", "TOP", "FROM", "WHERE", "AND", "OR", "NOT", "ON", "JOIN", "INNER", "OUTER",
            "LEFT", "RIGHT", "FULL", "CROSS", "GROUP", "ORDER", "BY", "HAVING", "AS", "CASE", "WHEN", "THEN", "ELSE",
            "END", "IS", "IN", "LIKE", "BETWEEN", "EXISTS", "UNION", "EXCEPT", "INTERSECT", "SET", "VALUES", "INTO",
            "INSERT", "UPDATE", "DELETE", "LIMIT", "OFFSET", "ASC", "DESC", "ESCAPE", "COLLATE", "WITH", "RETURN",
            "IF", "BEGIN", "DEFAULT", "CREATE", "TABLE", "INDEX", "PRIMARY", "KEY", "REFERENCES", "CONSTRAINT",
            "UNIQUE", "CHECK", "FOREIGN", "DROP", "ALTER", "ADD",
        };

        private static bool IsKeyword(Tok t) => t.Kind == K.Word && Keywords.Contains(t.Text);

        // ---------------------------------------------------------------- batches and statements

        private static readonly Regex GoLine = new Regex(@"^[ \t]*GO[ \t]*(?:--[^\r\n]*)?\r?$",
            RegexOptions.Multiline | RegexOptions.IgnoreCase | RegexOptions.Compiled);

        /// <summary>The statements of a T-SQL text, translated for SQLite.</summary>
        public static List<TSqlStatement> Translate(string tsql)
        {
            var result = new List<TSqlStatement>();
            foreach (string batch in GoLine.Split(tsql ?? ""))
            {
                var tokens = Tokenize(batch);
                int pos = 0;
                result.AddRange(ParseBlock(tokens, ref pos));
            }
            return result;
        }

        private static List<TSqlStatement> ParseBlock(List<Tok> t, ref int pos)
        {
            var list = new List<TSqlStatement>();
            while (pos < t.Count)
            {
                if (t[pos].Kind == K.Semi) { pos++; continue; }
                if (Is(t[pos], "ELSE")) throw Error("ELSE without IF.");
                var s = ParseOne(t, ref pos);
                if (s != null) list.Add(s);
            }
            return list;
        }

        /// <summary>One statement: IF … or a plain one.</summary>
        private static TSqlStatement ParseOne(List<Tok> t, ref int pos)
        {
            while (pos < t.Count && t[pos].Kind == K.Semi) pos++;
            if (pos >= t.Count) return null;

            if (Is(t[pos], "IF"))
            {
                pos++;
                var cond = new List<Tok>();
                int depth = 0;
                while (pos < t.Count && !(depth == 0 && StartsStatement(t, pos)))
                {
                    if (t[pos].Kind == K.LParen) depth++;
                    else if (t[pos].Kind == K.RParen) depth--;
                    cond.Add(t[pos++]);
                }
                if (cond.Count == 0 || pos >= t.Count) throw Error("IF without a condition and a statement.");
                var select = Tokenize("SELECT CASE WHEN");
                select.AddRange(cond);
                select.AddRange(Tokenize("THEN 1 ELSE 0 END"));
                var s = new TSqlStatement { Condition = Plain(select), Then = new List<TSqlStatement>(), Else = new List<TSqlStatement>() };
                var then = ParseOne(t, ref pos);
                if (then != null) s.Then.Add(then);
                int save = pos;
                while (pos < t.Count && t[pos].Kind == K.Semi) pos++;
                if (Is(At(t, pos), "ELSE"))
                {
                    pos++;
                    var other = ParseOne(t, ref pos);
                    if (other != null) s.Else.Add(other);
                }
                else pos = save;
                return s;
            }

            // A plain statement runs to ';' or to the ELSE of an IF.
            var tokens = new List<Tok>();
            int d = 0, cases = 0;
            while (pos < t.Count)
            {
                Tok x = t[pos];
                if (d == 0 && x.Kind == K.Semi) break;
                if (d == 0 && cases == 0 && Is(x, "ELSE")) break;
                if (x.Kind == K.LParen) d++;
                else if (x.Kind == K.RParen) d--;
                else if (Is(x, "CASE")) cases++;
                else if (Is(x, "END")) cases--;
                tokens.Add(x);
                pos++;
            }
            return Plain(tokens);
        }

        private static bool StartsStatement(List<Tok> t, int i) =>
            IsAny(t[i], "SELECT", "INSERT", "UPDATE", "DELETE", "IF", "CREATE", "DROP", "ALTER", "SET", "DECLARE", "PRINT", "RETURN", "TRUNCATE");

        /// <summary>A plain statement: the tokens rewritten for SQLite; null when nothing is left to run.</summary>
        private static TSqlStatement Plain(List<Tok> tokens)
        {
            var t = Rewrite(tokens);
            if (t.Count == 0) return null;
            return new TSqlStatement
            {
                Sql = Join(t),
                IsDml = IsAny(t[0], "INSERT", "UPDATE", "DELETE"),
                ParameterNames = t.Where(x => x.Kind == K.Word && x.Text.StartsWith("@", StringComparison.Ordinal) && !x.Text.StartsWith("@@", StringComparison.Ordinal))
                                  .Select(x => x.Text).Distinct(StringComparer.Ordinal).ToArray(),   // SQLite names are exact: bind each spelling
            };
        }

        // ---------------------------------------------------------------- statement passes

        private static List<Tok> Rewrite(List<Tok> tokens)
        {
            var t = new List<Tok>(tokens);
            if (t.Count == 0) return new List<Tok>();
            DropMax(t);
            RewriteFunctions(t);
            InsertInto(t);
            TopToLimit(t);
            RewritePlus(t);
            if (Is(t[0], "CREATE") && Is(At(t, 1), "TABLE")) CreateTable(t);
            return t;
        }

        /// <summary>nvarchar(max) → nvarchar (SQLite needs a number there; it does not limit lengths anyway).</summary>
        private static void DropMax(List<Tok> t)
        {
            for (int i = 1; i + 2 < t.Count; i++)
            {
                if (t[i].Kind == K.LParen && Is(t[i + 1], "MAX") && t[i + 2].Kind == K.RParen
                    && (t[i - 1].Kind == K.Word || t[i - 1].Kind == K.Quoted)
                    && new[] { "nvarchar", "varbinary" }.Contains(Name(t[i - 1]).ToLowerInvariant()))
                    t.RemoveRange(i, 3);
            }
        }

        /// <summary>ISNULL, SUBSTRING, GETDATE(), @@IDENTITY, CONVERT(type, x).</summary>
        private static void RewriteFunctions(List<Tok> t)
        {
            for (int i = 0; i < t.Count; i++)
            {
                Tok x = t[i];
                if (x.Kind != K.Word) continue;
                bool call = At(t, i + 1)?.Kind == K.LParen;
                switch (x.U)
                {
                    case "ISNULL" when call: t[i] = W("IFNULL"); break;
                    case "SUBSTRING" when call: t[i] = W("SUBSTR"); break;
                    case "GETDATE" when call && At(t, i + 2)?.Kind == K.RParen:
                        t.RemoveRange(i, 3);
                        t.InsertRange(i, Tokenize("strftime('%Y-%m-%d %H:%M:%f', 'now', 'localtime')"));
                        break;
                    case "@@IDENTITY":
                        t.RemoveAt(i);
                        t.InsertRange(i, Tokenize("last_insert_rowid()"));
                        break;
                    case "CONVERT" when call:
                    {
                        int close = MatchForward(t, i + 1);
                        var args = SplitCommas(t, i + 2, close);
                        if (args.Count < 2) break;
                        var cast = new List<Tok> { W("CAST"), LP() };
                        cast.AddRange(args[1]);
                        cast.Add(W("AS"));
                        cast.AddRange(args[0]);
                        cast.Add(RP());
                        t.RemoveRange(i, close + 1 - i);
                        t.InsertRange(i, cast);
                        break;
                    }
                }
            }
        }

        /// <summary>INSERT tbl (…) → INSERT INTO tbl (…).</summary>
        private static void InsertInto(List<Tok> t)
        {
            if (Is(t[0], "INSERT") && t.Count > 1 && !Is(t[1], "INTO")) t.Insert(1, W("INTO"));
        }

        /// <summary>
        /// SELECT [DISTINCT] TOP n … → SELECT [DISTINCT] … LIMIT n; inner SELECTs first, so that each
        /// one's extent is found on the already rewritten tokens.
        /// </summary>
        private static void TopToLimit(List<Tok> t)
        {
            for (int s = t.Count - 1; s >= 0; s--)
            {
                if (!Is(t[s], "SELECT")) continue;
                int p = s + 1;
                if (IsAny(At(t, p), "DISTINCT", "ALL")) p++;
                if (!Is(At(t, p), "TOP") || At(t, p + 1) == null) continue;

                int q = p + 1;
                List<Tok> count;
                if (t[q].Kind == K.LParen)
                {
                    int close = MatchForward(t, q);
                    count = t.GetRange(q, close - q + 1);
                    q = close + 1;
                }
                else count = new List<Tok> { t[q++] };
                t.RemoveRange(p, q - p);

                // The SELECT ends at the ')' around it, at UNION/EXCEPT/INTERSECT, or at the end.
                int e = s + 1, depth = 0;
                for (; e < t.Count; e++)
                {
                    if (t[e].Kind == K.LParen) depth++;
                    else if (t[e].Kind == K.RParen) { if (depth == 0) break; depth--; }
                    else if (depth == 0 && (t[e].Kind == K.Semi || IsAny(t[e], "UNION", "EXCEPT", "INTERSECT"))) break;
                }
                bool member = IsAny(At(t, s - 1), "UNION", "ALL", "EXCEPT", "INTERSECT")
                              || (e < t.Count && IsAny(t[e], "UNION", "EXCEPT", "INTERSECT"));
                var limit = new List<Tok> { W("LIMIT") };
                limit.AddRange(count);
                if (member) limit.Add(RP());
                t.InsertRange(e, limit);
                if (member) t.InsertRange(s, new List<Tok> { W("SELECT"), new Tok(K.Op, "*"), W("FROM"), LP() });
            }
        }

        /// <summary>
        /// Binary '+', leftmost first: the left operand runs back to the nearest keyword, comma, comparison or
        /// open parenthesis (so it takes in earlier '+', '-', '*', '/'); the right operand is one term
        /// (primaries joined by '*', '/', '%').
        /// </summary>
        private static void RewritePlus(List<Tok> t)
        {
            while (true)
            {
                int p = -1;
                for (int i = 1; i < t.Count; i++)
                    if (t[i].Kind == K.Op && t[i].Text == "+" && !t[i].Done && EndsOperand(t[i - 1])) { p = i; break; }
                if (p < 0) return;

                int l = LeftOperandStart(t, p), r = RightOperandEnd(t, p);
                var left = t.GetRange(l, p - l);
                var right = t.GetRange(p + 1, r - p - 1);
                if (left.Count == 0 || right.Count == 0 || IsNumber(left) || IsNumber(right))
                {
                    t[p].Done = true;   // arithmetic: SQLite's '+' does it
                    continue;
                }
                if (left.Count == 1 && left[0].Kind == K.Str && right.Count == 1 && right[0].Kind == K.Str)
                {
                    t[p] = new Tok(K.Op, "||");
                    continue;
                }
                var call = new List<Tok> { W("tsql_add"), LP() };
                call.AddRange(left);
                call.Add(Comma());
                call.AddRange(right);
                call.Add(RP());
                t.RemoveRange(l, r - l);
                t.InsertRange(l, call);
            }
        }

        private static bool EndsOperand(Tok t) =>
            t.Kind == K.RParen || t.Kind == K.Str || t.Kind == K.Num || t.Kind == K.Quoted
            || (t.Kind == K.Word && (!IsKeyword(t) || Is(t, "END")));

        private static bool IsNumber(List<Tok> x) =>
            (x.Count == 1 && x[0].Kind == K.Num) || (x.Count == 2 && x[0].Text == "-" && x[1].Kind == K.Num);

        private static int LeftOperandStart(List<Tok> t, int p)
        {
            int i = p - 1;
            while (i >= 0)
            {
                Tok x = t[i];
                if (x.Kind == K.RParen)
                {
                    i = MatchBack(t, i) - 1;
                    if (i >= 0 && t[i].Kind == K.Word && (!IsKeyword(t[i]) || IsAny(t[i], "LEFT", "RIGHT"))) i--;   // function name
                    continue;
                }
                if (Is(x, "END")) { i = MatchCase(t, i, -1) - 1; continue; }
                if (x.Kind == K.Str || x.Kind == K.Num || x.Kind == K.Quoted || (x.Kind == K.Word && !IsKeyword(x))) { i--; continue; }
                if (x.Kind == K.Op && (x.Text == "." || x.Text == "-" || x.Text == "*" || x.Text == "/" || x.Text == "%"
                                       || x.Text == "~" || x.Text == "+" || x.Text == "||")) { i--; continue; }
                break;
            }
            return i + 1;
        }

        private static int RightOperandEnd(List<Tok> t, int p)
        {
            int i = p + 1;
            while (true)
            {
                while (i < t.Count && t[i].Kind == K.Op && (t[i].Text == "-" || t[i].Text == "+" || t[i].Text == "~")) i++;   // unary
                i = SkipPrimary(t, i);
                if (i < t.Count && t[i].Kind == K.Op && (t[i].Text == "*" || t[i].Text == "/" || t[i].Text == "%")) { i++; continue; }
                return i;
            }
        }

        private static int SkipPrimary(List<Tok> t, int i)
        {
            if (i >= t.Count) return i;
            if (t[i].Kind == K.LParen) return MatchForward(t, i) + 1;
            if (Is(t[i], "CASE")) return MatchCase(t, i, 1) + 1;
            if (t[i].Kind == K.Str || t[i].Kind == K.Num) return i + 1;
            if (t[i].Kind != K.Word && t[i].Kind != K.Quoted) return i;
            i++;
            while (i + 1 < t.Count && t[i].Text == "." && (t[i + 1].Kind == K.Word || t[i + 1].Kind == K.Quoted)) i += 2;
            if (i < t.Count && t[i].Kind == K.LParen && t[i - 1].Kind == K.Word) i = MatchForward(t, i) + 1;   // a call
            return i;
        }

        /// <summary>CREATE TABLE name ( columns ).</summary>
        private static void CreateTable(List<Tok> t)
        {
            int open = t.FindIndex(x => x.Kind == K.LParen);
            if (open < 0) return;   // CREATE TABLE … AS SELECT
            int close = MatchForward(t, open);
            var items = SplitCommas(t, open + 1, close);

            var columns = new List<List<Tok>>();
            foreach (var item in items)
            {
                if (item.Count == 0) continue;

                var col = new List<Tok> { item[0] };
                int k = 1;
                if (k < item.Count && (item[k].Kind == K.Word || item[k].Kind == K.Quoted) && !IsKeyword(item[k]))
                {
                    col.Add(W(Name(item[k])));   // [int] → int
                    k++;
                    if (k < item.Count && item[k].Kind == K.LParen)
                    {
                        int c = MatchForward(item, k);
                        col.AddRange(item.GetRange(k, c - k + 1));
                        k = c + 1;
                    }
                }
                var rest = item.Skip(k).ToList();
                int at = rest.FindIndex(x => Is(x, "IDENTITY"));
                if (at >= 0)
                {
                    int end = at + 1;
                    if (end < rest.Count && rest[end].Kind == K.LParen) end = MatchForward(rest, end) + 1;
                    rest.RemoveRange(at, end - at);
                    RemovePrimaryKey(rest);
                    col = new List<Tok> { item[0] };
                    col.AddRange(Tokenize("INTEGER PRIMARY KEY AUTOINCREMENT"));
                }
                else if (col.Count > 1)
                {
                    string type = col[1].Text.ToLowerInvariant();
                    if (type == "nvarchar")
                        rest.AddRange(Tokenize("COLLATE NOCASE"));
                }
                col.AddRange(rest);
                columns.Add(col);
            }

            var body = new List<Tok>();
            foreach (var item in columns)
            {
                if (body.Count > 0) body.Add(Comma());
                body.AddRange(item);
            }
            var head = t.GetRange(0, open + 1);
            t.Clear();
            t.AddRange(head);
            t.AddRange(body);
            t.Add(RP());
        }

        private static void RemovePrimaryKey(List<Tok> rest)
        {
            int pk = rest.FindIndex(x => Is(x, "PRIMARY"));
            if (pk < 0 || !Is(At(rest, pk + 1), "KEY")) return;
            rest.RemoveRange(pk, 2);
        }
    }
}
