/*
 * Supplies System.Text.Json metadata for a group of model types. DeliveryNotes gets a
 * property-initializer array and a direct-write serializer. GSTRegistration gets full object
 * metadata. Several enums and nullable enums get value metadata. Each public JsonTypeInfo property
 * builds its metadata from base.Options on first access, caches it in a backing field and makes it
 * read-only. Creation first asks the options for a runtime converter for the type, which wins when
 * present; otherwise object or enum metadata is built, and the serialize handlers pass nested
 * values to other cached metadata such as Default.TallyDate.
 */
using System;
using System.Buffers.Text;
using System.CodeDom.Compiler;
using System.Linq;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Text.Json.Serialization;
using System.Text.Json.Serialization.Metadata;
using TallyConnector.Core.Converters;
using TallyConnector.Core.Models;
using TallyConnector.Core.Models.Masters;
using TallyConnector.Core.Models.Masters.CostCenter;
using TallyConnector.Core.Models.Masters.Inventory;
using TallyConnector.Core.Models.Masters.Payroll;
using static TallyConnector.Core.Converters.XMLConverterHelpers;

namespace TallyConnector.Core.Extensions;

internal partial class JsonContext : JsonSerializerContext, IJsonTypeInfoResolver
{
    /// <summary>
    /// Builds the DeliveryNotes property descriptors in a fixed order, ShippingDate at index 0 and
    /// DeliveryNote at index 1. A null Converter leaves converter lookup to the options for each
    /// property type. A null JsonPropertyName means the CLR name in PropertyName is used, subject
    /// to any naming policy.
    /// </summary>
    private static JsonPropertyInfo[] DeliveryNotesPropInit(JsonSerializerOptions options)
    {
        // The array length must equal the number of descriptors filled below; adding a property
        // means growing it and assigning the next index.
        JsonPropertyInfo[] array = new JsonPropertyInfo[2];
        JsonPropertyInfoValues<TallyDate> info = new JsonPropertyInfoValues<TallyDate>
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(DeliveryNotes),
            Converter = null,
            Getter = (object obj) => ((DeliveryNotes)obj).ShippingDate,
            Setter = delegate (object obj, TallyDate value)
            {
                ((DeliveryNotes)obj).ShippingDate = value;
            },
            IgnoreCondition = null,
            HasJsonInclude = false,
            IsExtensionData = false,
            NumberHandling = null,
            PropertyName = "ShippingDate",
            JsonPropertyName = null
        };
        // CreatePropertyInfo binds the descriptor to these options, so ShippingDate's TallyDate
        // converter is resolved from them.
        JsonPropertyInfo item = JsonMetadataServices.CreatePropertyInfo(options, info);
        array[0] = item;
        JsonPropertyInfoValues<string> info2 = new JsonPropertyInfoValues<string>
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(DeliveryNotes),
            Converter = null,
            Getter = (object obj) => ((DeliveryNotes)obj).DeliveryNote,
            Setter = delegate (object obj, string value)
            {
                ((DeliveryNotes)obj).DeliveryNote = value;
            },
            IgnoreCondition = null,
            HasJsonInclude = false,
            IsExtensionData = false,
            NumberHandling = null,
            PropertyName = "DeliveryNote",
            JsonPropertyName = null
        };
        JsonPropertyInfo item2 = JsonMetadataServices.CreatePropertyInfo(options, info2);
        array[1] = item2;
        return array;
    }

    /// <summary>
    /// Direct writer that skips the property array and writes fields in a fixed order. A property
    /// added to DeliveryNotesPropInit must also be written here, or the two serialization paths
    /// produce different JSON.
    /// </summary>
    private void DeliveryNotesSerializeHandler(Utf8JsonWriter writer, DeliveryNotes value)
    {
        // A null instance becomes a single JSON null token instead of an empty object.
        if (value == null)
        {
            writer.WriteNullValue();
            return;
        }

        writer.WriteStartObject();
        writer.WritePropertyName(PropName_shippingDate);
        // ShippingDate goes through the cached TallyDate metadata rather than WriteString, so its
        // text form comes from whatever converter that metadata holds.
        System.Text.Json.JsonSerializer.Serialize(writer, value.ShippingDate, Default.TallyDate);
        // Utf8JsonWriter writes a JSON null when the string is null, so a missing note still
        // produces the property.
        writer.WriteString(PropName_deliveryNote, value.DeliveryNote);
        writer.WriteEndObject();
    }

    /// <summary>
    /// The cache fill is not synchronized, so two threads on first access may each build the
    /// metadata; either result ends up stored and later reads reuse it.
    /// </summary>
    public JsonTypeInfo<GSTRegistration> GSTRegistration => _GSTRegistration ?? (_GSTRegistration = Create_GSTRegistration(base.Options, makeReadOnly: true));

    private JsonTypeInfo<GSTRegistration> Create_GSTRegistration(JsonSerializerOptions options, bool makeReadOnly)
    {
        JsonTypeInfo<GSTRegistration> jsonTypeInfo = null;
        // The Count test skips the converter lookup when the options carry no converters. A
        // converter that is found makes GSTRegistration a plain value handled entirely by that
        // converter, bypassing the property metadata and the serialize handler below.
        if (options.Converters.Count > 0 && GetRuntimeProvidedCustomConverter(options, typeof(GSTRegistration)) is JsonConverter converter)
        {
            jsonTypeInfo = JsonMetadataServices.CreateValueInfo<GSTRegistration>(options, converter);
        }
        else
        {
            // Instances are made by the parameterless constructor. Property metadata is built
            // lazily through the initializer, which captures these options.
            JsonObjectInfoValues<GSTRegistration> info = new JsonObjectInfoValues<GSTRegistration>
            {
                ObjectCreator = () => new GSTRegistration(),
                ObjectWithParameterizedConstructorCreator = null,
                PropertyMetadataInitializer = (JsonSerializerContext _) => GSTRegistrationPropInit(options),
                ConstructorParameterMetadataInitializer = null,
                NumberHandling = JsonNumberHandling.Strict,
                SerializeHandler = GSTRegistrationSerializeHandler
            };
            jsonTypeInfo = JsonMetadataServices.CreateObjectInfo(options, info);
        }
        // Read-only metadata rejects later changes; the public properties always pass true, so
        // cached instances are never modified afterwards.
        if (makeReadOnly)
        {
            jsonTypeInfo.MakeReadOnly();
        }

        return jsonTypeInfo;
    }

    /// <summary>
    /// Three string descriptors in order TaxType, TaxRegistration, RegistrationName;
    /// GSTRegistrationSerializeHandler writes the same three in the same order.
    /// </summary>
    private static JsonPropertyInfo[] GSTRegistrationPropInit(JsonSerializerOptions options)
    {
        JsonPropertyInfo[] array = new JsonPropertyInfo[3];
        JsonPropertyInfoValues<string> info = new JsonPropertyInfoValues<string>
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(GSTRegistration),
            Converter = null,
            Getter = (object obj) => ((GSTRegistration)obj).TaxType,
            Setter = delegate (object obj, string value)
            {
                ((GSTRegistration)obj).TaxType = value;
            },
            IgnoreCondition = null,
            HasJsonInclude = false,
            IsExtensionData = false,
            NumberHandling = null,
            PropertyName = "TaxType",
            JsonPropertyName = null
        };
        JsonPropertyInfo item = JsonMetadataServices.CreatePropertyInfo(options, info);
        array[0] = item;
        JsonPropertyInfoValues<string> info2 = new JsonPropertyInfoValues<string>
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(GSTRegistration),
            Converter = null,
            Getter = (object obj) => ((GSTRegistration)obj).TaxRegistration,
            Setter = delegate (object obj, string value)
            {
                ((GSTRegistration)obj).TaxRegistration = value;
            },
            IgnoreCondition = null,
            HasJsonInclude = false,
            IsExtensionData = false,
            NumberHandling = null,
            PropertyName = "TaxRegistration",
            JsonPropertyName = null
        };
        JsonPropertyInfo item2 = JsonMetadataServices.CreatePropertyInfo(options, info2);
        array[1] = item2;
        JsonPropertyInfoValues<string> info3 = new JsonPropertyInfoValues<string>
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(GSTRegistration),
            Converter = null,
            Getter = (object obj) => ((GSTRegistration)obj).RegistrationName,
            Setter = delegate (object obj, string value)
            {
                ((GSTRegistration)obj).RegistrationName = value;
            },
            IgnoreCondition = null,
            HasJsonInclude = false,
            IsExtensionData = false,
            NumberHandling = null,
            PropertyName = "RegistrationName",
            JsonPropertyName = null
        };
        JsonPropertyInfo item3 = JsonMetadataServices.CreatePropertyInfo(options, info3);
        array[2] = item3;
        return array;
    }

    /// <summary>
    /// Writes a null token for a null instance; otherwise writes one object with three string
    /// members, each null string becoming a JSON null.
    /// </summary>
    private void GSTRegistrationSerializeHandler(Utf8JsonWriter writer, GSTRegistration value)
    {
        if (value == null)
        {
            writer.WriteNullValue();
            return;
        }

        writer.WriteStartObject();
        writer.WriteString(PropName_taxType, value.TaxType);
        writer.WriteString(PropName_taxRegistration, value.TaxRegistration);
        writer.WriteString(PropName_registrationName, value.RegistrationName);
        writer.WriteEndObject();
    }

    public JsonTypeInfo<SubSupplyType> SubSupplyType => _SubSupplyType ?? (_SubSupplyType = Create_SubSupplyType(base.Options, makeReadOnly: true));

    private JsonTypeInfo<SubSupplyType> Create_SubSupplyType(JsonSerializerOptions options, bool makeReadOnly)
    {
        JsonTypeInfo<SubSupplyType> jsonTypeInfo;
        // The test is the inverse of the one in Create_GSTRegistration, so the built-in enum
        // converter is the default branch. For example, options with zero converters give Count 0,
        // and the enum converter is used without any lookup.
        if (options.Converters.Count <= 0 || !(GetRuntimeProvidedCustomConverter(options, typeof(SubSupplyType)) is JsonConverter converter))
        {
            // GetEnumConverter returns the library's enum converter, which writes the underlying
            // numeric value unless configured otherwise.
            jsonTypeInfo = JsonMetadataServices.CreateValueInfo<SubSupplyType>(options, JsonMetadataServices.GetEnumConverter<SubSupplyType>(options));
        }
        else
        {
            // A converter supplied through the options replaces the enum converter entirely.
            jsonTypeInfo = JsonMetadataServices.CreateValueInfo<SubSupplyType>(options, converter);
        }
        if (makeReadOnly)
        {
            jsonTypeInfo.MakeReadOnly();
        }

        return jsonTypeInfo;
    }

    public JsonTypeInfo<DocumentType> DocumentType => _DocumentType ?? (_DocumentType = Create_DocumentType(base.Options, makeReadOnly: true));

    private JsonTypeInfo<DocumentType> Create_DocumentType(JsonSerializerOptions options, bool makeReadOnly)
    {
        JsonTypeInfo<DocumentType> jsonTypeInfo;
        if (options.Converters.Count <= 0 || !(GetRuntimeProvidedCustomConverter(options, typeof(DocumentType)) is JsonConverter converter))
        {
            // Same choice as for SubSupplyType: enum converter by default, and a converter from
            // the options when one is found for DocumentType.
            jsonTypeInfo = JsonMetadataServices.CreateValueInfo<DocumentType>(options, JsonMetadataServices.GetEnumConverter<DocumentType>(options));
        }
        else
        {
            jsonTypeInfo = JsonMetadataServices.CreateValueInfo<DocumentType>(options, converter);
        }
        if (makeReadOnly)
        {
            jsonTypeInfo.MakeReadOnly();
        }

        return jsonTypeInfo;
    }

    public JsonTypeInfo<TallyConnector.Core.Models.TransportMode> TransportMode => _TransportMode ?? (_TransportMode = Create_TransportMode(base.Options, makeReadOnly: true));

    /// <summary>
    /// The type is written with its full namespace throughout, so every use refers to the model
    /// enum in TallyConnector.Core.Models.
    /// </summary>
    private JsonTypeInfo<TallyConnector.Core.Models.TransportMode> Create_TransportMode(JsonSerializerOptions options, bool makeReadOnly)
    {
        JsonTypeInfo<TallyConnector.Core.Models.TransportMode> jsonTypeInfo;
        if (options.Converters.Count <= 0 || !(GetRuntimeProvidedCustomConverter(options, typeof(TallyConnector.Core.Models.TransportMode)) is JsonConverter converter))
        {
            jsonTypeInfo = JsonMetadataServices.CreateValueInfo<TallyConnector.Core.Models.TransportMode>(options, JsonMetadataServices.GetEnumConverter<TallyConnector.Core.Models.TransportMode>(options));
        }
        else
        {
            jsonTypeInfo = JsonMetadataServices.CreateValueInfo<TallyConnector.Core.Models.TransportMode>(options, converter);
        }
        if (makeReadOnly)
        {
            jsonTypeInfo.MakeReadOnly();
        }

        return jsonTypeInfo;
    }

    /// <summary>
    /// Metadata for the nullable form is cached separately from the non-nullable TransportMode
    /// metadata.
    /// </summary>
    public JsonTypeInfo<TallyConnector.Core.Models.TransportMode?> NullableTransportMode => _NullableTransportMode ?? (_NullableTransportMode = Create_NullableTransportMode(base.Options, makeReadOnly: true));

    private JsonTypeInfo<TallyConnector.Core.Models.TransportMode?> Create_NullableTransportMode(JsonSerializerOptions options, bool makeReadOnly)
    {
        JsonTypeInfo<TallyConnector.Core.Models.TransportMode?> jsonTypeInfo;
        // The lookup asks for a converter registered for the nullable type itself,
        // typeof(TransportMode?), not for the underlying enum.
        if (options.Converters.Count <= 0 || !(GetRuntimeProvidedCustomConverter(options, typeof(TallyConnector.Core.Models.TransportMode?)) is JsonConverter converter))
        {
            // GetNullableConverter wraps the TransportMode converter from the options: a JSON null
            // maps to a null value, and any other token is handed to the inner converter.
            jsonTypeInfo = JsonMetadataServices.CreateValueInfo<TallyConnector.Core.Models.TransportMode?>(options, JsonMetadataServices.GetNullableConverter<TallyConnector.Core.Models.TransportMode>(options));
        }
        else
        {
            jsonTypeInfo = JsonMetadataServices.CreateValueInfo<TallyConnector.Core.Models.TransportMode?>(options, converter);
        }
        if (makeReadOnly)
        {
            jsonTypeInfo.MakeReadOnly();
        }

        return jsonTypeInfo;
    }

    public JsonTypeInfo<VehicleType> VehicleType => _VehicleType ?? (_VehicleType = Create_VehicleType(base.Options, makeReadOnly: true));

    /// <summary>
    /// Same pattern as the other enums: the built-in enum converter unless the options supply one
    /// for VehicleType.
    /// </summary>
    private JsonTypeInfo<VehicleType> Create_VehicleType(JsonSerializerOptions options, bool makeReadOnly)
    {
        JsonTypeInfo<VehicleType> jsonTypeInfo;
        if (options.Converters.Count <= 0 || !(GetRuntimeProvidedCustomConverter(options, typeof(VehicleType)) is JsonConverter converter))
        {
            jsonTypeInfo = JsonMetadataServices.CreateValueInfo<VehicleType>(options, JsonMetadataServices.GetEnumConverter<VehicleType>(options));
        }
        else
        {
            jsonTypeInfo = JsonMetadataServices.CreateValueInfo<VehicleType>(options, converter);
        }
        if (makeReadOnly)
        {
            jsonTypeInfo.MakeReadOnly();
        }

        return jsonTypeInfo;
    }

    /// <summary>
    /// Same lazy, unsynchronized cache pattern for nullable VehicleType, built through
    /// Create_NullableVehicleType with makeReadOnly set to true.
    /// </summary>
    public JsonTypeInfo<VehicleType?> NullableVehicleType => _NullableVehicleType ?? (_NullableVehicleType = Create_NullableVehicleType(base.Options, makeReadOnly: true));
}
