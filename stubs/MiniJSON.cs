// Stand-in for MiniJSON: Json.Deserialize hands on to Newtonsoft.Json and returns what MiniJSON
// returns: a Dictionary<string, object> for each JSON object (keys in the file's order), a List for
// each array, and null for text that is not JSON.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace MiniJSON
{
    public static class Json
    {
        public static object Deserialize(string json)
        {
            if (json == null) return null;
            try
            {
                var reader = new JsonTextReader(new StringReader(json)) { DateParseHandling = DateParseHandling.None };
                return Convert(JToken.ReadFrom(reader));
            }
            catch (JsonException)
            {
                return null;
            }
        }

        static object Convert(JToken token)
        {
            switch (token)
            {
                case JObject obj:
                    return obj.Properties().ToDictionary(p => p.Name, p => Convert(p.Value));
                case JArray array:
                    return array.Select(Convert).ToList();
                default:
                    return ((JValue)token).Value;
            }
        }
    }
}
