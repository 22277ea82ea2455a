/*
 * Provides System.Text.Json metadata and direct write routines for a set of Tally model types, so
 * they serialize to camelCase JSON through this context. Each type has a public JsonTypeInfo
 * getter that builds its metadata on first access through a Create_ method and caches it. That
 * method uses a matching converter from the runtime Options when one is registered, and otherwise
 * describes the type as a list or as an object. Object write handlers emit properties in a fixed
 * order. They pass nested lists to list handlers, and pass Tally value wrappers to the Default
 * context's type info, so one call writes a whole nested tree.
 */
using System.Collections.Generic;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Text.Json.Serialization.Metadata;
using TallyConnector.Core.Converters.XMLConverterHelpers;
using TallyConnector.Core.Models;
using TallyConnector.Core.Models.Masters;
using TallyConnector.Core.Models.Masters.CostCenter;
using TallyConnector.Core.Models.Masters.Inventory;
using TallyConnector.Core.Models.Masters.Payroll;

namespace TallyConnector.Core.Extensions;

// Each JsonSerializable entry registers a type with this context. Most model types are listed four
// ways (bare, array, List and IEnumerable), so any of those shapes can be passed to the serializer
// with this context. The CamelCase policy turns a CLR name such as PayHeadName into payHeadName
// wherever the property metadata supplies no explicit JSON name.
[JsonSourceGenerationOptions(PropertyNamingPolicy = JsonKnownNamingPolicy.CamelCase)]
[JsonSerializable(typeof(BaseCompany))]
[JsonSerializable(typeof(BaseCompany[]))]
[JsonSerializable(typeof(List<BaseCompany>))]
[JsonSerializable(typeof(IEnumerable<BaseCompany>))]
[JsonSerializable(typeof(Company))]
[JsonSerializable(typeof(Company[]))]
[JsonSerializable(typeof(List<Company>))]
[JsonSerializable(typeof(IEnumerable<Company>))]
[JsonSerializable(typeof(Currency))]
[JsonSerializable(typeof(Currency[]))]
[JsonSerializable(typeof(List<Currency>))]
[JsonSerializable(typeof(IEnumerable<Currency>))]
[JsonSerializable(typeof(Group))]
[JsonSerializable(typeof(Group[]))]
[JsonSerializable(typeof(List<Group>))]
[JsonSerializable(typeof(IEnumerable<Group>))]
[JsonSerializable(typeof(Ledger))]
[JsonSerializable(typeof(Ledger[]))]
[JsonSerializable(typeof(List<Ledger>))]
[JsonSerializable(typeof(IEnumerable<Ledger>))]
[JsonSerializable(typeof(CostCategory))]
[JsonSerializable(typeof(CostCategory[]))]
[JsonSerializable(typeof(List<CostCategory>))]
[JsonSerializable(typeof(IEnumerable<CostCategory>))]
[JsonSerializable(typeof(CostCentre))]
[JsonSerializable(typeof(CostCentre[]))]
[JsonSerializable(typeof(List<CostCentre>))]
[JsonSerializable(typeof(IEnumerable<CostCentre>))]
[JsonSerializable(typeof(VoucherType))]
[JsonSerializable(typeof(VoucherType[]))]
[JsonSerializable(typeof(List<VoucherType>))]
[JsonSerializable(typeof(IEnumerable<VoucherType>))]
[JsonSerializable(typeof(Voucher))]
[JsonSerializable(typeof(Voucher[]))]
[JsonSerializable(typeof(List<Voucher>))]
[JsonSerializable(typeof(IEnumerable<Voucher>))]
[JsonSerializable(typeof(Unit))]
[JsonSerializable(typeof(Unit[]))]
[JsonSerializable(typeof(List<Unit>))]
[JsonSerializable(typeof(IEnumerable<Unit>))]
[JsonSerializable(typeof(Godown))]
[JsonSerializable(typeof(Godown[]))]
[JsonSerializable(typeof(List<Godown>))]
[JsonSerializable(typeof(IEnumerable<Godown>))]
[JsonSerializable(typeof(StockCategory))]
[JsonSerializable(typeof(StockCategory[]))]
[JsonSerializable(typeof(List<StockCategory>))]
[JsonSerializable(typeof(IEnumerable<StockCategory>))]
[JsonSerializable(typeof(StockGroup))]
[JsonSerializable(typeof(StockGroup[]))]
[JsonSerializable(typeof(List<StockGroup>))]
[JsonSerializable(typeof(IEnumerable<StockGroup>))]
[JsonSerializable(typeof(StockItem))]
[JsonSerializable(typeof(StockItem[]))]
[JsonSerializable(typeof(List<StockItem>))]
[JsonSerializable(typeof(IEnumerable<StockItem>))]
[JsonSerializable(typeof(AttendanceType))]
[JsonSerializable(typeof(AttendanceType[]))]
[JsonSerializable(typeof(List<AttendanceType>))]
[JsonSerializable(typeof(IEnumerable<AttendanceType>))]
[JsonSerializable(typeof(EmployeeGroup[]))]
[JsonSerializable(typeof(EmployeeGroup[]))]
[JsonSerializable(typeof(List<EmployeeGroup>))]
[JsonSerializable(typeof(IEnumerable<EmployeeGroup>))]
[JsonSerializable(typeof(Employee))]
[JsonSerializable(typeof(Employee[]))]
[JsonSerializable(typeof(List<Employee>))]
[JsonSerializable(typeof(IEnumerable<Employee>))]
internal partial class JsonContext : JsonSerializerContext
{
    // Writes one InventoryinAllocations as a JSON object, calling the writer directly instead of
    // walking property metadata. Its output must stay in step with the names and order the rest of
    // this context uses for the same type.
    private void InventoryinAllocationsSerializeHandler(Utf8JsonWriter writer, InventoryinAllocations value)
    {
        // A null allocation becomes the JSON literal null rather than an empty object, so a null
        // element inside a list still occupies one array slot.
        if (value is null)
        {
            writer.WriteNullValue();
            return;
        }
        writer.WriteStartObject();
        // UserDescriptions is a list of strings, so only the property name is written here and the
        // list handler writes the array, or null for a null list.
        writer.WritePropertyName(PropName_userDescriptions);
        ListStringSerializeHandler(writer, value.UserDescriptions);
        // WriteNumber emits the int as a bare JSON number, for example "indexNumber": 2, never as
        // a quoted string.
        writer.WriteNumber(PropName_indexNumber, value.IndexNumber);
        writer.WriteString(PropName_stockItemName, value.StockItemName);
        writer.WriteString(PropName_stockItemId, value.StockItemId);
        writer.WriteString(PropName_bomName, value.BOMName);
        writer.WritePropertyName(PropName_isScrap);
        // TallyYesNo, TallyRate, TallyQuantity and TallyAmount are handed to
        // JsonSerializer.Serialize with the Default context's type info. This lets whatever
        // converter or metadata those types carry decide their JSON form, instead of this handler
        // guessing it.
        global::System.Text.Json.JsonSerializer.Serialize(writer, value.IsScrap, global::TallyConnector.Core.Extensions.JsonContext.Default.TallyYesNo);
        writer.WritePropertyName(PropName_rate);
        global::System.Text.Json.JsonSerializer.Serialize(writer, value.Rate, global::TallyConnector.Core.Extensions.JsonContext.Default.TallyRate);
        writer.WritePropertyName(PropName_actualQuantity);
        global::System.Text.Json.JsonSerializer.Serialize(writer, value.ActualQuantity, global::TallyConnector.Core.Extensions.JsonContext.Default.TallyQuantity);
        writer.WritePropertyName(PropName_billedQuantity);
        global::System.Text.Json.JsonSerializer.Serialize(writer, value.BilledQuantity, global::TallyConnector.Core.Extensions.JsonContext.Default.TallyQuantity);
        writer.WritePropertyName(PropName_amount);
        global::System.Text.Json.JsonSerializer.Serialize(writer, value.Amount, global::TallyConnector.Core.Extensions.JsonContext.Default.TallyAmount);
        writer.WritePropertyName(PropName_batchAllocations);
        // Batch and cost-category allocations are nested lists, so each one produces an inner
        // array of objects inside this object.
        ListBatchAllocationsSerializeHandler(writer, value.BatchAllocations);
        writer.WritePropertyName(PropName_costCategoryAllocations);
        ListCostCategoryAllocationsSerializeHandler(writer, value.CostCategoryAllocations);
        writer.WriteEndObject();
    }

    // Lazily builds the List<InventoryinAllocations> metadata on first read and reuses the cached
    // instance afterwards. It always requests a read-only result, so callers cannot alter the
    // shared metadata.
    public JsonTypeInfo<List<InventoryinAllocations>> ListInventoryinAllocations
    {
        get => _ListInventoryinAllocations ??= Create_ListInventoryinAllocations(Options, makeReadOnly: true);
    }

    private JsonTypeInfo<List<InventoryinAllocations>> Create_ListInventoryinAllocations(JsonSerializerOptions options, bool makeReadOnly)
    {
        JsonTypeInfo<List<InventoryinAllocations>> objectInfo;
        JsonConverter converter;
        // The Count check skips the converter lookup when no converters are registered. When a
        // registered converter claims List<InventoryinAllocations>, it wraps that converter, so a
        // user converter takes precedence over the list description built below.
        if (options.Converters.Count > 0 && (converter = GetRuntimeProvidedCustomConverter(options, typeof(List<InventoryinAllocations>))) != null)
        {
            objectInfo = JsonMetadataServices.CreateValueInfo<List<InventoryinAllocations>>(options, converter);
        }
        else
        {
            // The list is described by a parameterless creator, used when reading, and by the
            // handwritten SerializeHandler, used when writing. Strict number handling means
            // numbers inside the list must be real JSON numbers, not quoted strings.
            JsonCollectionInfoValues<List<InventoryinAllocations>> collectionInfo = new()
            {
                ObjectCreator = static () => new global::System.Collections.Generic.List<global::TallyConnector.Core.Models.InventoryinAllocations>(),
                NumberHandling = JsonNumberHandling.Strict,
                SerializeHandler = ListInventoryinAllocationsSerializeHandler,
            };

            // CreateListInfo pairs the List type with its element type, so reading each array
            // element goes through the element type's own metadata.
            objectInfo = JsonMetadataServices.CreateListInfo<List<InventoryinAllocations>, InventoryinAllocations>(options, collectionInfo);
        }
        // Read-only metadata can no longer have converters or properties changed. Callers that
        // need to adjust the result must pass false and lock it themselves.
        if (makeReadOnly)
        {
            objectInfo.MakeReadOnly();
        }
        return objectInfo;
    }

    // Writes a whole list as a JSON array by delegating each element to
    // InventoryinAllocationsSerializeHandler.
    private void ListInventoryinAllocationsSerializeHandler(Utf8JsonWriter writer, List<InventoryinAllocations> value)
    {
        // A null list becomes null, while an empty list falls through and becomes [], so the two
        // cases stay distinguishable in the output.
        if (value is null)
        {
            writer.WriteNullValue();
            return;
        }
        writer.WriteStartArray();
        // An indexed loop over a two-item list writes [ {...}, {...} ] in list order, with a null
        // item written as null in its slot.
        for (var i = 0; i < value.Count; i++)
        {
            InventoryinAllocationsSerializeHandler(writer, value[i]);
        }
        writer.WriteEndArray();
    }

    // Lazily builds and caches the PayHeadAllocation object metadata. The same ??= pattern keeps
    // repeated reads from rebuilding it.
    public JsonTypeInfo<PayHeadAllocation> PayHeadAllocation
    {
        get => _PayHeadAllocation ??= Create_PayHeadAllocation(Options, makeReadOnly: true);
    }

    private JsonTypeInfo<PayHeadAllocation> Create_PayHeadAllocation(JsonSerializerOptions options, bool makeReadOnly)
    {
        JsonTypeInfo<PayHeadAllocation> objectInfo;
        JsonConverter converter;
        if (options.Converters.Count > 0 && (converter = GetRuntimeProvidedCustomConverter(options, typeof(PayHeadAllocation))) != null)
        {
            objectInfo = JsonMetadataServices.CreateValueInfo<PayHeadAllocation>(options, converter);
        }
        else
        {
            // The object is described by its parameterless constructor and no parameterized one,
            // so reading creates an empty PayHeadAllocation and then applies each property through
            // its setter. The PropertyMetadataInitializer lambda ignores its argument and captures
            // options, so property metadata is built with the same options as the type.
            JsonObjectInfoValues<PayHeadAllocation> objectInfo2 = new()
            {
                ObjectCreator = static () => new global::TallyConnector.Core.Models.PayHeadAllocation(),
                ObjectWithParameterizedConstructorCreator = null,
                PropertyMetadataInitializer = _ => PayHeadAllocationPropInit(options),
                ConstructorParameterMetadataInitializer = null,
                NumberHandling = JsonNumberHandling.Strict,
                SerializeHandler = PayHeadAllocationSerializeHandler
            };

            objectInfo = JsonMetadataServices.CreateObjectInfo<PayHeadAllocation>(options, objectInfo2);
        }
        if (makeReadOnly)
        {
            objectInfo.MakeReadOnly();
        }
        return objectInfo;
    }

    // Builds the five property descriptions used for reading, and for writing whenever the direct
    // handler is not used. The array index order (PayHeadName, LedgerId, IsDeemedPositive,
    // PayHeadSortOrder, Amount) is the order the properties are listed.
    private static JsonPropertyInfo[] PayHeadAllocationPropInit(JsonSerializerOptions options)
    {
        // The array length must match the number of entries filled below. Adding a property means
        // raising this size and adding one more info/property pair.
        JsonPropertyInfo[] properties = new JsonPropertyInfo[5];
        var info0 = new JsonPropertyInfoValues<string>()
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(global::TallyConnector.Core.Models.PayHeadAllocation),
            Converter = null,
            Getter = static obj => ((global::TallyConnector.Core.Models.PayHeadAllocation)obj).PayHeadName,
            Setter = static (obj, value) => ((global::TallyConnector.Core.Models.PayHeadAllocation)obj).PayHeadName = value!,
            IgnoreCondition = null,
            HasJsonInclude = false,
            IsExtensionData = false,
            NumberHandling = null,
            PropertyName = "PayHeadName",
            JsonPropertyName = null
        };

        JsonPropertyInfo property0 = JsonMetadataServices.CreatePropertyInfo<string>(options, info0);
        properties[0] = property0;

        var info1 = new JsonPropertyInfoValues<string>()
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(global::TallyConnector.Core.Models.PayHeadAllocation),
            Converter = null,
            Getter = static obj => ((global::TallyConnector.Core.Models.PayHeadAllocation)obj).LedgerId,
            Setter = static (obj, value) => ((global::TallyConnector.Core.Models.PayHeadAllocation)obj).LedgerId = value!,
            IgnoreCondition = null,
            HasJsonInclude = false,
            IsExtensionData = false,
            NumberHandling = null,
            PropertyName = "LedgerId",
            JsonPropertyName = null
        };

        JsonPropertyInfo property1 = JsonMetadataServices.CreatePropertyInfo<string>(options, info1);
        properties[1] = property1;

        var info2 = new JsonPropertyInfoValues<global::TallyConnector.Core.Converters.XMLConverterHelpers.TallyYesNo>()
        {
            // IsDeemedPositive has no getter or setter and is ignored always, so it is neither
            // written nor read. This is also why PayHeadAllocationSerializeHandler writes only
            // four properties.
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(global::TallyConnector.Core.Models.PayHeadAllocation),
            Converter = null,
            Getter = null,
            Setter = null,
            IgnoreCondition = global::System.Text.Json.Serialization.JsonIgnoreCondition.Always,
            HasJsonInclude = false,
            IsExtensionData = false,
            NumberHandling = null,
            PropertyName = "IsDeemedPositive",
            JsonPropertyName = null
        };

        JsonPropertyInfo property2 = JsonMetadataServices.CreatePropertyInfo<global::TallyConnector.Core.Converters.XMLConverterHelpers.TallyYesNo>(options, info2);
        properties[2] = property2;

        var info3 = new JsonPropertyInfoValues<int>()
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(global::TallyConnector.Core.Models.PayHeadAllocation),
            Converter = null,
            Getter = static obj => ((global::TallyConnector.Core.Models.PayHeadAllocation)obj).PayHeadSortOrder,
            Setter = static (obj, value) => ((global::TallyConnector.Core.Models.PayHeadAllocation)obj).PayHeadSortOrder = value!,
            IgnoreCondition = null,
            HasJsonInclude = false,
            IsExtensionData = false,
            NumberHandling = null,
            PropertyName = "PayHeadSortOrder",
            JsonPropertyName = null
        };

        JsonPropertyInfo property3 = JsonMetadataServices.CreatePropertyInfo<int>(options, info3);
        properties[3] = property3;

        var info4 = new JsonPropertyInfoValues<global::TallyConnector.Core.Converters.XMLConverterHelpers.TallyAmount>()
        {
            // Amount is a TallyAmount with no converter set here, so its conversion comes from
            // whatever converter or metadata the options resolve for TallyAmount.
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(global::TallyConnector.Core.Models.PayHeadAllocation),
            Converter = null,
            Getter = static obj => ((global::TallyConnector.Core.Models.PayHeadAllocation)obj).Amount,
            Setter = static (obj, value) => ((global::TallyConnector.Core.Models.PayHeadAllocation)obj).Amount = value!,
            IgnoreCondition = null,
            HasJsonInclude = false,
            IsExtensionData = false,
            NumberHandling = null,
            PropertyName = "Amount",
            JsonPropertyName = null
        };

        JsonPropertyInfo property4 = JsonMetadataServices.CreatePropertyInfo<global::TallyConnector.Core.Converters.XMLConverterHelpers.TallyAmount>(options, info4);
        properties[4] = property4;

        // Entries are returned by index, and no duplicate JSON names result, because each CLR name
        // is distinct before the camelCase policy is applied.
        return properties;
    }

    // Writes a PayHeadAllocation directly, matching the four non-ignored properties described in
    // PayHeadAllocationPropInit.
    private void PayHeadAllocationSerializeHandler(Utf8JsonWriter writer, PayHeadAllocation value)
    {
        if (value is null)
        {
            writer.WriteNullValue();
            return;
        }
        writer.WriteStartObject();
        // A null PayHeadName or LedgerId is written by WriteString as the JSON null literal, not
        // as an empty string.
        writer.WriteString(PropName_payHeadName, value.PayHeadName);
        writer.WriteString(PropName_ledgerId, value.LedgerId);
        // PayHeadSortOrder is an int, so a value of 3 is written as 3. Under Strict handling,
        // reading "3" in quotes is rejected.
        writer.WriteNumber(PropName_payHeadSortOrder, value.PayHeadSortOrder);
        writer.WritePropertyName(PropName_amount);
        // Amount goes through the Default context's TallyAmount type info, the same route
        // InventoryinAllocations uses for its amount.
        global::System.Text.Json.JsonSerializer.Serialize(writer, value.Amount, global::TallyConnector.Core.Extensions.JsonContext.Default.TallyAmount);
        writer.WriteEndObject();
    }

    // Caches the List<PayHeadAllocation> metadata after its first build, with the read-only flag
    // always set.
    public JsonTypeInfo<List<PayHeadAllocation>> ListPayHeadAllocation
    {
        get => _ListPayHeadAllocation ??= Create_ListPayHeadAllocation(Options, makeReadOnly: true);
    }

    private JsonTypeInfo<List<PayHeadAllocation>> Create_ListPayHeadAllocation(JsonSerializerOptions options, bool makeReadOnly)
    {
        JsonTypeInfo<List<PayHeadAllocation>> objectInfo;
        JsonConverter converter;
        // Same precedence rule as the other list: a registered converter for
        // List<PayHeadAllocation> replaces the collection description entirely.
        if (options.Converters.Count > 0 && (converter = GetRuntimeProvidedCustomConverter(options, typeof(List<PayHeadAllocation>))) != null)
        {
            objectInfo = JsonMetadataServices.CreateValueInfo<List<PayHeadAllocation>>(options, converter);
        }
        else
        {
            // The list is described by a creator for reading and a direct handler for writing,
            // with Strict number handling as elsewhere in this context.
            JsonCollectionInfoValues<List<PayHeadAllocation>> collectionInfo = new()
            {
                ObjectCreator = static () => new global::System.Collections.Generic.List<global::TallyConnector.Core.Models.PayHeadAllocation>(),
                NumberHandling = JsonNumberHandling.Strict,
                SerializeHandler = ListPayHeadAllocationSerializeHandler,
            };

            objectInfo = JsonMetadataServices.CreateListInfo<List<PayHeadAllocation>, PayHeadAllocation>(options, collectionInfo);
        }
        if (makeReadOnly)
        {
            objectInfo.MakeReadOnly();
        }
        return objectInfo;
    }

    // Writes null for a null list, [] for an empty one, and otherwise one object per element in
    // index order through PayHeadAllocationSerializeHandler.
    private void ListPayHeadAllocationSerializeHandler(Utf8JsonWriter writer, List<PayHeadAllocation> value)
    {
        if (value is null)
        {
            writer.WriteNullValue();
            return;
        }
        writer.WriteStartArray();
        for (var i = 0; i < value.Count; i++)
        {
            PayHeadAllocationSerializeHandler(writer, value[i]);
        }
        writer.WriteEndArray();
    }

    // Exposes EmployeeEntry metadata through the same lazy, cached, read-only pattern, built by
    // Create_EmployeeEntry.
    public JsonTypeInfo<EmployeeEntry> EmployeeEntry
    {
        get => _EmployeeEntry ??= Create_EmployeeEntry(Options, makeReadOnly: true);
    }
}
