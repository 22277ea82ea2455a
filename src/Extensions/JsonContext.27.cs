using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Text.Json.Serialization.Metadata;
using TallyConnector.Core.Converters;
using TallyConnector.Core.Models;
using TallyConnector.Core.Models.Masters;
using TallyConnector.Core.Models.Masters.CostCenter;
using TallyConnector.Core.Models.Masters.Inventory;
using TallyConnector.Core.Models.Masters.Payroll;
#nullable disable annotations

namespace TallyConnector.Core.Extensions;

[JsonSerializable(typeof(BaseCompany))]
[JsonSerializable(typeof(BaseCompany[]))]
[JsonSerializable(typeof(List<BaseCompany>))]
[JsonSerializable(typeof(IEnumerable<BaseCompany>))]

[JsonSerializable(typeof(Models.Company))]
[JsonSerializable(typeof(Models.Company[]))]
[JsonSerializable(typeof(List<Models.Company>))]
[JsonSerializable(typeof(IEnumerable<Models.Company>))]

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

[JsonSourceGenerationOptions(PropertyNamingPolicy = JsonKnownNamingPolicy.CamelCase)] // Ensure JSON properties use camelCase naming policy

[System.CodeDom.Compiler.GeneratedCode("System.Text.Json.SourceGeneration", "7.0.8.27404")]
internal partial class JsonContext : System.Text.Json.Serialization.JsonSerializerContext
{
    private static System.Text.Json.Serialization.Metadata.JsonPropertyInfo[] CategoryEntryPropInit(JsonSerializerOptions options)
    {
        var properties = new System.Text.Json.Serialization.Metadata.JsonPropertyInfo[3];

        var info0 = new JsonPropertyInfoValues<string>
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(CategoryEntry),
            Converter = null,
            Getter = static (obj) => ((CategoryEntry)obj).Category!,
            Setter = static (obj, value) => ((CategoryEntry)obj).Category = value!,
            IgnoreCondition = null,
            HasJsonInclude = false,
            IsExtensionData = false,
            NumberHandling = null,
            PropertyName = "Category",
            JsonPropertyName = null
        };

        properties[0] = JsonMetadataServices.CreatePropertyInfo(options, info0);

        var info1 = new JsonPropertyInfoValues<string>
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(CategoryEntry),
            Converter = null,
            Getter = static (obj) => ((CategoryEntry)obj).CategoryId!,
            Setter = static (obj, value) => ((CategoryEntry)obj).CategoryId = value!,
            IgnoreCondition = null,
            HasJsonInclude = false,
            IsExtensionData = false,
            NumberHandling = null,
            PropertyName = "CategoryId",
            JsonPropertyName = null
        };

        properties[1] = JsonMetadataServices.CreatePropertyInfo(options, info1);

        var info2 = new JsonPropertyInfoValues<List<EmployeeEntry>>
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(CategoryEntry),
            Converter = null,
            Getter = static (obj) => ((CategoryEntry)obj).EmployeeEntries!,
            Setter = static (obj, value) => ((CategoryEntry)obj).EmployeeEntries = value!,
            IgnoreCondition = null,
            HasJsonInclude = false,
            IsExtensionData = false,
            NumberHandling = null,
            PropertyName = "EmployeeEntries",
            JsonPropertyName = null
        };

        properties[2] = JsonMetadataServices.CreatePropertyInfo(options, info2);

        return properties;
    }

    private void CategoryEntrySerializeHandler(Utf8JsonWriter writer, CategoryEntry? value)
    {
        if (value == null)
        {
            writer.WriteNullValue();
            return;
        }

        writer.WriteStartObject();

        writer.WriteString(PropName_category, value.Category);
        writer.WriteString(PropName_categoryId, value.CategoryId);
        writer.WritePropertyName(PropName_employeeEntries);
        ListEmployeeEntrySerializeHandler(writer, value.EmployeeEntries);

        writer.WriteEndObject();
    }


    public JsonTypeInfo<AttendanceEntry> AttendanceEntry
    {
        get => _AttendanceEntry ?? (_AttendanceEntry = Create_AttendanceEntry(Options, makeReadOnly: true));
    }

    private JsonTypeInfo<AttendanceEntry> Create_AttendanceEntry(JsonSerializerOptions options, bool makeReadOnly)
    {
        global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::TallyConnector.Core.Models.AttendanceEntry>? objectInfo = null;

        if (options.Converters.Count > 0)
        {
            global::System.Text.Json.Serialization.JsonConverter? customConverter;
            if ((customConverter = GetRuntimeProvidedCustomConverter(options, typeof(global::TallyConnector.Core.Models.AttendanceEntry))) != null)
            {
                objectInfo = JsonMetadataServices.CreateValueInfo<global::TallyConnector.Core.Models.AttendanceEntry>(options, customConverter);
            }
        }

        if (objectInfo == null)
        {
            var objectInfo2 = new JsonObjectInfoValues<global::TallyConnector.Core.Models.AttendanceEntry>
            {
                ObjectCreator = static () => new global::TallyConnector.Core.Models.AttendanceEntry(),
                ObjectWithParameterizedConstructorCreator = null,
                PropertyMetadataInitializer = (JsonSerializerContext _) => AttendanceEntryPropInit(options),
                ConstructorParameterMetadataInitializer = null,
                NumberHandling = JsonNumberHandling.Strict,
                SerializeHandler = AttendanceEntrySerializeHandler
            };

            objectInfo = JsonMetadataServices.CreateObjectInfo<global::TallyConnector.Core.Models.AttendanceEntry>(options, objectInfo2);
        }

        if (makeReadOnly)
        {
            objectInfo.MakeReadOnly();
        }
        return objectInfo;
    }

    private static JsonPropertyInfo[] AttendanceEntryPropInit(JsonSerializerOptions options)
    {
        var properties = new JsonPropertyInfo[6];

        var info0 = new JsonPropertyInfoValues<string>
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(AttendanceEntry),
            Converter = null,
            Getter = static (obj) => ((AttendanceEntry)obj).Name!,
            Setter = static (obj, value) => ((AttendanceEntry)obj).Name = value!,
            IgnoreCondition = null,
            HasJsonInclude = false,
            IsExtensionData = false,
            NumberHandling = null,
            PropertyName = "Name",
            JsonPropertyName = null
        };

        properties[0] = JsonMetadataServices.CreatePropertyInfo(options, info0);

        var info1 = new JsonPropertyInfoValues<string>
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(AttendanceEntry),
            Converter = null,
            Getter = static (obj) => ((AttendanceEntry)obj).EmployeeId!,
            Setter = static (obj, value) => ((AttendanceEntry)obj).EmployeeId = value!,
            IgnoreCondition = null,
            HasJsonInclude = false,
            IsExtensionData = false,
            NumberHandling = null,
            PropertyName = "EmployeeId",
            JsonPropertyName = null
        };

        properties[1] = JsonMetadataServices.CreatePropertyInfo(options, info1);

        var info2 = new JsonPropertyInfoValues<string>
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(AttendanceEntry),
            Converter = null,
            Getter = static (obj) => ((AttendanceEntry)obj).AttendanceType!,
            Setter = static (obj, value) => ((AttendanceEntry)obj).AttendanceType = value!,
            IgnoreCondition = null,
            HasJsonInclude = false,
            IsExtensionData = false,
            NumberHandling = null,
            PropertyName = "AttendanceType",
            JsonPropertyName = null
        };

        properties[2] = JsonMetadataServices.CreatePropertyInfo(options, info2);

        var info3 = new JsonPropertyInfoValues<string>
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(AttendanceEntry),
            Converter = null,
            Getter = static (obj) => ((AttendanceEntry)obj).AttendanceTypeId!,
            Setter = static (obj, value) => ((AttendanceEntry)obj).AttendanceTypeId = value!,
            IgnoreCondition = null,
            HasJsonInclude = false,
            IsExtensionData = false,
            NumberHandling = null,
            PropertyName = "AttendanceTypeId",
            JsonPropertyName = null
        };

        properties[3] = JsonMetadataServices.CreatePropertyInfo(options, info3);

        var info4 = new JsonPropertyInfoValues<decimal?>
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(AttendanceEntry),
            Converter = null,
            Getter = static (obj) => ((AttendanceEntry)obj).AttendanceTypeTimeValue!,
            Setter = static (obj, value) => ((AttendanceEntry)obj).AttendanceTypeTimeValue = value!,
            IgnoreCondition = null,
            HasJsonInclude = false,
            IsExtensionData = false,
            NumberHandling = null,
            PropertyName = "AttendanceTypeTimeValue",
            JsonPropertyName = null
        };

        properties[4] = JsonMetadataServices.CreatePropertyInfo(options, info4);

        var info5 = new JsonPropertyInfoValues<TallyConnector.Core.Converters.XMLConverterHelpers.TallyQuantity>
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(AttendanceEntry),
            Converter = null,
            Getter = static (obj) => ((AttendanceEntry)obj).AttendanceTypeValue!,
            Setter = static (obj, value) => ((AttendanceEntry)obj).AttendanceTypeValue = value!,
            IgnoreCondition = null,
            HasJsonInclude = false,
            IsExtensionData = false,
            NumberHandling = null,
            PropertyName = "AttendanceTypeValue",
            JsonPropertyName = null
        };

        properties[5] = JsonMetadataServices.CreatePropertyInfo(options, info5);

        return properties;
    }

    private void AttendanceEntrySerializeHandler(Utf8JsonWriter writer, global::TallyConnector.Core.Models.AttendanceEntry? value)
    {
        if (value == null)
        {
            writer.WriteNullValue();
            return;
        }

        writer.WriteStartObject();

        writer.WriteString(PropName_name, value.Name);
        writer.WriteString(PropName_employeeId, value.EmployeeId);
        writer.WriteString(PropName_attendanceType, value.AttendanceType);
        writer.WriteString(PropName_attendanceTypeId, value.AttendanceTypeId);
        writer.WritePropertyName(PropName_attendanceTypeTimeValue);
        global::System.Text.Json.JsonSerializer.Serialize(writer, value.AttendanceTypeTimeValue, Default.NullableDecimal);
        writer.WritePropertyName(PropName_attendanceTypeValue);
        global::System.Text.Json.JsonSerializer.Serialize(writer, value.AttendanceTypeValue, Default.TallyQuantity);

        writer.WriteEndObject();
    }

    public JsonTypeInfo<List<AttendanceEntry>> ListAttendanceEntry
    {
        get => _ListAttendanceEntry ?? (_ListAttendanceEntry = Create_ListAttendanceEntry(Options, makeReadOnly: true));
    }

    private JsonTypeInfo<List<AttendanceEntry>> Create_ListAttendanceEntry(JsonSerializerOptions options, bool makeReadOnly)
    {
        global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<global::TallyConnector.Core.Models.AttendanceEntry>>? objectInfo = null;

        if (options.Converters.Count > 0)
        {
            global::System.Text.Json.Serialization.JsonConverter? customConverter;
            if ((customConverter = GetRuntimeProvidedCustomConverter(options, typeof(global::System.Collections.Generic.List<global::TallyConnector.Core.Models.AttendanceEntry>))) != null)
            {
                objectInfo = JsonMetadataServices.CreateValueInfo<global::System.Collections.Generic.List<global::TallyConnector.Core.Models.AttendanceEntry>>(options, customConverter);
            }
        }

        if (objectInfo == null)
        {
            var objectInfo2 = new JsonCollectionInfoValues<global::System.Collections.Generic.List<global::TallyConnector.Core.Models.AttendanceEntry>>
            {
                ObjectCreator = static () => new global::System.Collections.Generic.List<global::TallyConnector.Core.Models.AttendanceEntry>(),
                NumberHandling = JsonNumberHandling.Strict,
                SerializeHandler = ListAttendanceEntrySerializeHandler
            };

            objectInfo = JsonMetadataServices.CreateListInfo<global::System.Collections.Generic.List<global::TallyConnector.Core.Models.AttendanceEntry>, global::TallyConnector.Core.Models.AttendanceEntry>(options, objectInfo2);
        }

        if (makeReadOnly)
        {
            objectInfo.MakeReadOnly();
        }
        return objectInfo;
    }

    private void ListAttendanceEntrySerializeHandler(Utf8JsonWriter writer, List<global::TallyConnector.Core.Models.AttendanceEntry>? value)
    {
        if (value == null)
        {
            writer.WriteNullValue();
            return;
        }

        writer.WriteStartArray();

        for (int i = 0; i < value.Count; i++)
        {
            AttendanceEntrySerializeHandler(writer, value[i]);
        }

        writer.WriteEndArray();
    }
}
#nullable enable annotations // Re-enable nullable reference warnings
