/*
 * Declares part of a System.Text.Json serializer context that supplies ready-made serialization
 * metadata for the connector's company, master, voucher and payroll models. The class attributes
 * list the root types the context must handle, and every property name is written in camelCase.
 * This part adds metadata for VoucherClassLedger (property descriptors plus a direct writer), for
 * List<VoucherClassLedger> (a cached, read-only type info whose array writer reuses the element
 * writer) and for DefaultAllocforItem (cached object metadata). Both type-info builders first look
 * for a custom converter registered on the options and only fall back to the built metadata when
 * none is found.
 */
namespace TallyConnector.Core.Extensions;

using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Text.Json.Serialization.Metadata;
using TallyConnector.Core.Converters.XMLConverterHelpers;
using TallyConnector.Core.Models;
using TallyConnector.Core.Models.Masters;
using TallyConnector.Core.Models.Masters.CostCenter;
using TallyConnector.Core.Models.Masters.Inventory;
using TallyConnector.Core.Models.Masters.Payroll;

// The camelCase policy lowercases a leading capital run, so "GSTClassificationNature" becomes
// "gstClassificationNature" and "Name" becomes "name"; the PropName_ names used by the direct
// writers below follow the same spelling, so renaming a property changes the JSON key on both
// paths.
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
    // Builds the eight property descriptors used by metadata-driven serialization and
    // deserialization; the array length must equal the number of descriptors filled in, and the
    // slot order matches the order the direct writer emits properties. Getters and setters cast
    // the boxed object back to VoucherClassLedger, so they are only valid for that type.
    private static JsonPropertyInfo[] VoucherClassLedgerPropInit(JsonSerializerOptions options)
    {
        JsonPropertyInfo[] propInfo = new JsonPropertyInfo[8];

        // The setter's null-forgiving operator only silences the nullability warning, so a JSON
        // null for "name" is still stored in the non-nullable Name property.
        JsonPropertyInfoValues<string> info0 = new()
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(VoucherClassLedger),
            Converter = null,
            Getter = static obj => ((VoucherClassLedger)obj).Name,
            Setter = static (obj, value) => ((VoucherClassLedger)obj).Name = value!,
            IgnoreCondition = default,
            HasJsonInclude = false,
            IsExtensionData = false,
            NumberHandling = default,
            PropertyName = "Name",
            JsonPropertyName = null
        };

        propInfo[0] = JsonMetadataServices.CreatePropertyInfo(options, info0);

        // With Converter left null, the converter for the nullable RoundType is resolved from the
        // options when this descriptor is created.
        JsonPropertyInfoValues<RoundType?> info1 = new()
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(VoucherClassLedger),
            Converter = null,
            Getter = static obj => ((VoucherClassLedger)obj).RoundType,
            Setter = static (obj, value) => ((VoucherClassLedger)obj).RoundType = value!,
            IgnoreCondition = default,
            HasJsonInclude = false,
            IsExtensionData = false,
            NumberHandling = default,
            PropertyName = "RoundType",
            JsonPropertyName = null
        };

        propInfo[1] = JsonMetadataServices.CreatePropertyInfo(options, info1);

        JsonPropertyInfoValues<string?> info2 = new()
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(VoucherClassLedger),
            Converter = null,
            Getter = static obj => ((VoucherClassLedger)obj).GSTClassificationNature,
            Setter = static (obj, value) => ((VoucherClassLedger)obj).GSTClassificationNature = value!,
            IgnoreCondition = default,
            HasJsonInclude = false,
            IsExtensionData = false,
            NumberHandling = default,
            PropertyName = "GSTClassificationNature",
            JsonPropertyName = null
        };

        propInfo[2] = JsonMetadataServices.CreatePropertyInfo(options, info2);

        JsonPropertyInfoValues<CalculationMethod?> info3 = new()
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(VoucherClassLedger),
            Converter = null,
            Getter = static obj => ((VoucherClassLedger)obj).MethodType,
            Setter = static (obj, value) => ((VoucherClassLedger)obj).MethodType = value!,
            IgnoreCondition = default,
            HasJsonInclude = false,
            IsExtensionData = false,
            NumberHandling = default,
            PropertyName = "MethodType",
            JsonPropertyName = null
        };

        propInfo[3] = JsonMetadataServices.CreatePropertyInfo(options, info3);

        // ClassRate is declared as a non-nullable string here, and unlike Name its setter assigns
        // the value without the null-forgiving operator.
        JsonPropertyInfoValues<string> info4 = new()
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(VoucherClassLedger),
            Converter = null,
            Getter = static obj => ((VoucherClassLedger)obj).ClassRate,
            Setter = static (obj, value) => ((VoucherClassLedger)obj).ClassRate = value,
            IgnoreCondition = default,
            HasJsonInclude = false,
            IsExtensionData = false,
            NumberHandling = default,
            PropertyName = "ClassRate",
            JsonPropertyName = null
        };

        propInfo[4] = JsonMetadataServices.CreatePropertyInfo(options, info4);

        JsonPropertyInfoValues<TallyYesNo> info5 = new()
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(VoucherClassLedger),
            Converter = null,
            Getter = static obj => ((VoucherClassLedger)obj).LedgerfromItem,
            Setter = static (obj, value) => ((VoucherClassLedger)obj).LedgerfromItem = value,
            IgnoreCondition = default,
            HasJsonInclude = false,
            IsExtensionData = false,
            NumberHandling = default,
            PropertyName = "LedgerfromItem",
            JsonPropertyName = null
        };

        propInfo[5] = JsonMetadataServices.CreatePropertyInfo(options, info5);

        JsonPropertyInfoValues<TallyYesNo> info6 = new()
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(VoucherClassLedger),
            Converter = null,
            Getter = static obj => ((VoucherClassLedger)obj).RemoveZeroEntries,
            Setter = static (obj, value) => ((VoucherClassLedger)obj).RemoveZeroEntries = value,
            IgnoreCondition = default,
            HasJsonInclude = false,
            IsExtensionData = false,
            NumberHandling = default,
            PropertyName = "RemoveZeroEntries",
            JsonPropertyName = null
        };

        propInfo[6] = JsonMetadataServices.CreatePropertyInfo(options, info6);

        // Roundlimit is a nullable decimal, so a JSON null maps to no value rather than zero.
        JsonPropertyInfoValues<decimal?> info7 = new()
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(VoucherClassLedger),
            Converter = null,
            Getter = static obj => ((VoucherClassLedger)obj).Roundlimit,
            Setter = static (obj, value) => ((VoucherClassLedger)obj).Roundlimit = value!,
            IgnoreCondition = default,
            HasJsonInclude = false,
            IsExtensionData = false,
            NumberHandling = default,
            PropertyName = "Roundlimit",
            JsonPropertyName = null
        };

        propInfo[7] = JsonMetadataServices.CreatePropertyInfo(options, info7);

        return propInfo;
    }

    // Direct writer that emits a VoucherClassLedger as one JSON object without consulting the
    // property descriptors, writing the eight properties in a fixed order. Plain strings are
    // written inline, while enum, TallyYesNo and decimal values are handed to the serializer with
    // this context's type info for their types, so whatever converters those infos carry decide
    // their JSON form.
    private void VoucherClassLedgerSerializeHandler(Utf8JsonWriter writer, VoucherClassLedger? value)
    {
        // A null instance is written as a JSON null literal rather than an empty object, which
        // also covers null elements inside a list.
        if (value == null)
        {
            writer.WriteNullValue();
            return;
        }

        writer.WriteStartObject();

        // When the string value is null, Utf8JsonWriter writes a JSON null for this key instead of
        // skipping it, so "name" and "gstClassificationNature" always appear.
        writer.WriteString(PropName_name, value.Name);
        // The property name must be written before Serialize is called, because the serializer
        // then writes only a value at the writer's current position.
        writer.WritePropertyName(PropName_roundType);
        System.Text.Json.JsonSerializer.Serialize(writer, value.RoundType, Default.NullableRoundType);
        writer.WriteString(PropName_gstClassificationNature, value.GSTClassificationNature);
        writer.WritePropertyName(PropName_methodType);
        System.Text.Json.JsonSerializer.Serialize(writer, value.MethodType, Default.NullableCalculationMethod);
        writer.WriteString(PropName_classRate, value.ClassRate);
        writer.WritePropertyName(PropName_ledgerfromItem);
        System.Text.Json.JsonSerializer.Serialize(writer, value.LedgerfromItem, Default.TallyYesNo);
        writer.WritePropertyName(PropName_removeZeroEntries);
        System.Text.Json.JsonSerializer.Serialize(writer, value.RemoveZeroEntries, Default.TallyYesNo);
        writer.WritePropertyName(PropName_roundlimit);
        System.Text.Json.JsonSerializer.Serialize(writer, value.Roundlimit, Default.NullableDecimal);

        // Closes the object opened above; a missing or extra end call would leave the writer in an
        // invalid state and throw.
        writer.WriteEndObject();
    }

    // The type info is built on first access and cached in its backing field, so later reads
    // return the same frozen instance.
    public JsonTypeInfo<List<VoucherClassLedger>?> ListVoucherClassLedger
    {
        get => _ListVoucherClassLedger ??= Create_ListVoucherClassLedger(Options, makeReadOnly: true);
    }

    private JsonTypeInfo<List<VoucherClassLedger>?> Create_ListVoucherClassLedger(JsonSerializerOptions options, bool makeReadOnly)
    {
        JsonTypeInfo<List<VoucherClassLedger>?> info;
        // The converter count check short-circuits the lookup when the options carry no custom
        // converters; when one is found for List<VoucherClassLedger>, the list is treated as an
        // opaque value handled entirely by that converter.
        if (options.Converters.Count > 0 &&
            GetRuntimeProvidedCustomConverter(options, typeof(List<VoucherClassLedger>)) is { } customConverter)
        {
            info = JsonMetadataServices.CreateValueInfo<List<VoucherClassLedger>?>(options, customConverter);
        }
        else
        {
            // Strict number handling means numbers inside this collection must be real JSON
            // numbers; quoted numeric strings are not accepted.
            var objectInfo = new JsonCollectionInfoValues<List<VoucherClassLedger>?>
            {
                ObjectCreator = static () => new List<VoucherClassLedger>(),
                NumberHandling = JsonNumberHandling.Strict,
                SerializeHandler = ListVoucherClassLedgerSerializeHandler
            };

            // The element type is VoucherClassLedger?, so deserialized lists may contain null
            // entries, and element metadata is resolved through the same options.
            info = JsonMetadataServices.CreateListInfo<List<VoucherClassLedger>?, VoucherClassLedger?>(options, objectInfo);
        }

        // The public property always passes true; passing false leaves the info mutable so a
        // caller can adjust it before freezing it.
        if (makeReadOnly)
        {
            info.MakeReadOnly();
        }

        return info;
    }

    // Writes the list as a JSON array by calling the element writer for each item; a null list
    // becomes null and an empty list becomes [], and for example a list holding one ledger and one
    // null entry becomes [{...}, null].
    private void ListVoucherClassLedgerSerializeHandler(Utf8JsonWriter writer, List<VoucherClassLedger>? value)
    {
        if (value == null)
        {
            writer.WriteNullValue();
            return;
        }

        writer.WriteStartArray();

        // An index loop over Count walks the list in stored order, so the JSON array keeps element
        // order.
        for (int i = 0; i < value.Count; i++)
        {
            VoucherClassLedgerSerializeHandler(writer, value[i]);
        }

        writer.WriteEndArray();
    }

    // Same lazy, cache-once pattern as the list property, producing a frozen type info for
    // DefaultAllocforItem.
    public JsonTypeInfo<DefaultAllocforItem> DefaultAllocforItem
    {
        get => _DefaultAllocforItem ??= Create_DefaultAllocforItem(Options, makeReadOnly: true);
    }

    private JsonTypeInfo<DefaultAllocforItem> Create_DefaultAllocforItem(JsonSerializerOptions options, bool makeReadOnly)
    {
        JsonTypeInfo<DefaultAllocforItem> info;
        if (options.Converters.Count > 0 &&
            GetRuntimeProvidedCustomConverter(options, typeof(DefaultAllocforItem)) is { } customConverter)
        {
            info = JsonMetadataServices.CreateValueInfo<DefaultAllocforItem>(options, customConverter);
        }
        else
        {
            // Deserialization creates the object through its parameterless constructor and then
            // fills it through property setters, since no parameterized constructor creator or
            // constructor metadata is supplied.
            var objectInfo = new JsonObjectInfoValues<DefaultAllocforItem>
            {
                ObjectCreator = static () => new DefaultAllocforItem(),
                ObjectWithParameterizedConstructorCreator = null,
                PropertyMetadataInitializer = _ => DefaultAllocforItemPropInit(options),
                ConstructorParameterMetadataInitializer = null,
                NumberHandling = default,
                SerializeHandler = DefaultAllocforItemSerializeHandler
            };

            info = JsonMetadataServices.CreateObjectInfo<DefaultAllocforItem>(options, objectInfo);
        }

        // Once MakeReadOnly runs, any later attempt to change this type info throws
        // InvalidOperationException, which keeps the shared cached instance from being altered.
        if (makeReadOnly)
        {
            info.MakeReadOnly();
        }

        return info;
    }
}
