/*
 * Serializes InventoryAllocations and lists of them to JSON, and builds the cached JsonTypeInfo
 * metadata for those lists and for VoucherLedger. Each public type-info property builds its
 * metadata once from the context's Options and keeps it in a backing field. A custom converter
 * registered in those options for the type takes priority. Otherwise the metadata points at the
 * serialize handlers here. The list handler loops over elements and hands each one to the element
 * handler. The element handler writes fixed properties and passes Tally-specific values and nested
 * collections to other type infos and handlers.
 */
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

namespace TallyConnector.Core.Extensions
{
    internal partial class JsonContext : global::System.Text.Json.Serialization.JsonSerializerContext
    {
        /// <summary>
        /// Writes one allocation as a JSON object, with properties always emitted in this fixed
        /// order, and is called for each element by the list handler below.
        /// </summary>
        private void InventoryAllocationsSerializeHandler(Utf8JsonWriter writer, global::TallyConnector.Core.Models.InventoryAllocations value)
        {
            // A null allocation becomes a bare JSON null with no object, so null list elements
            // keep their place in the array.
            if (value == null)
            {
                writer.WriteNullValue();
                return;
            }
            writer.WriteStartObject();

            // Each property name is written before its value because the value writers that follow
            // emit only a value.
            writer.WritePropertyName(PropName_userDescriptions);
            ListStringSerializeHandler(writer, value.UserDescriptions);
            // IndexNumber is written as a JSON number, while the name and id fields are written as
            // strings.
            writer.WriteNumber(PropName_indexNumber, value.IndexNumber);
            writer.WriteString(PropName_stockItemName, value.StockItemName);
            writer.WriteString(PropName_stockItemId, value.StockItemId);
            writer.WriteString(PropName_bomName, value.BOMName);
            writer.WritePropertyName(PropName_isScrap);
            // Tally-specific values go through JsonSerializer with type infos taken from Default,
            // so the converters behind those type infos decide their JSON form, not this method.
            global::System.Text.Json.JsonSerializer.Serialize(writer, value.IsScrap, Default.TallyYesNo);
            writer.WritePropertyName(PropName_rate);
            global::System.Text.Json.JsonSerializer.Serialize(writer, value.Rate, Default.TallyRate);
            writer.WritePropertyName(PropName_actualQuantity);
            global::System.Text.Json.JsonSerializer.Serialize(writer, value.ActualQuantity, Default.TallyQuantity);
            writer.WritePropertyName(PropName_billedQuantity);
            global::System.Text.Json.JsonSerializer.Serialize(writer, value.BilledQuantity, Default.TallyQuantity);
            writer.WritePropertyName(PropName_amount);
            global::System.Text.Json.JsonSerializer.Serialize(writer, value.Amount, Default.TallyAmount);
            // Nested collections are passed to this context's list handlers, which write the
            // array, or whatever they produce for null, under the name just written.
            writer.WritePropertyName(PropName_batchAllocations);
            ListBatchAllocationsSerializeHandler(writer, value.BatchAllocations);
            writer.WritePropertyName(PropName_costCategoryAllocations);
            ListCostCategoryAllocationsSerializeHandler(writer, value.CostCategoryAllocations);
            writer.WriteEndObject();
        }

        /// <summary>
        /// The <see cref="JsonTypeInfo"/> for <see cref="global::System.Collections.Generic.List{TallyConnector.Core.Models.InventoryAllocations}"/>.
        /// </summary>
        public global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<global::TallyConnector.Core.Models.InventoryAllocations>> ListInventoryAllocations
        {
            // The first read builds the metadata with the context's Options and freezes it; later
            // reads return the cached instance from the backing field.
            get => _ListInventoryAllocations ??= Create_ListInventoryAllocations(Options, makeReadOnly: true);
        }

        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<global::TallyConnector.Core.Models.InventoryAllocations>> Create_ListInventoryAllocations(global::System.Text.Json.JsonSerializerOptions options, bool makeReadOnly)
        {
            global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<global::TallyConnector.Core.Models.InventoryAllocations>> jsonTypeInfo = null;
            global::System.Text.Json.Serialization.JsonConverter customConverter;
            // The Count check skips the converter lookup when no converters are registered. When a
            // converter for List<InventoryAllocations> is found, it is wrapped as value info and
            // the handler below is not used.
            if (options.Converters.Count > 0 && (customConverter = GetRuntimeProvidedCustomConverter(options, typeof(global::System.Collections.Generic.List<global::TallyConnector.Core.Models.InventoryAllocations>))) != null)
            {
                jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateValueInfo<global::System.Collections.Generic.List<global::TallyConnector.Core.Models.InventoryAllocations>>(options, customConverter);
            }
            else
            {
                // ObjectCreator supplies an empty list when deserializing, and SerializeHandler
                // sends serialization to the loop below.
                global::System.Text.Json.Serialization.Metadata.JsonCollectionInfoValues<global::System.Collections.Generic.List<global::TallyConnector.Core.Models.InventoryAllocations>> collectionInfo = new()
                {
                    ObjectCreator = static () => new global::System.Collections.Generic.List<global::TallyConnector.Core.Models.InventoryAllocations>(),

                    NumberHandling = global::System.Text.Json.Serialization.JsonNumberHandling.Strict,

                    SerializeHandler = ListInventoryAllocationsSerializeHandler,
                };
                jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateListInfo<global::System.Collections.Generic.List<global::TallyConnector.Core.Models.InventoryAllocations>, global::TallyConnector.Core.Models.InventoryAllocations>(options, collectionInfo);
            }

            // The property getter passes true, so cached metadata is frozen and later changes to
            // it are rejected.
            if (makeReadOnly)
            {
                jsonTypeInfo.MakeReadOnly();
            }

            return jsonTypeInfo;
        }

        /// <summary>
        /// Writes the list as a JSON array; a null list becomes JSON null rather than an empty
        /// array.
        /// </summary>
        private void ListInventoryAllocationsSerializeHandler(Utf8JsonWriter writer, global::System.Collections.Generic.List<global::TallyConnector.Core.Models.InventoryAllocations> value)
        {
            if (value == null)
            {
                writer.WriteNullValue();
                return;
            }

            writer.WriteStartArray();
            // Count is read once before the loop. For example, a list of three allocations yields
            // an array of three objects, with null elements written as null.
            int count = value.Count;
            for (int i = 0; i < count; i++)
            {
                InventoryAllocationsSerializeHandler(writer, value[i]);
            }

            writer.WriteEndArray();
        }

        /// <summary>
        /// The <see cref="JsonTypeInfo"/> for <see cref="global::TallyConnector.Core.Models.VoucherLedger"/>.
        /// </summary>
        public global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::TallyConnector.Core.Models.VoucherLedger> VoucherLedger
        {
            // Uses the same lazy, cached and frozen pattern as ListInventoryAllocations.
            get => _VoucherLedger ??= Create_VoucherLedger(Options, makeReadOnly: true);
        }

        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::TallyConnector.Core.Models.VoucherLedger> Create_VoucherLedger(global::System.Text.Json.JsonSerializerOptions options, bool makeReadOnly)
        {
            global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::TallyConnector.Core.Models.VoucherLedger> jsonTypeInfo = null;
            global::System.Text.Json.Serialization.JsonConverter customConverter;
            // A converter registered in the options for VoucherLedger replaces the object metadata
            // built below.
            if (options.Converters.Count > 0 && (customConverter = GetRuntimeProvidedCustomConverter(options, typeof(global::TallyConnector.Core.Models.VoucherLedger))) != null)
            {
                jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateValueInfo<global::TallyConnector.Core.Models.VoucherLedger>(options, customConverter);
            }
            else
            {
                // Property metadata is supplied lazily through VoucherLedgerPropInit with the same
                // options. With no parameterized constructor, instances are created through the
                // parameterless ObjectCreator.
                global::System.Text.Json.Serialization.Metadata.JsonObjectInfoValues<global::TallyConnector.Core.Models.VoucherLedger> objectInfo = new()
                {
                    ObjectCreator = static () => new global::TallyConnector.Core.Models.VoucherLedger(),
                    ObjectWithParameterizedConstructorCreator = null,
                    PropertyMetadataInitializer = _ => VoucherLedgerPropInit(options),
                    ConstructorParameterMetadataInitializer = null,
                    NumberHandling = global::System.Text.Json.Serialization.JsonNumberHandling.Strict,

                    SerializeHandler = VoucherLedgerSerializeHandler
                };

                // The resulting object info uses VoucherLedgerSerializeHandler for writing and the
                // property metadata for reading.
                jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateObjectInfo<global::TallyConnector.Core.Models.VoucherLedger>(options, objectInfo);
            }

            if (makeReadOnly)
            {
                jsonTypeInfo.MakeReadOnly();
            }

            return jsonTypeInfo;
        }
    }
}
