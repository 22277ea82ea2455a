/*
 * Supplies System.Text.Json metadata and direct writers for BatchAllocations lists,
 * CostCenterAllocations and their lists, plus the entry point for CostCategoryAllocations. Each
 * public JsonTypeInfo property builds its info on first read through a matching Create_ method and
 * caches it in a backing field. Create_ uses a converter found in the options when there is one,
 * and otherwise builds collection or object metadata wired to a serialize handler. List handlers
 * write a JSON array and pass each element to the per-item handler. Per-item handlers write
 * properties by their PropName_ names and route Tally date, amount and quantity values through the
 * type infos held by Default.
 */
#pragma warning disable CS0162 // Remove unreachable code
#pragma warning disable CS0219 // Variable is assigned but its value is never used
#pragma warning disable IDE1006 // Naming Styles
namespace TallyConnector.Core.Extensions
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Text.Json;
    using System.Text.Json.Serialization;
    using System.Text.Json.Serialization.Converters;
    using System.Text.Json.Serialization.Metadata;
    using TallyConnector.Core.Converters.XMLConverterHelpers;
    using TallyConnector.Core.Models;
    using TallyConnector.Core.Models.Masters;
    using TallyConnector.Core.Models.Masters.CostCenter;
    using TallyConnector.Core.Models.Masters.Inventory;
    using TallyConnector.Core.Models.Masters.Payroll;

    internal partial class JsonContext : global::System.Text.Json.Serialization.JsonSerializerContext, global::System.Text.Json.Serialization.Metadata.IJsonTypeInfoResolver
    {
        /// <summary>
        /// Writes one BatchAllocations as a JSON object with eleven properties in a fixed order,
        /// which is the order they appear in the output. Strings go straight to the writer. Dates,
        /// due dates, amounts and quantities are serialized through the Default context's type
        /// infos, so those types' own handling decides their format.
        /// </summary>
        private void BatchAllocationsSerializeHandler(global::System.Text.Json.Utf8JsonWriter writer, global::TallyConnector.Core.Models.BatchAllocations value)
        {
            // A null instance becomes a JSON null rather than an empty object. This also covers
            // null elements reached from ListBatchAllocationsSerializeHandler.
            if (value == null)
            {
                writer.WriteNullValue();
                return;
            }

            writer.WriteStartObject();

    {
        // The name is written first and the value is serialized into the same writer right after
        // it, so the pair forms one property; any other write between them would break the object.
        writer.WritePropertyName(PropName_manufacturedOn);
                global::System.Text.Json.JsonSerializer.Serialize(writer, value.ManufacturedOn, Default.TallyDate);
    }
    {
        // If the string is null, Utf8JsonWriter.WriteString writes a JSON null, so empty string
        // fields are present as null rather than left out.
        writer.WriteString(PropName_trackingNo, value.TrackingNo);
    }
    {
        writer.WriteString(PropName_orderNo, value.OrderNo);
    }
    {
        writer.WriteString(PropName_godownName, value.GodownName);
    }
    {
        writer.WriteString(PropName_godownId, value.GodownId);
    }
    {
        writer.WriteString(PropName_batchName, value.BatchName);
    }
    {
        writer.WritePropertyName(PropName_orderDueDate);
                // OrderDueDate and ExpiryPeriod below both go through TallyDueDate, so they share
                // one output format.
                global::System.Text.Json.JsonSerializer.Serialize(writer, value.OrderDueDate, Default.TallyDueDate);
    }
    {
        writer.WritePropertyName(PropName_expiryPeriod);
                global::System.Text.Json.JsonSerializer.Serialize(writer, value.ExpiryPeriod, Default.TallyDueDate);
    }
    {
        writer.WritePropertyName(PropName_amount);
                global::System.Text.Json.JsonSerializer.Serialize(writer, value.Amount, Default.TallyAmount);
    }
    {
        writer.WritePropertyName(PropName_actualQuantity);
                // ActualQuantity and BilledQuantity both use the TallyQuantity type info.
                global::System.Text.Json.JsonSerializer.Serialize(writer, value.ActualQuantity, Default.TallyQuantity);
    }
    {
        writer.WritePropertyName(PropName_billedQuantity);
                global::System.Text.Json.JsonSerializer.Serialize(writer, value.BilledQuantity, Default.TallyQuantity);
    }

            writer.WriteEndObject();
        }
        /// <summary>
        /// Built on first read with the context's Options and stored in _ListBatchAllocations.
        /// Later reads return the cached, read-only instance.
        /// </summary>
        public global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<global::TallyConnector.Core.Models.BatchAllocations>> ListBatchAllocations
        {
            get => _ListBatchAllocations ??= Create_ListBatchAllocations(Options, makeReadOnly: true);
        }
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<global::TallyConnector.Core.Models.BatchAllocations>> Create_ListBatchAllocations(global::System.Text.Json.JsonSerializerOptions options, bool makeReadOnly)
        {
            global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<global::TallyConnector.Core.Models.BatchAllocations>> info = null;
            // The converter lookup runs only when the options hold converters. If one matches
            // List<BatchAllocations>, it replaces the collection metadata entirely, and
            // ListBatchAllocationsSerializeHandler is then not used for this type.
            if (options.Converters.Count > 0)
            {
                global::System.Text.Json.Serialization.JsonConverter? runtimeProvidedCustomConverter = GetRuntimeProvidedCustomConverter(options, typeof(global::System.Collections.Generic.List<global::TallyConnector.Core.Models.BatchAllocations>));
                if (runtimeProvidedCustomConverter != null)
                {
                    info = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateValueInfo<global::System.Collections.Generic.List<global::TallyConnector.Core.Models.BatchAllocations>>(options, runtimeProvidedCustomConverter);
                }
            }

            if (info == null)
            {
                // Collection metadata: ObjectCreator gives the empty list that deserialization
                // fills, and SerializeHandler gives the direct writer for serialization.
                var objectInfo = new global::System.Text.Json.Serialization.Metadata.JsonCollectionInfoValues<global::System.Collections.Generic.List<global::TallyConnector.Core.Models.BatchAllocations>>()
                {
                    ObjectCreator = static () => new global::System.Collections.Generic.List<global::TallyConnector.Core.Models.BatchAllocations>(),
                    NumberHandling = default,
                    SerializeHandler = ListBatchAllocationsSerializeHandler
                };

                info = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateListInfo<global::System.Collections.Generic.List<global::TallyConnector.Core.Models.BatchAllocations>, global::TallyConnector.Core.Models.BatchAllocations>(options, objectInfo);
            }

            // Freezing the info stops further changes once it is cached and shared. The public
            // getter always passes true, while a call with false returns an info that can still be
            // customised.
            if (makeReadOnly)
            {
                info.MakeReadOnly();
            }
            return info;
        }
        /// <summary>
        /// Writes the list as a JSON array, or as null when the list itself is null; an empty list
        /// gives [].
        /// </summary>
        private void ListBatchAllocationsSerializeHandler(global::System.Text.Json.Utf8JsonWriter writer, global::System.Collections.Generic.List<global::TallyConnector.Core.Models.BatchAllocations> value)
        {
            if (value == null)
            {
                writer.WriteNullValue();
                return;
            }

            writer.WriteStartArray();

            // An indexed loop over the List; every element, null or not, goes to
            // BatchAllocationsSerializeHandler, which decides what to write.
            for (int i = 0; i < value.Count; i++)
            {
                BatchAllocationsSerializeHandler(writer, value[i]);
            }

            writer.WriteEndArray();
        }
        /// <summary>
        /// Same lazy, cached pattern as ListBatchAllocations, stored in _CostCenterAllocations.
        /// </summary>
        public global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::TallyConnector.Core.Models.CostCenterAllocations> CostCenterAllocations
        {
            get => _CostCenterAllocations ??= Create_CostCenterAllocations(Options, makeReadOnly: true);
        }
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::TallyConnector.Core.Models.CostCenterAllocations> Create_CostCenterAllocations(global::System.Text.Json.JsonSerializerOptions options, bool makeReadOnly)
        {
            global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::TallyConnector.Core.Models.CostCenterAllocations> info = null;
            // As in the list case, a converter from the options for CostCenterAllocations takes
            // precedence over the object metadata built below.
            if (options.Converters.Count > 0)
            {
                global::System.Text.Json.Serialization.JsonConverter? runtimeProvidedCustomConverter = GetRuntimeProvidedCustomConverter(options, typeof(global::TallyConnector.Core.Models.CostCenterAllocations));
                if (runtimeProvidedCustomConverter != null)
                {
                    info = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateValueInfo<global::TallyConnector.Core.Models.CostCenterAllocations>(options, runtimeProvidedCustomConverter);
                }
            }

            if (info == null)
            {
                // Object metadata: the parameterless constructor creates instances, there is no
                // parameterized-constructor path, and the property list is built by
                // CostCenterAllocationsPropInit only when it is first needed.
                var objectInfo = new global::System.Text.Json.Serialization.Metadata.JsonObjectInfoValues<global::TallyConnector.Core.Models.CostCenterAllocations>
                {
                    ObjectCreator = static () => new global::TallyConnector.Core.Models.CostCenterAllocations(),
                    ObjectWithParameterizedConstructorCreator = null,
                    PropertyMetadataInitializer = _ => CostCenterAllocationsPropInit(options),
                    ConstructorParameterMetadataInitializer = null,
                    NumberHandling = default,
                    SerializeHandler = CostCenterAllocationsSerializeHandler
                };

                info = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateObjectInfo<global::TallyConnector.Core.Models.CostCenterAllocations>(options, objectInfo);
            }

            if (makeReadOnly)
            {
                info.MakeReadOnly();
            }
            return info;
        }
        /// <summary>
        /// Builds the five property descriptors for CostCenterAllocations. Name, CostCenterId and
        /// Amount have getters and setters. OtherFields and OtherAttributes are declared on
        /// TallyBaseObject, have no accessors and are marked to be ignored always, so they never
        /// reach JSON in either direction. The array size must match the number of descriptors
        /// filled in below.
        /// </summary>
        private static global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo[] CostCenterAllocationsPropInit(global::System.Text.Json.JsonSerializerOptions options)
        {
            var properties = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo[5];

            // Converter null leaves the string converter to the options. JsonPropertyName null
            // means the CLR name "Name" is used, subject to any naming policy in the options.
            var info0 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<global::System.String>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::TallyConnector.Core.Models.CostCenterAllocations),
                Converter = null,
                                Getter = static (obj) => ((global::TallyConnector.Core.Models.CostCenterAllocations)obj).Name!,
                Setter = static (obj, value) => ((global::TallyConnector.Core.Models.CostCenterAllocations)obj).Name = value!,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "Name",
                JsonPropertyName = null
            };

            properties[0] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<global::System.String>(options, info0);

            var info1 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<global::System.String>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::TallyConnector.Core.Models.CostCenterAllocations),
                Converter = null,
                                Getter = static (obj) => ((global::TallyConnector.Core.Models.CostCenterAllocations)obj).CostCenterId!,
                Setter = static (obj, value) => ((global::TallyConnector.Core.Models.CostCenterAllocations)obj).CostCenterId = value!,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "CostCenterId",
                JsonPropertyName = null
            };

            properties[1] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<global::System.String>(options, info1);

            // Amount is typed as TallyAmount. With Converter null, the converter comes from the
            // options, and so from any converter the options register for that type.
            var info2 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<global::TallyConnector.Core.Converters.XMLConverterHelpers.TallyAmount>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::TallyConnector.Core.Models.CostCenterAllocations),
                Converter = null,
                                Getter = static (obj) => ((global::TallyConnector.Core.Models.CostCenterAllocations)obj).Amount!,
                Setter = static (obj, value) => ((global::TallyConnector.Core.Models.CostCenterAllocations)obj).Amount = value!,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "Amount",
                JsonPropertyName = null
            };

            properties[2] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<global::TallyConnector.Core.Converters.XMLConverterHelpers.TallyAmount>(options, info2);

            // The ignore condition Always, with no getter or setter, keeps this XmlElement array
            // out of JSON. It is still listed so the metadata accounts for the inherited member.
            var info3 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<global::System.Xml.XmlElement[]>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::TallyConnector.Core.Models.TallyBaseObject),
                Converter = null,
                Getter = null,
                Setter = null,
                IgnoreCondition = global::System.Text.Json.Serialization.JsonIgnoreCondition.Always,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "OtherFields",
                JsonPropertyName = null
            };

            properties[3] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<global::System.Xml.XmlElement[]>(options, info3);

            // Treated the same way as OtherFields: the XmlAttribute array from TallyBaseObject is
            // always ignored.
            var info4 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<global::System.Xml.XmlAttribute[]>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::TallyConnector.Core.Models.TallyBaseObject),
                Converter = null,
                Getter = null,
                Setter = null,
                IgnoreCondition = global::System.Text.Json.Serialization.JsonIgnoreCondition.Always,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "OtherAttributes",
                JsonPropertyName = null
            };

            properties[4] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<global::System.Xml.XmlAttribute[]>(options, info4);

            return properties;
        }
        /// <summary>
        /// Direct writer for one CostCenterAllocations object. It writes only Name, CostCenterId
        /// and Amount, matching the three properties the metadata does not ignore.
        /// </summary>
        private void CostCenterAllocationsSerializeHandler(global::System.Text.Json.Utf8JsonWriter writer, global::TallyConnector.Core.Models.CostCenterAllocations value)
        {
            // Null becomes a JSON null, including null entries passed in from
            // ListCostCenterAllocationsSerializeHandler.
            if (value == null)
            {
                writer.WriteNullValue();
                return;
            }

            writer.WriteStartObject();

    {
        // A null Name or CostCenterId is written as a JSON null, not left out.
        writer.WriteString(PropName_name, value.Name);
    }
    {
        writer.WriteString(PropName_costCenterId, value.CostCenterId);
    }
    {
        writer.WritePropertyName(PropName_amount);
                // Amount uses the same TallyAmount type info as BatchAllocations, so amounts look
                // alike in both objects.
                global::System.Text.Json.JsonSerializer.Serialize(writer, value.Amount, Default.TallyAmount);
    }

            writer.WriteEndObject();
        }
        /// <summary>
        /// Cached in _ListCostCenterAllocations after the first read, and read-only from then on.
        /// </summary>
        public global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<global::TallyConnector.Core.Models.CostCenterAllocations>> ListCostCenterAllocations
        {
            get => _ListCostCenterAllocations ??= Create_ListCostCenterAllocations(Options, makeReadOnly: true);
        }
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<global::TallyConnector.Core.Models.CostCenterAllocations>> Create_ListCostCenterAllocations(global::System.Text.Json.JsonSerializerOptions options, bool makeReadOnly)
        {
            global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<global::TallyConnector.Core.Models.CostCenterAllocations>> info = null;
            // A converter found in the options for List<CostCenterAllocations> wins over the
            // collection metadata below.
            if (options.Converters.Count > 0)
            {
                global::System.Text.Json.Serialization.JsonConverter? runtimeProvidedCustomConverter = GetRuntimeProvidedCustomConverter(options, typeof(global::System.Collections.Generic.List<global::TallyConnector.Core.Models.CostCenterAllocations>));
                if (runtimeProvidedCustomConverter != null)
                {
                    info = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateValueInfo<global::System.Collections.Generic.List<global::TallyConnector.Core.Models.CostCenterAllocations>>(options, runtimeProvidedCustomConverter);
                }
            }

            if (info == null)
            {
                // ObjectCreator supplies an empty list for deserialization, and
                // ListCostCenterAllocationsSerializeHandler handles serialization.
                var objectInfo = new global::System.Text.Json.Serialization.Metadata.JsonCollectionInfoValues<global::System.Collections.Generic.List<global::TallyConnector.Core.Models.CostCenterAllocations>>()
                {
                    ObjectCreator = static () => new global::System.Collections.Generic.List<global::TallyConnector.Core.Models.CostCenterAllocations>(),
                    NumberHandling = default,
                    SerializeHandler = ListCostCenterAllocationsSerializeHandler
                };

                info = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateListInfo<global::System.Collections.Generic.List<global::TallyConnector.Core.Models.CostCenterAllocations>, global::TallyConnector.Core.Models.CostCenterAllocations>(options, objectInfo);
            }

            // The getter's makeReadOnly: true freezes the info before it is cached.
            if (makeReadOnly)
            {
                info.MakeReadOnly();
            }
            return info;
        }
        /// <summary>
        /// Writes the list as a JSON array, or null for a null list; for example, a list of two
        /// allocations gives an array of two objects in list order.
        /// </summary>
        private void ListCostCenterAllocationsSerializeHandler(global::System.Text.Json.Utf8JsonWriter writer, global::System.Collections.Generic.List<global::TallyConnector.Core.Models.CostCenterAllocations> value)
        {
            if (value == null)
            {
                writer.WriteNullValue();
                return;
            }

            writer.WriteStartArray();

            // Each element, null or not, is passed to CostCenterAllocationsSerializeHandler, which
            // writes null for null entries.
            for (int i = 0; i < value.Count; i++)
            {
                CostCenterAllocationsSerializeHandler(writer, value[i]);
            }

            writer.WriteEndArray();
        }
        /// <summary>
        /// Same lazy, cached pattern as the properties above, built by
        /// Create_CostCategoryAllocations from the context's Options and stored in
        /// _CostCategoryAllocations.
        /// </summary>
        public global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::TallyConnector.Core.Models.CostCategoryAllocations> CostCategoryAllocations
        {
            get => _CostCategoryAllocations ??= Create_CostCategoryAllocations(Options, makeReadOnly: true);
        }
    }
}
#pragma warning restore CS0219 // Variable is assigned but its value is never used
#pragma warning restore CS0162 // Remove unreachable code
#pragma warning restore IDE1006 // Naming Styles
