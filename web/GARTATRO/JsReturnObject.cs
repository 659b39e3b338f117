using System.Collections.Generic;
using Newtonsoft.Json;

namespace GARTATRO.WS.Exclude
{
    /// <summary>The answer of an action to the browser's script, as JSON: Error, Emsg (the message or the value asked for) and AddedRows.</summary>
    public class JsReturnObject
    {
        public bool Error { get; set; }
        public string Emsg { get; set; } = "";
        public List<string[]> AddedRows { get; } = new List<string[]>();

        public string GetJson()
        {
            return JsonConvert.SerializeObject(this);
        }
    }
}
