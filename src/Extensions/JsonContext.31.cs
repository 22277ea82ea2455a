/*
 * Turns Godown inventory records into JSON with a fixed field order, and supplies cached,
 * read-only type metadata for Godown arrays, lists and sequences and for StockCategory. Each
 * public metadata property builds its value once through a matching Create_ method. That method
 * uses a custom converter registered in Options if there is one; otherwise it wires in a handler
 * that writes straight to a Utf8JsonWriter. The three Godown collection handlers each write a JSON
 * array and pass every element to the single-object Godown handler, so a null element comes out as
 * JSON null.
 */
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Text.Json.Serialization.Metadata;
namespace TallyConnector.Core.Extensions
{
    internal partial class JsonContext : System.Text.Json.Serialization.JsonSerializerContext, System.Text.Json.Serialization.Metadata.IJsonTypeInfoResolver
    {
        /// <summary>
        /// Writes one Godown as a JSON object whose members always appear in this order, whatever
        /// their values. String members go through WriteString, which writes JSON null for a null
        /// string. Typed members first write their name and then hand the value to JsonSerializer
        /// with the matching metadata from Default.
        /// </summary>
        private void GodownSerializeHandler(Utf8JsonWriter writer, global::TallyConnector.Core.Models.Masters.Inventory.Godown value)
        {
            // A null Godown becomes a bare JSON null, not an empty object. The collection handlers
            // depend on this for null entries, so removing the check would make a null element
            // throw on the member reads below.
            if (value == null)
            {
                writer.WriteNullValue();
                return;
            }
            writer.WriteStartObject();
            writer.WriteString(PropName_oldName, value.OldName);
            writer.WriteString(PropName_name, value.Name);
            writer.WriteString(PropName_parent, value.Parent);
            writer.WriteString(PropName_parentId, value.ParentId);
            writer.WriteString(PropName_address, value.Address);
            writer.WriteString(PropName_pinCode, value.PinCode);
            writer.WriteString(PropName_phoneNumber, value.PhoneNumber);
            // The three yes/no flags are written through the TallyYesNo metadata rather than as
            // plain text, so that type's own JSON handling decides their form.
            writer.WritePropertyName(PropName_isExternal);
            JsonSerializer.Serialize<global::TallyConnector.Core.Converters.XMLConverterHelpers.TallyYesNo>(writer, value.IsExternal, Default.TallyYesNo);
            writer.WritePropertyName(PropName_isInternal);
            JsonSerializer.Serialize<global::TallyConnector.Core.Converters.XMLConverterHelpers.TallyYesNo>(writer, value.IsInternal, Default.TallyYesNo);
            writer.WritePropertyName(PropName_canDelete);
            JsonSerializer.Serialize<global::TallyConnector.Core.Converters.XMLConverterHelpers.TallyYesNo>(writer, value.CanDelete, Default.TallyYesNo);
            writer.WriteString(PropName_alias, value.Alias);
            writer.WritePropertyName(PropName_masterId);
            // MasterId and AlterId use nullable-int metadata: a value of 42 is written as the
            // number 42, and a missing value as null.
            JsonSerializer.Serialize<int?>(writer, value.MasterId, Default.NullableInt32);
            writer.WriteString(PropName_guid, value.GUID);
            writer.WriteString(PropName_remoteId, value.RemoteId);
            writer.WritePropertyName(PropName_alterId);
            JsonSerializer.Serialize<int?>(writer, value.AlterId, Default.NullableInt32);
            writer.WriteEndObject();
        }

        /// <summary>
        /// The metadata is built on first access and stored in the backing field, so later reads
        /// return the same frozen instance. The ??= assignment is not synchronized, so threads
        /// racing on first access may each build one.
        /// </summary>
        public JsonTypeInfo<global::TallyConnector.Core.Models.Masters.Inventory.Godown[]> GodownArray =>
            _GodownArray ??= Create_GodownArray(Options, makeReadOnly: true);

        private JsonTypeInfo<global::TallyConnector.Core.Models.Masters.Inventory.Godown[]> Create_GodownArray(JsonSerializerOptions options, bool makeReadOnly)
        {
            JsonTypeInfo<global::TallyConnector.Core.Models.Masters.Inventory.Godown[]> jsonTypeInfo;
            JsonConverter runtimeConverter;
            // Checking Converters.Count first skips the converter lookup when none are registered.
            // If a registered converter handles Godown[], it wins: the metadata just wraps that
            // converter, and GodownArraySerializeHandler is never used.
            if (options.Converters.Count > 0 && (runtimeConverter = GetRuntimeProvidedCustomConverter(options, typeof(global::TallyConnector.Core.Models.Masters.Inventory.Godown[]))) != null)
            {
                jsonTypeInfo = JsonMetadataServices.CreateValueInfo<global::TallyConnector.Core.Models.Masters.Inventory.Godown[]>(options, runtimeConverter);
            }
            else
            {
                // No creator is supplied for an array, because a plain array has no parameterless
                // constructor; CreateArrayInfo is given only the number handling and the write
                // handler.
                var objectInfo = new JsonCollectionInfoValues<global::TallyConnector.Core.Models.Masters.Inventory.Godown[]>
                {
                    ObjectCreator = null,
                    NumberHandling = JsonNumberHandling.Strict,
                    SerializeHandler = GodownArraySerializeHandler
                };
                jsonTypeInfo = JsonMetadataServices.CreateArrayInfo<global::TallyConnector.Core.Models.Masters.Inventory.Godown>(options, objectInfo);
            }

            // Freezing the metadata stops anyone from changing it after it is cached and shared.
            // Every public property here passes true.
            if (makeReadOnly)
            {
                jsonTypeInfo.MakeReadOnly();
            }

            return jsonTypeInfo;
        }

        /// <summary>
        /// Writes a Godown array as a JSON array. A null array becomes null and an empty one
        /// becomes [].
        /// </summary>
        private void GodownArraySerializeHandler(Utf8JsonWriter writer, global::TallyConnector.Core.Models.Masters.Inventory.Godown[] value)
        {
            if (value == null)
            {
                writer.WriteNullValue();
                return;
            }
            writer.WriteStartArray();
            // An index loop over the array's elements, in order. A null element is written as null
            // by GodownSerializeHandler.
            for (int i = 0; i < value.Length; i++)
            {
                GodownSerializeHandler(writer, value[i]);
            }
            writer.WriteEndArray();
        }

        public JsonTypeInfo<global::System.Collections.Generic.List<global::TallyConnector.Core.Models.Masters.Inventory.Godown>> ListGodown =>
            _ListGodown ??= Create_ListGodown(Options, makeReadOnly: true);

        private JsonTypeInfo<global::System.Collections.Generic.List<global::TallyConnector.Core.Models.Masters.Inventory.Godown>> Create_ListGodown(JsonSerializerOptions options, bool makeReadOnly)
        {
            JsonTypeInfo<global::System.Collections.Generic.List<global::TallyConnector.Core.Models.Masters.Inventory.Godown>> jsonTypeInfo;
            JsonConverter runtimeConverter;
            // Same precedence as for arrays: a converter registered in Options for List<Godown>
            // replaces the handler below.
            if (options.Converters.Count > 0 && (runtimeConverter = GetRuntimeProvidedCustomConverter(options, typeof(global::System.Collections.Generic.List<global::TallyConnector.Core.Models.Masters.Inventory.Godown>))) != null)
            {
                jsonTypeInfo = JsonMetadataServices.CreateValueInfo<global::System.Collections.Generic.List<global::TallyConnector.Core.Models.Masters.Inventory.Godown>>(options, runtimeConverter);
            }
            else
            {
                var objectInfo = new JsonCollectionInfoValues<global::System.Collections.Generic.List<global::TallyConnector.Core.Models.Masters.Inventory.Godown>>
                {
                    // Lists need a creator so that reading JSON can make a new empty list and add
                    // elements to it. The lambda is static because it captures nothing.
                    ObjectCreator = static () => new global::System.Collections.Generic.List<global::TallyConnector.Core.Models.Masters.Inventory.Godown>(),
                    NumberHandling = JsonNumberHandling.Strict,
                    SerializeHandler = ListGodownSerializeHandler
                };
                jsonTypeInfo = JsonMetadataServices.CreateListInfo<global::System.Collections.Generic.List<global::TallyConnector.Core.Models.Masters.Inventory.Godown>, global::TallyConnector.Core.Models.Masters.Inventory.Godown>(options, objectInfo);
            }

            if (makeReadOnly)
            {
                jsonTypeInfo.MakeReadOnly();
            }

            return jsonTypeInfo;
        }

        /// <summary>
        /// Writes a List&lt;Godown&gt; in list order. It follows the same null and empty rules as
        /// the array handler.
        /// </summary>
        private void ListGodownSerializeHandler(Utf8JsonWriter writer, global::System.Collections.Generic.List<global::TallyConnector.Core.Models.Masters.Inventory.Godown> value)
        {
            if (value == null)
            {
                writer.WriteNullValue();
                return;
            }
            writer.WriteStartArray();
            // Count is read again on each pass, so changing the list from another thread during
            // writing would change how many elements are written.
            for (int i = 0; i < value.Count; i++)
            {
                GodownSerializeHandler(writer, value[i]);
            }
            writer.WriteEndArray();
        }

        public JsonTypeInfo<global::System.Collections.Generic.IEnumerable<global::TallyConnector.Core.Models.Masters.Inventory.Godown>> IEnumerableGodown =>
            _IEnumerableGodown ??= Create_IEnumerableGodown(Options, makeReadOnly: true);

        private JsonTypeInfo<global::System.Collections.Generic.IEnumerable<global::TallyConnector.Core.Models.Masters.Inventory.Godown>> Create_IEnumerableGodown(JsonSerializerOptions options, bool makeReadOnly)
        {
            JsonTypeInfo<global::System.Collections.Generic.IEnumerable<global::TallyConnector.Core.Models.Masters.Inventory.Godown>> jsonTypeInfo;
            JsonConverter runtimeConverter;
            if (options.Converters.Count > 0 && (runtimeConverter = GetRuntimeProvidedCustomConverter(options, typeof(global::System.Collections.Generic.IEnumerable<global::TallyConnector.Core.Models.Masters.Inventory.Godown>))) != null)
            {
                jsonTypeInfo = JsonMetadataServices.CreateValueInfo<global::System.Collections.Generic.IEnumerable<global::TallyConnector.Core.Models.Masters.Inventory.Godown>>(options, runtimeConverter);
            }
            else
            {
                var objectInfo = new JsonCollectionInfoValues<global::System.Collections.Generic.IEnumerable<global::TallyConnector.Core.Models.Masters.Inventory.Godown>>
                {
                    // IEnumerable<Godown> is an interface and cannot be created directly, so no
                    // creator is given here.
                    ObjectCreator = null,
                    NumberHandling = JsonNumberHandling.Strict,
                    SerializeHandler = IEnumerableGodownSerializeHandler
                };
                jsonTypeInfo = JsonMetadataServices.CreateIEnumerableInfo<global::System.Collections.Generic.IEnumerable<global::TallyConnector.Core.Models.Masters.Inventory.Godown>, global::TallyConnector.Core.Models.Masters.Inventory.Godown>(options, objectInfo);
            }

            if (makeReadOnly)
            {
                jsonTypeInfo.MakeReadOnly();
            }

            return jsonTypeInfo;
        }

        /// <summary>
        /// Accepts any Godown sequence, including lazily computed ones, and writes it as a JSON
        /// array.
        /// </summary>
        private void IEnumerableGodownSerializeHandler(Utf8JsonWriter writer, global::System.Collections.Generic.IEnumerable<global::TallyConnector.Core.Models.Masters.Inventory.Godown> value)
        {
            if (value == null)
            {
                writer.WriteNullValue();
                return;
            }
            writer.WriteStartArray();
            // The sequence is enumerated exactly once, while writing. If a lazy sequence throws
            // partway through, the exception propagates and the writer is left inside an
            // unfinished array.
            foreach (global::TallyConnector.Core.Models.Masters.Inventory.Godown item in value)
            {
                GodownSerializeHandler(writer, item);
            }
            writer.WriteEndArray();
        }

        /// <summary>
        /// StockCategory metadata follows the same lazy, cached, frozen pattern as the Godown
        /// collections.
        /// </summary>
        public JsonTypeInfo<global::TallyConnector.Core.Models.Masters.Inventory.StockCategory> StockCategory =>
            _StockCategory ??= Create_StockCategory(Options, makeReadOnly: true);

        private JsonTypeInfo<global::TallyConnector.Core.Models.Masters.Inventory.StockCategory> Create_StockCategory(JsonSerializerOptions options, bool makeReadOnly)
        {
            JsonTypeInfo<global::TallyConnector.Core.Models.Masters.Inventory.StockCategory> jsonTypeInfo;
            JsonConverter runtimeConverter;
            if (options.Converters.Count > 0 && (runtimeConverter = GetRuntimeProvidedCustomConverter(options, typeof(global::TallyConnector.Core.Models.Masters.Inventory.StockCategory))) != null)
            {
                jsonTypeInfo = JsonMetadataServices.CreateValueInfo<global::TallyConnector.Core.Models.Masters.Inventory.StockCategory>(options, runtimeConverter);
            }
            else
            {
                // Object metadata: instances come from the parameterless constructor, and no
                // parameterized-constructor path is set. StockCategorySerializeHandler provides
                // the direct write path.
                var objectInfo = new JsonObjectInfoValues<global::TallyConnector.Core.Models.Masters.Inventory.StockCategory>()
                {
                    ObjectCreator = static () => new global::TallyConnector.Core.Models.Masters.Inventory.StockCategory(),
                    ObjectWithParameterizedConstructorCreator = null,
                    PropertyMetadataInitializer = _ => StockCategoryPropInit(options),
                    ConstructorParameterMetadataInitializer = null,
                    NumberHandling = JsonNumberHandling.Strict,
                    SerializeHandler = StockCategorySerializeHandler
                };
                // CreateObjectInfo joins the creator, property initializer and write handler into
                // one metadata object, which is then frozen if makeReadOnly is true.
                jsonTypeInfo = JsonMetadataServices.CreateObjectInfo<global::TallyConnector.Core.Models.Masters.Inventory.StockCategory>(options, objectInfo);
            }

            if (makeReadOnly)
            {
                jsonTypeInfo.MakeReadOnly();
            }

            return jsonTypeInfo;
        }
    }
}
