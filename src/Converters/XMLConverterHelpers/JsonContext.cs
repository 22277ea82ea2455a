#nullable disable
using System.Collections.Generic;
using System.Text.Json.Serialization;
using TallyConnector.Core.Models;

namespace TallyConnector.Core.Converters.XMLConverterHelpers
{
    [JsonSourceGenerationOptions(PropertyNamingPolicy = JsonKnownNamingPolicy.CamelCase, WriteIndented = true,
        DefaultIgnoreCondition = JsonIgnoreCondition.WhenWritingNull)]
    [JsonSerializable(typeof(List<BillAllocations>))]
    [JsonSerializable(typeof(TallyConnector.Core.Converters.XMLConverterHelpers.TallyRate))]
    [JsonSerializable(typeof(TallyConnector.Core.Converters.XMLConverterHelpers.TallyQuantity))]
    [JsonSerializable(typeof(TallyConnector.Core.Models.BatchAllocations))]
    internal partial class JsonContext : JsonSerializerContext
    {

    }
}
