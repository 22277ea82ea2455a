/*
 * Writes cost categories to JSON and supplies the serializer metadata for cost category arrays,
 * lists and sequences, and for cost centres. Each public type-info property builds its metadata
 * once through a Create_ method, stores it in a backing field and returns it locked. Each Create_
 * method first asks the options for a registered converter for that exact type and wraps it if one
 * exists. Otherwise it builds collection or object metadata wired to a handler in this class. All
 * three collection handlers pass every element to CostCategorySerializeHandler, so the fields and
 * their order for a category are defined in one place.
 */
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
    partial class JsonContext : System.Text.Json.Serialization.JsonSerializerContext
    {
        /// <summary>
        /// Writes one category as a JSON object whose property order is the order of the calls
        /// below. Key names come from the shared PropName_ fields, so renaming output keys means
        /// changing those fields, not this method. Collection handlers call this directly for each
        /// element, so it must leave the writer at the depth it found it: exactly one start object
        /// and one end object.
        /// </summary>
        private void CostCategorySerializeHandler(Utf8JsonWriter writer, TallyConnector.Core.Models.Masters.CostCenter.CostCategory? value)
        {
            // A null category, including a null element inside an array or list, becomes the JSON
            // literal null instead of an object, so an array holding one category and one null is
            // written as [{...},null].
            if (value == null)
            {
                writer.WriteNullValue();
                return;
            }

            writer.WriteStartObject();

            // WriteString writes null for a null Name, Alias, GUID or RemoteId, so these keys
            // appear in every written object even when the values are missing.
            writer.WriteString(PropName_name, value.Name);
            // The two allocate flags are not written as plain booleans but go through the Default
            // context's TallyYesNo metadata, which decides their JSON form. WritePropertyName must
            // come first because Serialize writes only a value, never a key.
            writer.WritePropertyName(PropName_allocateRevenue);
            global::System.Text.Json.JsonSerializer.Serialize(writer, value.AllocateRevenue, Default.TallyYesNo);
            writer.WritePropertyName(PropName_allocateNonRevenue);
            global::System.Text.Json.JsonSerializer.Serialize(writer, value.AllocateNonRevenue, Default.TallyYesNo);
            writer.WriteString(PropName_alias, value.Alias);
            writer.WritePropertyName(PropName_masterId);
            // MasterId and AlterId are nullable ints written through NullableInt32, so a missing
            // id is written as null and a value of 42 as the number 42.
            global::System.Text.Json.JsonSerializer.Serialize(writer, value.MasterId, Default.NullableInt32);
            writer.WriteString(PropName_guid, value.GUID);
            writer.WriteString(PropName_remoteId, value.RemoteId);
            writer.WritePropertyName(PropName_alterId);
            global::System.Text.Json.JsonSerializer.Serialize(writer, value.AlterId, Default.NullableInt32);


            // Closes the object opened above; without it the enclosing array or the final flush
            // would see an unfinished object and the writer would reject the structure.
            writer.WriteEndObject();
        }
        /// <summary>
        /// Built on first access from the context's Options and stored in _CostCategoryArray, so
        /// later reads return the same locked instance.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Text.Json.SourceGeneration", "7.0.8.27404")]
        public System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::TallyConnector.Core.Models.Masters.CostCenter.CostCategory[]> CostCategoryArray => _CostCategoryArray ?? (_CostCategoryArray = Create_CostCategoryArray(Options, makeReadOnly: true));
        /// <summary>
        /// The makeReadOnly flag lets a caller obtain metadata that can still be adjusted; the
        /// public property always passes true.
        /// </summary>
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::TallyConnector.Core.Models.Masters.CostCenter.CostCategory[]> Create_CostCategoryArray(global::System.Text.Json.JsonSerializerOptions options, bool makeReadOnly)
        {
            global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::TallyConnector.Core.Models.Masters.CostCenter.CostCategory[]> jsonTypeInfo;
            global::System.Text.Json.Serialization.JsonConverter? customConverter;
            // The Count check skips the converter lookup entirely when no converters are
            // registered. If one is registered for CostCategory[] itself, it handles the whole
            // array and the handler below is not attached.
            if (options.Converters.Count > 0 && (customConverter = GetRuntimeProvidedCustomConverter(options, typeof(global::TallyConnector.Core.Models.Masters.CostCenter.CostCategory[]))) != null)
            {
                jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateValueInfo<global::TallyConnector.Core.Models.Masters.CostCenter.CostCategory[]>(options, customConverter);
            }
            else
            {
                // No ObjectCreator is supplied for the array. Strict number handling means numbers
                // must appear as JSON numbers, not quoted strings. SerializeHandler links this
                // metadata to the array writer below.
                global::System.Text.Json.Serialization.Metadata.JsonCollectionInfoValues<global::TallyConnector.Core.Models.Masters.CostCenter.CostCategory[]> collectionInfo = new()
                {
                    ObjectCreator = null,
                    NumberHandling = global::System.Text.Json.Serialization.JsonNumberHandling.Strict,
                    SerializeHandler = CostCategoryArraySerializeHandler
                };
                jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateArrayInfo(options, collectionInfo);
            }
            // Locking stops any further edits to the metadata once it has been handed out from the
            // cached property.
            if (makeReadOnly)
            {
                jsonTypeInfo.MakeReadOnly();
            }
            return jsonTypeInfo;
        }
        /// <summary>
        /// Writes an opening bracket, then each element in index order, then a closing bracket. An
        /// empty array yields [] and a null array yields null. For example, two categories give
        /// [{...},{...}].
        /// </summary>
        private void CostCategoryArraySerializeHandler(Utf8JsonWriter writer, TallyConnector.Core.Models.Masters.CostCenter.CostCategory[]? value)
        {
            if (value == null)
            {
                writer.WriteNullValue();
                return;
            }

            writer.WriteStartArray();
            for (int i = 0; i < value.Length; i++)
            {
                // Elements go straight to CostCategorySerializeHandler rather than through a
                // metadata lookup, so a converter registered only for CostCategory is not
                // consulted on this path.
                CostCategorySerializeHandler(writer, value[i]);
            }

            writer.WriteEndArray();
        }
        /// <summary>
        /// Uses the same build-once caching as the array property, backed by _ListCostCategory.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Text.Json.SourceGeneration", "7.0.8.27404")]
        public System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<global::TallyConnector.Core.Models.Masters.CostCenter.CostCategory>> ListCostCategory => _ListCostCategory ?? (_ListCostCategory = Create_ListCostCategory(Options, makeReadOnly: true));
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<global::TallyConnector.Core.Models.Masters.CostCenter.CostCategory>> Create_ListCostCategory(global::System.Text.Json.JsonSerializerOptions options, bool makeReadOnly)
        {
            global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<global::TallyConnector.Core.Models.Masters.CostCenter.CostCategory>> jsonTypeInfo;
            global::System.Text.Json.Serialization.JsonConverter? customConverter;
            if (options.Converters.Count > 0 && (customConverter = GetRuntimeProvidedCustomConverter(options, typeof(global::System.Collections.Generic.List<global::TallyConnector.Core.Models.Masters.CostCenter.CostCategory>))) != null)
            {
                jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateValueInfo<global::System.Collections.Generic.List<global::TallyConnector.Core.Models.Masters.CostCenter.CostCategory>>(options, customConverter);
            }
            else
            {
                // Unlike the array, the list gets an ObjectCreator that makes an empty List, which
                // the library uses when reading JSON before it adds elements.
                global::System.Text.Json.Serialization.Metadata.JsonCollectionInfoValues<global::System.Collections.Generic.List<global::TallyConnector.Core.Models.Masters.CostCenter.CostCategory>> collectionInfo = new()
                {
                    ObjectCreator = static () => new global::System.Collections.Generic.List<global::TallyConnector.Core.Models.Masters.CostCenter.CostCategory>(),
                    NumberHandling = global::System.Text.Json.Serialization.JsonNumberHandling.Strict,
                    SerializeHandler = ListCostCategorySerializeHandler
                };
                // CreateListInfo takes CostCategory as its second type argument, so element
                // metadata is resolved for that type.
                jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateListInfo<global::System.Collections.Generic.List<global::TallyConnector.Core.Models.Masters.CostCenter.CostCategory>, global::TallyConnector.Core.Models.Masters.CostCenter.CostCategory>(options, collectionInfo);
            }
            if (makeReadOnly)
            {
                jsonTypeInfo.MakeReadOnly();
            }
            return jsonTypeInfo;
        }
        /// <summary>
        /// Produces the same output as the array writer, looping to Count instead of Length; null
        /// gives null and an empty list gives [].
        /// </summary>
        private void ListCostCategorySerializeHandler(Utf8JsonWriter writer, global::System.Collections.Generic.List<global::TallyConnector.Core.Models.Masters.CostCenter.CostCategory>? value)
        {
            if (value == null)
            {
                writer.WriteNullValue();
                return;
            }

            writer.WriteStartArray();
            for (int i = 0; i < value.Count; i++)
            {
                CostCategorySerializeHandler(writer, value[i]);
            }

            writer.WriteEndArray();
        }
        
        /// <summary>
        /// Defines the JsonTypeInfo for global::System.Collections.Generic.IEnumerable&lt;global::TallyConnector.Core.Models.Masters.CostCenter.CostCategory&gt;
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Text.Json.SourceGeneration", "7.0.8.27404")]
        public global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.IEnumerable<global::TallyConnector.Core.Models.Masters.CostCenter.CostCategory>> IEnumerableCostCategory => _IEnumerableCostCategory ?? (_IEnumerableCostCategory = Create_IEnumerableCostCategory(Options, makeReadOnly: true));
        /// <summary>
        /// Defines the source generated JsonTypeInfo for global::System.Collections.Generic.IEnumerable&lt;global::TallyConnector.Core.Models.Masters.CostCenter.CostCategory&gt;
        /// </summary>
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.IEnumerable<global::TallyConnector.Core.Models.Masters.CostCenter.CostCategory>> Create_IEnumerableCostCategory(global::System.Text.Json.JsonSerializerOptions options, bool makeReadOnly)
        {
            global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.IEnumerable<global::TallyConnector.Core.Models.Masters.CostCenter.CostCategory>> jsonTypeInfo;
            global::System.Text.Json.Serialization.JsonConverter? customConverter;
            // The lookup uses the interface type itself, so a converter registered for
            // List<CostCategory> or CostCategory[] does not match here.
            if (options.Converters.Count > 0 && (customConverter = GetRuntimeProvidedCustomConverter(options, typeof(global::System.Collections.Generic.IEnumerable<global::TallyConnector.Core.Models.Masters.CostCenter.CostCategory>))) != null)
            {
                jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateValueInfo<global::System.Collections.Generic.IEnumerable<global::TallyConnector.Core.Models.Masters.CostCenter.CostCategory>>(options, customConverter);
            }
            else
            {
                // No ObjectCreator is given because an interface type cannot be instantiated
                // directly.
                global::System.Text.Json.Serialization.Metadata.JsonCollectionInfoValues<global::System.Collections.Generic.IEnumerable<global::TallyConnector.Core.Models.Masters.CostCenter.CostCategory>> collectionInfo = new()
                {
                    ObjectCreator = null,
                    NumberHandling = global::System.Text.Json.Serialization.JsonNumberHandling.Strict,
                    SerializeHandler = IEnumerableCostCategorySerializeHandler
                };
                jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateIEnumerableInfo<global::System.Collections.Generic.IEnumerable<global::TallyConnector.Core.Models.Masters.CostCenter.CostCategory>, global::TallyConnector.Core.Models.Masters.CostCenter.CostCategory>(options, collectionInfo);
            }
            if (makeReadOnly)
            {
                jsonTypeInfo.MakeReadOnly();
            }
            return jsonTypeInfo;
        }
        /// <summary>
        /// Accepts any sequence of categories, including arrays and lists typed as the interface,
        /// and writes them as one JSON array.
        /// </summary>
        private void IEnumerableCostCategorySerializeHandler(global::System.Text.Json.Utf8JsonWriter writer, global::System.Collections.Generic.IEnumerable<global::TallyConnector.Core.Models.Masters.CostCenter.CostCategory>? value)
        {
            if (value == null)
            {
                writer.WriteNullValue();
                return;
            }

            writer.WriteStartArray();
            // The sequence is enumerated exactly once, so a lazily computed sequence runs at write
            // time; one that yields nothing produces [].
            foreach (global::TallyConnector.Core.Models.Masters.CostCenter.CostCategory value1 in value)
            {
                CostCategorySerializeHandler(writer, value1);
            }

            writer.WriteEndArray();
        }

        /// <summary>
        /// Defines the source generated JsonTypeInfo for global::TallyConnector.Core.Models.Masters.CostCenter.CostCentre?
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Text.Json.SourceGeneration", "7.0.8.27404")]
        public global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::TallyConnector.Core.Models.Masters.CostCenter.CostCentre?> CostCentre => _CostCentre ??= Create_CostCentre(Options, makeReadOnly : true );
        /// <summary>
        /// Defines the source generated JsonTypeInfo for global::TallyConnector.Core.Models.Masters.CostCenter.CostCentre?
        /// </summary>
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::TallyConnector.Core.Models.Masters.CostCenter.CostCentre? > Create_CostCentre(global::System.Text.Json.JsonSerializerOptions options, bool makeReadOnly)
        {
            global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::TallyConnector.Core.Models.Masters.CostCenter.CostCentre?> jsonTypeInfo;
            global::System.Text.Json.Serialization.JsonConverter? customConverter;
            // The lookup uses typeof(CostCentre) because the nullable annotation on a reference
            // type is not a separate runtime type.
            if (options.Converters.Count > 0 && (customConverter = GetRuntimeProvidedCustomConverter(options, typeof(global::TallyConnector.Core.Models.Masters.CostCenter.CostCentre))) != null)
            {
                jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateValueInfo<global::TallyConnector.Core.Models.Masters.CostCenter.CostCentre? >(options, customConverter);
            }
            else
            {
                // Objects are created through the parameterless constructor, since no
                // parameterized creator is supplied. Property metadata comes from
                // CostCentrePropInit, which is called with the captured options whenever the
                // library asks for it; the lambda ignores its own argument. Writing goes through
                // CostCentreSerializeHandler.
                global::System.Text.Json.Serialization.Metadata.JsonObjectInfoValues<global::TallyConnector.Core.Models.Masters.CostCenter.CostCentre?> objectInfo = new()
                {
                    ObjectCreator = static () => new global::TallyConnector.Core.Models.Masters.CostCenter.CostCentre(),
                    ObjectWithParameterizedConstructorCreator = null,
                    PropertyMetadataInitializer = _ => CostCentrePropInit(options),
                    ConstructorParameterMetadataInitializer = null,
                    NumberHandling = global::System.Text.Json.Serialization.JsonNumberHandling.Strict,
                    SerializeHandler = CostCentreSerializeHandler
                };
                // CreateObjectInfo combines the creator, property initializer and handler into one
                // metadata object bound to these options.
                jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateObjectInfo<global::TallyConnector.Core.Models.Masters.CostCenter.CostCentre?>(options, objectInfo);
            }
            // As with the collections, the public CostCentre property passes true, so the cached
            // instance is locked before any caller sees it.
            if (makeReadOnly)
            {
                jsonTypeInfo.MakeReadOnly();
            }
            return jsonTypeInfo;
        }

    }
}
