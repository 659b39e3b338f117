using System;

namespace GARTATRO
{
    public static class Utils
    {
        /// <summary>A database value as T; the default of T for NULL.</summary>
        public static T FixDbNull<T>(object value)
        {
            if (value == null || value == DBNull.Value) return default(T);
            return (T)Convert.ChangeType(value, typeof(T));
        }
    }

    public static class Strings
    {
        public static string Replace(string text, string find, string replacement)
        {
            return text == null ? null : text.Replace(find, replacement);
        }
    }
}
