/*
 * Json.NET converter that writes string values HTML-encoded, so <b> becomes &lt;b&gt;; it only
 * writes, since reading throws NotSupportedException.
 */
using Newtonsoft.Json;
using System;
using System.Web;

namespace GARTATRO.Extensions
{
    public class HtmlEncodeStringPropertiesConverter : JsonConverter
    {
        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            throw new System.NotSupportedException();
        }

        /// <summary>
        /// Applies only to values of type string.
        /// </summary>
        public override bool CanConvert(Type objectType)
        {
            return objectType == typeof(string);
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            writer.WriteValue(HttpUtility.HtmlEncode(value.ToString()));
        }
    }
}
