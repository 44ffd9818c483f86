/*
 * StringEnumConverter makes Json.NET write CATRACA as its name instead of 0.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace BriviNia.Core.Models
{
    [JsonConverter(typeof(StringEnumConverter))]
    public enum TiposServicos
    {
        CATRACA
    }
}
