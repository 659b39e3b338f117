using System.Web;

namespace GARTATRO
{
    /// <summary>A text from the request that goes to SQL as a parameter value only; never null.</summary>
    public class SqlString
    {
        private readonly string value;

        public SqlString(string value)
        {
            this.value = value ?? "";
        }

        public static explicit operator string(SqlString text)
        {
            return text.value;
        }
    }

    /// <summary>The values of the request's query string.</summary>
    public static class QueryString
    {
        /// <summary>The value of name; empty when the query string has none.</summary>
        public static SqlString GetString(string name)
        {
            return new SqlString(HttpContext.Current.Request.QueryString[name]);
        }
    }
}
