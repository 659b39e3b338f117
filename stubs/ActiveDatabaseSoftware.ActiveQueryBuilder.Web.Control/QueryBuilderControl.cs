// Stand-in for Active Query Builder (ActiveDatabaseSoftware.ActiveQueryBuilder.Web.Control), a commercial
// query designer for ASP.NET that no package registry serves. It has only what QueryBuilderReport.ascx and
// GARTATRO.WS.QuerybuilderReport use: QueryBuilderControl keeps the SQL text of one SELECT query and reads
// its columns, tables and subqueries from it (raising SqlError where it cannot); the parts beside it show
// them as plain HTML, and SqlEditor is a text area for the SQL.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace ActiveDatabaseSoftware.ActiveQueryBuilder
{
    /// <summary>A place in the SQL text, line and column counted from 1.</summary>
    public class Pos
    {
        public Pos(int line, int col)
        {
            Line = line;
            Col = col;
        }

        public int Line { get; private set; }
        public int Col { get; private set; }

        internal static Pos At(string text, int index)
        {
            int lineStart = index == 0 ? 0 : text.LastIndexOf('\n', index - 1) + 1;
            return new Pos(text.Take(index).Count(c => c == '\n') + 1, index - lineStart + 1);
        }
    }
}

namespace ActiveDatabaseSoftware.ActiveQueryBuilder.Web.Control
{
    public delegate void SqlErrorEventHandler(object sender, string sql, string error, string errorToken, Pos errorTokenPos);

    public class QueryStructureTreeOptions
    {
        public bool TreeVisible { get; set; }
    }

    /// <summary>The query of a QueryBuilderControl: its SQL text, and the columns, tables and subqueries of its main SELECT.</summary>
    public class QueryBuilder
    {
        private static readonly Regex Select = new Regex(@"^\s*SELECT\b(\s+DISTINCT\b)?(\s+TOP\s+\d*)?", RegexOptions.IgnoreCase);
        private static readonly Regex Clause = new Regex(@"\b(FROM|WHERE|GROUP\s+BY|HAVING|ORDER\s+BY|UNION|EXCEPT|INTERSECT)\b", RegexOptions.IgnoreCase);
        private static readonly Regex Comma = new Regex(",");
        private static readonly Regex Join = new Regex(@",|\b((INNER|CROSS|(LEFT|RIGHT|FULL)(\s+OUTER)?)\s+)?JOIN\b", RegexOptions.IgnoreCase);
        private readonly QueryBuilderControl control;
        private string sql = "";

        internal QueryBuilder(QueryBuilderControl control)
        {
            this.control = control;
            QueryStructureTreeOptions = new QueryStructureTreeOptions();
            Columns = new List<string>();
            Tables = new List<string>();
        }

        public QueryStructureTreeOptions QueryStructureTreeOptions { get; private set; }
        public List<string> Columns { get; private set; }
        /// <summary>The tables of the FROM clause as written, each with its alias.</summary>
        public List<string> Tables { get; private set; }
        public int SubQueries { get; private set; }

        /// <summary>The SQL text. A new text is read again; then the control raises SQLUpdated, or SqlError where the text is no query.</summary>
        public string SQL
        {
            get { return sql; }
            set
            {
                if ((value ?? "") == sql) return;
                sql = value ?? "";
                Columns.Clear();
                Tables.Clear();
                int at;
                string error = Read(out at);
                if (error == null) control.OnSQLUpdated(EventArgs.Empty);
                else control.RaiseSqlError(error, Regex.Match(sql.Substring(at), @"^(\w+|\S?)").Value, Pos.At(sql, at));
            }
        }

        /// <summary>Reads the main SELECT; an error message, with at its place, when the text is no query.</summary>
        private string Read(out int at)
        {
            // The text with quoted names and texts and all that stands between parentheses blanked out: what is left is the main query.
            var main = new StringBuilder(sql);
            var open = new Stack<int>();
            for (int i = 0; i < sql.Length; i++)
            {
                char c = sql[i];
                int end = i;
                if (c == '\'' || c == '"' || c == '[')
                {
                    end = sql.IndexOf(c == '[' ? ']' : c, i + 1);
                    if (end < 0)
                    {
                        at = i;
                        return "Unclosed quotation mark";
                    }
                }
                else if (c == '(')
                {
                    open.Push(i);
                }
                else if (c == ')' && open.Count == 0)
                {
                    at = i;
                    return "Unexpected )";
                }
                if (open.Count > 0 || end > i)
                {
                    for (int j = i; j <= end; j++) main[j] = ' ';
                }
                if (c == ')') open.Pop();
                i = end;
            }
            if (open.Count > 0)
            {
                at = open.Peek();
                return "Missing )";
            }
            string text = main.ToString();
            var select = Select.Match(text);
            if (!select.Success)
            {
                at = Regex.Match(text, @"\S|$").Index;
                return "SELECT expected";
            }
            at = 0;
            SubQueries = Regex.Matches(sql, @"\(\s*SELECT\b", RegexOptions.IgnoreCase).Count;
            var clauses = Clause.Matches(text, select.Length).Cast<Match>().ToList();
            Columns.AddRange(Split(text, select.Length, clauses.Count > 0 ? clauses[0].Index : sql.Length, Comma));
            if (clauses.Count > 0 && clauses[0].Value.ToUpperInvariant() == "FROM")
            {
                var tables = Split(text, clauses[0].Index + 4, clauses.Count > 1 ? clauses[1].Index : sql.Length, Join);
                Tables.AddRange(tables.Select(table => Regex.Split(table, @"\s+ON\s", RegexOptions.IgnoreCase)[0]));
            }
            return null;
        }

        /// <summary>The parts of the text from start to end between the separators that the main query has there.</summary>
        private IEnumerable<string> Split(string main, int start, int end, Regex separator)
        {
            var parts = new List<string>();
            int from = start;
            foreach (Match match in separator.Matches(main.Substring(0, end), start))
            {
                parts.Add(sql.Substring(from, match.Index - from).Trim());
                from = match.Index + match.Length;
            }
            parts.Add(sql.Substring(from, end - from).Trim());
            return parts.Where(part => part.Length > 0);
        }
    }

    /// <summary>The query builder: holds the query; its parts (Canvas, Grid, SqlEditor, …) beside it show it.</summary>
    public class QueryBuilderControl : System.Web.UI.Control
    {
        public QueryBuilderControl()
        {
            QueryBuilder = new QueryBuilder(this);
        }

        public QueryBuilder QueryBuilder { get; private set; }
        public string Language { get; set; }
        public bool MultipleQueriesPerSession { get; set; }

        public event EventHandler SQLUpdated;
        public event SqlErrorEventHandler SqlError;

        internal void OnSQLUpdated(EventArgs e)
        {
            if (SQLUpdated != null) SQLUpdated(this, e);
        }

        /// <summary>Reports an error in the query (errorToken at errorTokenPos) to the SqlError handlers.</summary>
        public void RaiseSqlError(string error, string errorToken, Pos errorTokenPos)
        {
            if (SqlError != null) SqlError(this, QueryBuilder.SQL, error, errorToken, errorTokenPos);
        }
    }

    /// <summary>A part of the query builder: shows the query of the QueryBuilderControl beside it.</summary>
    public abstract class QueryBuilderPart : WebControl
    {
        protected QueryBuilderPart(HtmlTextWriterTag tag) : base(tag)
        {
        }

        protected QueryBuilder Query
        {
            get { return NamingContainer.Controls.OfType<QueryBuilderControl>().First().QueryBuilder; }
        }

        protected static string Encode(string text)
        {
            return HttpUtility.HtmlEncode(text);
        }
    }

    /// <summary>The query's subqueries, to go from one to another.</summary>
    public class SubQueryNavigationBar : QueryBuilderPart
    {
        public SubQueryNavigationBar() : base(HtmlTextWriterTag.Div)
        {
        }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            writer.Write("Main query");
            for (int i = 1; i <= Query.SubQueries; i++) writer.Write(" | Subquery " + i);
        }
    }

    /// <summary>The query's tables.</summary>
    public class Canvas : QueryBuilderPart
    {
        public Canvas() : base(HtmlTextWriterTag.Div)
        {
        }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            foreach (string table in Query.Tables) writer.Write("<div class=\"qb-table\">" + Encode(table) + "</div>");
        }
    }

    /// <summary>The query's columns.</summary>
    public class Grid : QueryBuilderPart
    {
        public Grid() : base(HtmlTextWriterTag.Table)
        {
        }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            writer.Write("<tr><th>Column</th></tr>");
            foreach (string column in Query.Columns) writer.Write("<tr><td>" + Encode(column) + "</td></tr>");
        }
    }

    /// <summary>The query's tables, each with the columns that the query names with its name or alias.</summary>
    public class ObjectTree : QueryBuilderPart
    {
        public ObjectTree() : base(HtmlTextWriterTag.Ul)
        {
        }

        public int ItemsPerPage { get; set; }
        public int GroupingType { get; set; }
        public int PreloadedPagesCount { get; set; }
        public int SortingType { get; set; }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            foreach (string table in Query.Tables.Take(ItemsPerPage))
            {
                var names = table.Split(new[] { ' ', '\t', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
                var columns = Query.Columns.Where(column => Query.Tables.Count == 1 || names.Any(name => column.StartsWith(name + ".", StringComparison.OrdinalIgnoreCase)));
                writer.Write("<li>" + Encode(names[0]) + "<ul>" + string.Concat(columns.Select(column => "<li>" + Encode(column) + "</li>")) + "</ul></li>");
            }
        }
    }

    /// <summary>A message about the query.</summary>
    public class StatusBar : QueryBuilderPart
    {
        public StatusBar() : base(HtmlTextWriterTag.Div)
        {
        }

        public string Message { get; set; }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            writer.Write(Encode(Message));
        }
    }

    /// <summary>A text area for the SQL; Text is the text that was posted back.</summary>
    public class SqlEditor : QueryBuilderPart, IPostBackDataHandler
    {
        public SqlEditor() : base(HtmlTextWriterTag.Textarea)
        {
        }

        public string Text { get; set; }

        protected override void AddAttributesToRender(HtmlTextWriter writer)
        {
            writer.AddAttribute(HtmlTextWriterAttribute.Name, UniqueID);
            base.AddAttributesToRender(writer);
        }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            writer.Write(Encode(Text));
        }

        public bool LoadPostData(string postDataKey, NameValueCollection postCollection)
        {
            Text = postCollection[postDataKey];
            return false;
        }

        public void RaisePostDataChangedEvent()
        {
        }
    }
}
