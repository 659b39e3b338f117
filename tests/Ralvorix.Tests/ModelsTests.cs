using System.Globalization;
using GARTATRO.Exceptions;
using GARTATRO.Extensions;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Ralvorix.Tests
{
    public class ModelsTests
    {
        [Fact]
        public void StringToDecimalConverterReadsPricesFromJson()
        {
            var prices = JObject.Parse("{\"us\": \"1,234.50\", \"swapped\": \"1.234,50\", \"ch\": \"1'234.50\", \"negative\": \"-3\", \"text\": \"12abc\"}");
            var converter = new StringToDecimalConverter();
            var us = new CultureInfo("en-US");

            Assert.Equal(1234.50m, converter.ConvertPositivePrice((string)prices["us"], us));
            Assert.Equal(1234.50m, converter.ConvertPositivePrice((string)prices["swapped"], us));
            Assert.Equal(1234.50m, converter.ConvertPositivePrice((string)prices["ch"], new CultureInfo("de-CH")));
            Assert.Contains("negative", Assert.Throws<CustomException>(() => converter.ConvertPositivePrice((string)prices["negative"], us)).Message);
            Assert.Throws<CustomException>(() => converter.ConvertPositivePrice((string)prices["text"], us));
        }

        [Fact]
        public void HtmlEncodeStringPropertiesConverterEncodesStringsOnWrite()
        {
            var json = JsonConvert.SerializeObject(new { Name = "<b>Tom & Jerry</b>", Count = 2 }, new HtmlEncodeStringPropertiesConverter());

            Assert.Equal("{\"Name\":\"&lt;b&gt;Tom &amp; Jerry&lt;/b&gt;\",\"Count\":2}", json);
            Assert.Throws<System.NotSupportedException>(() => JsonConvert.DeserializeObject<string>("\"x\"", new HtmlEncodeStringPropertiesConverter()));
        }
    }
}
