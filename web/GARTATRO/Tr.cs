using System.Web;

namespace GARTATRO
{
    /// <summary>Texts of the user interface, encoded for where they are written. The website's texts are English.</summary>
    public static class Tr
    {
        public enum TranslationEncoding
        {
            None,
            Html,
            JavaScript
        }

        public static string Do(string text)
        {
            return Do(text, TranslationEncoding.None);
        }

        public static string Do(string text, TranslationEncoding encoding)
        {
            switch (encoding)
            {
                case TranslationEncoding.Html: return HttpUtility.HtmlEncode(text);
                case TranslationEncoding.JavaScript: return HttpUtility.JavaScriptStringEncode(text);
                default: return text;
            }
        }
    }
}
