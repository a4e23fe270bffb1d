// Stand-in for MiniJSON: Json.Deserialize, handing on to System.Text.Json.
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;

namespace MiniJSON;

public class Json
{
    public static object Deserialize(string json)
    {
        try
        {
            // A null string throws ArgumentNullException here, while MiniJSON's Deserialize
            // returns null for it.
            using (JsonDocument document = JsonDocument.Parse(json))
            {
                return convert(document.RootElement);
            }
        }
        catch (JsonException)
        {
            return null;
        }
    }

    private static object convert(JsonElement element)
    {
        long number;
        switch (element.ValueKind)
        {
            case JsonValueKind.Object:
                return element.EnumerateObject().ToDictionary(p => p.Name, p => convert(p.Value));
            case JsonValueKind.Array:
                return element.EnumerateArray().Select(convert).ToList();
            case JsonValueKind.Number:
                return element.TryGetInt64(out number) ? (object)number : element.GetDouble();
            case JsonValueKind.String:
                return element.GetString();
            case JsonValueKind.True:
            case JsonValueKind.False:
                return element.GetBoolean();
            default:
                return null;
        }
    }
}
