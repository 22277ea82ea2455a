/*
 * Provides System.Text.Json metadata and direct write paths for the inventory StockGroup type, its
 * array, List and IEnumerable forms, the ComponentType enum and the ComponentsItem object. Each
 * public property builds its JsonTypeInfo from the context's Options on first read, caches it in a
 * backing field and freezes it with MakeReadOnly. Each Create_ method first asks
 * GetRuntimeProvidedCustomConverter for a converter registered in the options and, when one is
 * found, wraps that converter instead of the built-in metadata. The three collection handlers all
 * pass each element to StockGroupSerializeHandler, so one method decides the JSON shape of a stock
 * group.
 */
#nullable disable
using System.Collections.Generic;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Text.Json.Serialization.Metadata;
using TallyConnector.Core.Models.Masters.Inventory;
namespace TallyConnector.Core.Extensions
{
    internal partial class JsonContext : JsonSerializerContext, IJsonTypeInfoResolver
    {
        /// <summary>
        /// Writes the group as a flat JSON object with properties in a fixed order, using the
        /// PropName_ names held elsewhere in the context. String properties go straight through
        /// WriteString. IsAddable, GSTDetails, MasterId and AlterId each need their own metadata or
        /// handler, so for those the property name is written first and the value after it.
        /// </summary>
        private void StockGroupSerializeHandler(Utf8JsonWriter writer, StockGroup value)
        {
            // A null group is written as JSON null. This is also how null elements inside any of
            // the three collections are written.
            if (value == null)
            {
                writer.WriteNullValue();
                return;
            }
            writer.WriteStartObject();
            writer.WriteString(PropName_name, value.Name);
            writer.WriteString(PropName_parent, value.Parent);
            writer.WriteString(PropName_parentId, value.ParentId);
            writer.WritePropertyName(PropName_isAddable);
            // IsAddable is written through the TallyYesNo type info rather than directly, so its
            // JSON form is whatever that metadata's converter produces.
            JsonSerializer.Serialize(writer, value.IsAddable, Default.TallyYesNo);
            writer.WriteString(PropName_gstApplicability, value.GSTApplicability);
            writer.WriteString(PropName_baseUnit, value.BaseUnit);
            writer.WriteString(PropName_alias, value.Alias);
            writer.WritePropertyName(PropName_gstDetails);
            // The GST detail list is written into the same writer by its own handler, so it
            // appears inline as the value of the gstDetails property.
            ListGSTDetailSerializeHandler(writer, value.GSTDetails);
            writer.WritePropertyName(PropName_masterId);
            // MasterId and AlterId go through the NullableInt32 metadata, so a null id is still
            // written as a property, with a null value.
            JsonSerializer.Serialize(writer, value.MasterId, Default.NullableInt32);
            writer.WriteString(PropName_guid, value.GUID);
            writer.WriteString(PropName_remoteId, value.RemoteId);
            writer.WritePropertyName(PropName_alterId);
            JsonSerializer.Serialize(writer, value.AlterId, Default.NullableInt32);
            writer.WriteEndObject();
        }

        /// <summary>
        /// On the first read the info is built and stored; later reads return the same instance.
        /// Nothing synchronises that first read, so two concurrent first reads may each build an
        /// instance, and the last one stored is kept.
        /// </summary>
        public JsonTypeInfo<StockGroup[]> StockGroupArray => this._StockGroupArray ?? (this._StockGroupArray = this.Create_StockGroupArray(base.Options, true));

        private JsonTypeInfo<StockGroup[]> Create_StockGroupArray(JsonSerializerOptions options, bool makeReadOnly)
        {
            JsonTypeInfo<StockGroup[]> jsonTypeInfo = null;

            JsonConverter runtimeProvidedCustomConverter;

            // The Count check skips the converter lookup when the options hold no converters. A
            // converter that matches StockGroup[] takes precedence over the built-in array
            // handling below.
            if (options.Converters.Count > 0 && (runtimeProvidedCustomConverter = GetRuntimeProvidedCustomConverter(options, typeof(StockGroup[]))) != null)
            {
                jsonTypeInfo = JsonMetadataServices.CreateValueInfo<StockGroup[]>(options, runtimeProvidedCustomConverter);
            }
            else
            {
                JsonCollectionInfoValues<StockGroup[]> jsonCollectionInfoValues = new JsonCollectionInfoValues<StockGroup[]>
                {
                    ObjectCreator = null,

                    NumberHandling = default(JsonNumberHandling),

                    SerializeHandler = this.StockGroupArraySerializeHandler
                };

                // Without a custom converter, the array metadata is built around
                // StockGroupArraySerializeHandler as the writer.
                jsonTypeInfo = JsonMetadataServices.CreateArrayInfo<StockGroup>(options, jsonCollectionInfoValues);
            }

            // The properties always pass true here, so the cached info cannot be changed after it
            // is handed out.
            if (makeReadOnly)
            {
                jsonTypeInfo.MakeReadOnly();
            }

            return jsonTypeInfo;
        }

        private void StockGroupArraySerializeHandler(Utf8JsonWriter writer, StockGroup[] value)
        {
            if (value == null)
            {
                writer.WriteNullValue();
            }
            else
            {
                writer.WriteStartArray();

                // Elements are written in index order, and a null element becomes null. For
                // example, [g, null] is written as [{...}, null].
                for (int i = 0; i < value.Length; i++)
                {
                    StockGroupSerializeHandler(writer, value[i]);
                }

                writer.WriteEndArray();
            }
        }

        public JsonTypeInfo<List<StockGroup>> ListStockGroup => this._ListStockGroup ?? (this._ListStockGroup = this.Create_ListStockGroup(base.Options, true));

        private JsonTypeInfo<List<StockGroup>> Create_ListStockGroup(JsonSerializerOptions options, bool makeReadOnly)
        {
            JsonTypeInfo<List<StockGroup>> jsonTypeInfo = null;

            JsonConverter runtimeProvidedCustomConverter;

            if (options.Converters.Count > 0 && (runtimeProvidedCustomConverter = GetRuntimeProvidedCustomConverter(options, typeof(List<StockGroup>))) != null)
            {
                jsonTypeInfo = JsonMetadataServices.CreateValueInfo<List<StockGroup>>(options, runtimeProvidedCustomConverter);
            }
            else
            {
                // The List form supplies a parameterless creator, so reading can start from an
                // empty list and add items to it.
                JsonCollectionInfoValues<List<StockGroup>> jsonCollectionInfoValues = new JsonCollectionInfoValues<List<StockGroup>>
                {
                    ObjectCreator = () => new List<StockGroup>(),

                    NumberHandling = default(JsonNumberHandling),

                    SerializeHandler = this.ListStockGroupSerializeHandler
                };

                jsonTypeInfo = JsonMetadataServices.CreateListInfo<List<StockGroup>, StockGroup>(options, jsonCollectionInfoValues);
            }

            if (makeReadOnly)
            {
                jsonTypeInfo.MakeReadOnly();
            }

            return jsonTypeInfo;
        }

        private void ListStockGroupSerializeHandler(Utf8JsonWriter writer, List<StockGroup> value)
        {
            if (value == null)
            {
                writer.WriteNullValue();
            }
            else
            {
                writer.WriteStartArray();

                // The loop reads Count on each pass and indexes the list directly. An empty list
                // produces [].
                for (int i = 0; i < value.Count; i++)
                {
                    StockGroupSerializeHandler(writer, value[i]);
                }

                writer.WriteEndArray();
            }
        }

        public JsonTypeInfo<IEnumerable<StockGroup>> IEnumerableStockGroup => this._IEnumerableStockGroup ?? (this._IEnumerableStockGroup = this.Create_IEnumerableStockGroup(base.Options, true));

        private JsonTypeInfo<IEnumerable<StockGroup>> Create_IEnumerableStockGroup(JsonSerializerOptions options, bool makeReadOnly)
        {
            JsonTypeInfo<IEnumerable<StockGroup>> jsonTypeInfo = null;

            JsonConverter runtimeProvidedCustomConverter;

            if (options.Converters.Count > 0 && (runtimeProvidedCustomConverter = GetRuntimeProvidedCustomConverter(options, typeof(IEnumerable<StockGroup>))) != null)
            {
                jsonTypeInfo = JsonMetadataServices.CreateValueInfo<IEnumerable<StockGroup>>(options, runtimeProvidedCustomConverter);
            }
            else
            {
                // No creator is given because the declared type is an interface, which cannot be
                // instantiated directly.
                JsonCollectionInfoValues<IEnumerable<StockGroup>> jsonCollectionInfoValues = new JsonCollectionInfoValues<IEnumerable<StockGroup>>
                {
                    ObjectCreator = null,

                    NumberHandling = default(JsonNumberHandling),

                    SerializeHandler = this.IEnumerableStockGroupSerializeHandler
                };

                jsonTypeInfo = JsonMetadataServices.CreateIEnumerableInfo<IEnumerable<StockGroup>, StockGroup>(options, jsonCollectionInfoValues);
            }

            if (makeReadOnly)
            {
                jsonTypeInfo.MakeReadOnly();
            }

            return jsonTypeInfo;
        }

        private void IEnumerableStockGroupSerializeHandler(Utf8JsonWriter writer, IEnumerable<StockGroup> value)
        {
            if (value == null)
            {
                writer.WriteNullValue();
            }
            else
            {
                writer.WriteStartArray();

                // The sequence is enumerated once, while it is being written, so a lazy sequence
                // runs at serialization time. An empty sequence produces [].
                foreach (StockGroup item in value)
                {
                    StockGroupSerializeHandler(writer, item);
                }

                writer.WriteEndArray();
            }
        }

        public JsonTypeInfo<ComponentType> ComponentType => this._ComponentType ?? (this._ComponentType = this.Create_ComponentType(base.Options, true));

        private JsonTypeInfo<ComponentType> Create_ComponentType(JsonSerializerOptions options, bool makeReadOnly)
        {
            JsonTypeInfo<ComponentType> jsonTypeInfo = null;

            JsonConverter runtimeProvidedCustomConverter;

            // As with the collections, a converter registered for ComponentType in the options
            // replaces the default handling.
            if (options.Converters.Count > 0 && (runtimeProvidedCustomConverter = GetRuntimeProvidedCustomConverter(options, typeof(ComponentType))) != null)
            {
                jsonTypeInfo = JsonMetadataServices.CreateValueInfo<ComponentType>(options, runtimeProvidedCustomConverter);
            }
            else
            {
                // Otherwise, GetEnumConverter supplies the standard enum conversion for
                // ComponentType under these options.
                jsonTypeInfo = JsonMetadataServices.CreateValueInfo<ComponentType>(options, JsonMetadataServices.GetEnumConverter<ComponentType>(options));
            }

            if (makeReadOnly)
            {
                jsonTypeInfo.MakeReadOnly();
            }

            return jsonTypeInfo;
        }

        public JsonTypeInfo<ComponentsItem> ComponentsItem => this._ComponentsItem ?? (this._ComponentsItem = this.Create_ComponentsItem(base.Options, true));

        private JsonTypeInfo<ComponentsItem> Create_ComponentsItem(JsonSerializerOptions options, bool makeReadOnly)
        {
            JsonTypeInfo<ComponentsItem> jsonTypeInfo = null;

            JsonConverter runtimeProvidedCustomConverter;

            if (options.Converters.Count > 0 && (runtimeProvidedCustomConverter = GetRuntimeProvidedCustomConverter(options, typeof(ComponentsItem))) != null)
            {
                jsonTypeInfo = JsonMetadataServices.CreateValueInfo<ComponentsItem>(options, runtimeProvidedCustomConverter);
            }
            else
            {
                // ComponentsItem is described as an object built through its parameterless
                // constructor. No parameterized-constructor path is given.
                JsonObjectInfoValues<ComponentsItem> jsonObjectInfoValues = new JsonObjectInfoValues<ComponentsItem>
                {
                    ObjectCreator = () => new ComponentsItem(),

                    ObjectWithParameterizedConstructorCreator = null,

                    PropertyMetadataInitializer = (JsonSerializerContext _) => ComponentsItemPropInit(options),

                    ConstructorParameterMetadataInitializer = null,

                    NumberHandling = default(JsonNumberHandling),

                    SerializeHandler = this.ComponentsItemSerializeHandler
                };

                jsonTypeInfo = JsonMetadataServices.CreateObjectInfo<ComponentsItem>(options, jsonObjectInfoValues);
            }

            if (makeReadOnly)
            {
                jsonTypeInfo.MakeReadOnly();
            }

            return jsonTypeInfo;
        }
    }
}
