/*
 * Supplies System.Text.Json type metadata for the payroll AttendanceType model as an array, a List
 * and an IEnumerable, plus object metadata for EmployeeGroup. Each public property builds its
 * JsonTypeInfo on first access from the context's Options, stores it in a backing field and
 * freezes it with MakeReadOnly. Each Create_ method first asks the options for a runtime custom
 * converter for that exact type and wraps it if found. Otherwise it describes the collection or
 * object so the serializer can use the serialize handlers here. All three collection handlers pass
 * every element to AttendanceTypeSerializeHandler, so one element format serves every shape.
 */
namespace TallyConnector.Core.Extensions;

using System.Collections.Generic;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Text.Json.Serialization.Metadata;
using TallyConnector.Core.Models;
using TallyConnector.Core.Models.Masters;
using TallyConnector.Core.Models.Masters.CostCenter;
using TallyConnector.Core.Models.Masters.Inventory;
using TallyConnector.Core.Models.Masters.Payroll;

internal partial class JsonContext : global::System.Text.Json.Serialization.JsonSerializerContext, global::System.Text.Json.Serialization.Metadata.IJsonTypeInfoResolver
{
    /// <summary>
    /// The first read builds and stores the metadata, and later reads return the stored instance,
    /// so Create_AttendanceTypeArray runs only while the field is still null.
    /// </summary>
    public JsonTypeInfo<global::TallyConnector.Core.Models.Masters.Payroll.AttendanceType[]> AttendanceTypeArray
    {
        get => _AttendanceTypeArray ?? (_AttendanceTypeArray = Create_AttendanceTypeArray(Options, makeReadOnly: true));
    }

    private JsonTypeInfo<global::TallyConnector.Core.Models.Masters.Payroll.AttendanceType[]> Create_AttendanceTypeArray(JsonSerializerOptions options, bool makeReadOnly)
    {
        JsonTypeInfo<global::TallyConnector.Core.Models.Masters.Payroll.AttendanceType[]> objectInfo = null;
        // Checking Converters.Count first skips the lookup when no converters are registered. A
        // converter registered for AttendanceType[] takes precedence, and the array is then
        // treated as an opaque value, so AttendanceTypeArraySerializeHandler is not used.
        if (options.Converters.Count > 0 && GetRuntimeProvidedCustomConverter(options, typeof(global::TallyConnector.Core.Models.Masters.Payroll.AttendanceType[])) is { } customConverter)
        {
            objectInfo = JsonMetadataServices.CreateValueInfo<global::TallyConnector.Core.Models.Masters.Payroll.AttendanceType[]>(options, customConverter);
        }
        else
        {
            var collectionInfo = new JsonCollectionInfoValues<global::TallyConnector.Core.Models.Masters.Payroll.AttendanceType[]>
            {
                // Arrays have no parameterless constructor, so no creator is given and
                // CreateArrayInfo is left to handle array construction.
                ObjectCreator = null,
                SerializeHandler = AttendanceTypeArraySerializeHandler
            };

            objectInfo = JsonMetadataServices.CreateArrayInfo<global::TallyConnector.Core.Models.Masters.Payroll.AttendanceType>(options, collectionInfo);
        }

        // Every caller in this file passes true, so the cached metadata is frozen against later
        // changes before anyone can use it.
        if (makeReadOnly)
        {
            objectInfo.MakeReadOnly();
        }

        return objectInfo;
    }

    /// <summary>
    /// Writes one AttendanceType as a JSON object, or a JSON null for a null element. Each string
    /// member goes through WriteString, which writes JSON null when the string is null. Property
    /// order here is the order in the output.
    /// </summary>
    private void AttendanceTypeSerializeHandler(Utf8JsonWriter writer, global::TallyConnector.Core.Models.Masters.Payroll.AttendanceType value)
    {
        if (value == null)
        {
            writer.WriteNullValue();
            return;
        }

        writer.WriteStartObject();

        writer.WriteString(PropName_name, value.Name);
        writer.WriteString(PropName_productionType, value.ProductionType);
        writer.WriteString(PropName_period, value.Period);
        writer.WriteString(PropName_parent, value.Parent);
        writer.WriteString(PropName_parentId, value.ParentId);
        writer.WriteString(PropName_baseUnit, value.BaseUnit);
        writer.WriteString(PropName_alias, value.Alias);
        writer.WriteString(PropName_canDelete, value.CanDelete);
        // MasterId is an int?, so its name is written first and the value is handed to the
        // context's NullableInt32 metadata. A null gives "masterId": null and 42 gives "masterId":
        // 42.
        writer.WritePropertyName(PropName_masterId);
        JsonSerializer.Serialize<int?>(writer, value.MasterId, Default.NullableInt32);
        writer.WriteString(PropName_guid, value.GUID);
        writer.WriteString(PropName_remoteId, value.RemoteId);
        // AlterId follows the same nullable path as MasterId.
        writer.WritePropertyName(PropName_alterId);
        JsonSerializer.Serialize<int?>(writer, value.AlterId, Default.NullableInt32);

        writer.WriteEndObject();
    }

    /// <summary>
    /// A null array writes null, and an empty array writes []. For example, two elements where the
    /// second is null give [{...},null], because each element's own null check handles the gap.
    /// </summary>
    private void AttendanceTypeArraySerializeHandler(Utf8JsonWriter writer, global::TallyConnector.Core.Models.Masters.Payroll.AttendanceType[] value)
    {
        if (value == null)
        {
            writer.WriteNullValue();
            return;
        }

        writer.WriteStartArray();

        for (int i = 0; i < value.Length; i++)
        {
            AttendanceTypeSerializeHandler(writer, value[i]);
        }

        writer.WriteEndArray();
    }

    /// <summary>
    /// Metadata for List&lt;AttendanceType&gt; is cached in the same lazy way as the array
    /// metadata.
    /// </summary>
    public JsonTypeInfo<global::System.Collections.Generic.List<global::TallyConnector.Core.Models.Masters.Payroll.AttendanceType>> ListAttendanceType
    {
        get => _ListAttendanceType ?? (_ListAttendanceType = Create_ListAttendanceType(Options, makeReadOnly: true));
    }

    private JsonTypeInfo<global::System.Collections.Generic.List<global::TallyConnector.Core.Models.Masters.Payroll.AttendanceType>> Create_ListAttendanceType(JsonSerializerOptions options, bool makeReadOnly)
    {
        JsonTypeInfo<global::System.Collections.Generic.List<global::TallyConnector.Core.Models.Masters.Payroll.AttendanceType>> objectInfo = null;
        if (options.Converters.Count > 0 && GetRuntimeProvidedCustomConverter(options, typeof(global::System.Collections.Generic.List<global::TallyConnector.Core.Models.Masters.Payroll.AttendanceType>)) is { } customConverter)
        {
            objectInfo = JsonMetadataServices.CreateValueInfo<global::System.Collections.Generic.List<global::TallyConnector.Core.Models.Masters.Payroll.AttendanceType>>(options, customConverter);
        }
        else
        {
            var collectionInfo = new JsonCollectionInfoValues<global::System.Collections.Generic.List<global::TallyConnector.Core.Models.Masters.Payroll.AttendanceType>>
            {
                // This creator gives deserialization an empty list that elements can then be added
                // to.
                ObjectCreator = () => new global::System.Collections.Generic.List<global::TallyConnector.Core.Models.Masters.Payroll.AttendanceType>(),
                SerializeHandler = ListAttendanceTypeSerializeHandler
            };

            objectInfo = JsonMetadataServices.CreateListInfo<global::System.Collections.Generic.List<global::TallyConnector.Core.Models.Masters.Payroll.AttendanceType>, global::TallyConnector.Core.Models.Masters.Payroll.AttendanceType>(options, collectionInfo);
        }

        if (makeReadOnly)
        {
            objectInfo.MakeReadOnly();
        }

        return objectInfo;
    }

    /// <summary>
    /// Same output as the array handler, but it reads through Count and the List indexer instead of
    /// Length.
    /// </summary>
    private void ListAttendanceTypeSerializeHandler(Utf8JsonWriter writer, global::System.Collections.Generic.List<global::TallyConnector.Core.Models.Masters.Payroll.AttendanceType> value)
    {
        if (value == null)
        {
            writer.WriteNullValue();
            return;
        }

        writer.WriteStartArray();

        for (int i = 0; i < value.Count; i++)
        {
            AttendanceTypeSerializeHandler(writer, value[i]);
        }

        writer.WriteEndArray();
    }

    /// <summary>
    /// Metadata for IEnumerable&lt;AttendanceType&gt; is cached in the same lazy way as the other
    /// shapes.
    /// </summary>
    public JsonTypeInfo<global::System.Collections.Generic.IEnumerable<global::TallyConnector.Core.Models.Masters.Payroll.AttendanceType>> IEnumerableAttendanceType
    {
        get => _IEnumerableAttendanceType ?? (_IEnumerableAttendanceType = Create_IEnumerableAttendanceType(Options, makeReadOnly: true));
    }

    private JsonTypeInfo<global::System.Collections.Generic.IEnumerable<global::TallyConnector.Core.Models.Masters.Payroll.AttendanceType>> Create_IEnumerableAttendanceType(JsonSerializerOptions options, bool makeReadOnly)
    {
        JsonTypeInfo<global::System.Collections.Generic.IEnumerable<global::TallyConnector.Core.Models.Masters.Payroll.AttendanceType>> objectInfo = null;
        if (options.Converters.Count > 0 && GetRuntimeProvidedCustomConverter(options, typeof(global::System.Collections.Generic.IEnumerable<global::TallyConnector.Core.Models.Masters.Payroll.AttendanceType>)) is { } customConverter)
        {
            objectInfo = JsonMetadataServices.CreateValueInfo<global::System.Collections.Generic.IEnumerable<global::TallyConnector.Core.Models.Masters.Payroll.AttendanceType>>(options, customConverter);
        }
        else
        {
            var collectionInfo = new JsonCollectionInfoValues<global::System.Collections.Generic.IEnumerable<global::TallyConnector.Core.Models.Masters.Payroll.AttendanceType>>
            {
                // An interface cannot be instantiated, so no creator is supplied and
                // CreateIEnumerableInfo decides how deserialization materialises the sequence.
                ObjectCreator = null,
                SerializeHandler = IEnumerableAttendanceTypeSerializeHandler
            };

            objectInfo = JsonMetadataServices.CreateIEnumerableInfo<global::System.Collections.Generic.IEnumerable<global::TallyConnector.Core.Models.Masters.Payroll.AttendanceType>, global::TallyConnector.Core.Models.Masters.Payroll.AttendanceType>(options, collectionInfo);
        }

        if (makeReadOnly)
        {
            objectInfo.MakeReadOnly();
        }

        return objectInfo;
    }

    /// <summary>
    /// Accepts any IEnumerable, including lazy sequences, which are enumerated exactly once while
    /// the array is being written. Null writes null, and an empty sequence writes [].
    /// </summary>
    private void IEnumerableAttendanceTypeSerializeHandler(Utf8JsonWriter writer, global::System.Collections.Generic.IEnumerable<global::TallyConnector.Core.Models.Masters.Payroll.AttendanceType> value)
    {
        if (value == null)
        {
            writer.WriteNullValue();
            return;
        }

        writer.WriteStartArray();

        foreach (global::TallyConnector.Core.Models.Masters.Payroll.AttendanceType item in value)
        {
            AttendanceTypeSerializeHandler(writer, item);
        }

        writer.WriteEndArray();
    }

    /// <summary>
    /// EmployeeGroup is an object rather than a collection, so its metadata is built through
    /// JsonObjectInfoValues instead of collection info.
    /// </summary>
    public JsonTypeInfo<global::TallyConnector.Core.Models.Masters.Payroll.EmployeeGroup> EmployeeGroup
    {
        get => _EmployeeGroup ?? (_EmployeeGroup = Create_EmployeeGroup(Options, makeReadOnly: true));
    }

    private JsonTypeInfo<global::TallyConnector.Core.Models.Masters.Payroll.EmployeeGroup> Create_EmployeeGroup(JsonSerializerOptions options, bool makeReadOnly)
    {
        JsonTypeInfo<global::TallyConnector.Core.Models.Masters.Payroll.EmployeeGroup> objectInfo = null;
        // As with the collections, a runtime converter registered for EmployeeGroup replaces the
        // object description below entirely.
        if (options.Converters.Count > 0 && GetRuntimeProvidedCustomConverter(options, typeof(global::TallyConnector.Core.Models.Masters.Payroll.EmployeeGroup)) is { } customConverter)
        {
            objectInfo = JsonMetadataServices.CreateValueInfo<global::TallyConnector.Core.Models.Masters.Payroll.EmployeeGroup>(options, customConverter);
        }
        else
        {
            var objectInfoValues = new JsonObjectInfoValues<global::TallyConnector.Core.Models.Masters.Payroll.EmployeeGroup>
            {
                // The creator uses EmployeeGroup's parameterless constructor for deserialization.
                // PropertyMetadataInitializer is a delegate, so building the property list is
                // deferred to EmployeeGroupPropInit until the serializer needs it. The lambda
                // ignores its argument and uses the captured options.
                ObjectCreator = () => new global::TallyConnector.Core.Models.Masters.Payroll.EmployeeGroup(),
                PropertyMetadataInitializer = _ => EmployeeGroupPropInit(options),
                SerializeHandler = EmployeeGroupSerializeHandler
            };

            // CreateObjectInfo combines the creator, the deferred property list and the serialize
            // handler into one metadata object for EmployeeGroup.
            objectInfo = JsonMetadataServices.CreateObjectInfo<global::TallyConnector.Core.Models.Masters.Payroll.EmployeeGroup>(options, objectInfoValues);
        }

        if (makeReadOnly)
        {
            objectInfo.MakeReadOnly();
        }

        return objectInfo;
    }
}
