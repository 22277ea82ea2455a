/*
 * Supplies System.Text.Json contract metadata for a fixed set of types: strings, TallyDate, the
 * Action enum, object, XmlElement, XmlAttribute, their arrays and BaseCompany. Each public
 * property builds its JsonTypeInfo once from the context's Options and caches it in a backing
 * field. Each builder method first lets a converter registered on the options take over the type,
 * and otherwise falls back to a built-in converter, a collection contract or an object contract.
 * The two array contracts carry hand-written writers that serialize each element through the
 * single-element contract reached via Default.
 */
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Text.Json.Serialization.Metadata;
using System.Xml;
using TallyConnector.Core.Converters.JSONConverters;
using TallyConnector.Core.Converters.XMLConverterHelpers;
using TallyConnector.Core.Models;
using TallyConnector.Core.Models.Masters;
using TallyConnector.Core.Models.Masters.CostCenter;
using TallyConnector.Core.Models.Masters.Inventory;
using TallyConnector.Core.Models.Masters.Payroll;

namespace TallyConnector.Core.Extensions
{
    internal partial class JsonContext
        : System.Text.Json.Serialization.JsonSerializerContext
    {
        /// <summary>
        /// Defines the source generated JSON serialization contract metadata for a given type.
        /// </summary>
        public JsonTypeInfo<string> String
        {
            // The null-coalescing assignment caches the first result without a lock, so concurrent
            // first reads may each build one and the later assignment is the one kept.
            get => _String ?? (_String = Create_String(Options, makeReadOnly: true));
        }

        private JsonTypeInfo<string> Create_String(JsonSerializerOptions options, bool makeReadOnly)
        {
            JsonTypeInfo<string> jsonTypeInfo;
            // The Count check skips the converter lookup entirely when no converters are
            // registered; otherwise a registered converter able to handle string replaces the
            // built-in string converter.
            if (options.Converters.Count > 0 && GetRuntimeProvidedCustomConverter(options, typeof(string)) is JsonConverter runtimeProvidedConverter)
            {
                jsonTypeInfo = JsonMetadataServices.CreateValueInfo<string>(options, runtimeProvidedConverter);
            }
            else
            {
                jsonTypeInfo = JsonMetadataServices.CreateValueInfo<string>(options, JsonMetadataServices.StringConverter);
            }
            // Every property getter passes true, so cached metadata is frozen and later attempts
            // to modify it are rejected.
            if (makeReadOnly)
            {
                jsonTypeInfo.MakeReadOnly();
            }

            return jsonTypeInfo;
        }

        /// <summary>
        /// Defines the source generated JSON serialization contract metadata for a given type.
        /// </summary>
        public JsonTypeInfo<TallyDate> TallyDate
        {
            get => _TallyDate ?? (_TallyDate = Create_TallyDate(Options, makeReadOnly: true));
        }

        private JsonTypeInfo<TallyDate> Create_TallyDate(JsonSerializerOptions options, bool makeReadOnly)
        {
            JsonTypeInfo<TallyDate> jsonTypeInfo;
            // A converter registered on the options wins over TallyDateJsonConverter, which is
            // used only when none of them handles TallyDate.
            if (options.Converters.Count > 0 && GetRuntimeProvidedCustomConverter(options, typeof(TallyDate)) is JsonConverter runtimeProvidedConverter)
            {
                jsonTypeInfo = JsonMetadataServices.CreateValueInfo<TallyDate>(options, runtimeProvidedConverter);
            }
            else
            {
                // A fresh TallyDateJsonConverter is created on each call, but the getter caches
                // the result, so normally one is built per context.
                global::System.Text.Json.Serialization.JsonConverter converter = new TallyDateJsonConverter();

                global::System.Type typeToConvert = typeof(TallyConnector.Core.Converters.XMLConverterHelpers.TallyDate);
                // The guard fails fast with InvalidOperationException if the converter does not
                // report TallyDate as convertible, instead of producing a contract that would
                // break at read or write time.
                if (!converter.CanConvert(typeToConvert))
                {
                    throw new global::System.InvalidOperationException($"The converter '{converter.GetType()}' is not compatible with the type '{typeToConvert}'.");
                }

                jsonTypeInfo = JsonMetadataServices.CreateValueInfo<TallyConnector.Core.Converters.XMLConverterHelpers.TallyDate>(options, converter);
            }
            if (makeReadOnly)
            {
                jsonTypeInfo.MakeReadOnly();
            }

            return jsonTypeInfo;
        }

        /// <summary>
        /// Defines the source generated JSON serialization contract metadata for a given type.
        /// </summary>
        public JsonTypeInfo<Action> Action
        {
            get => _Action ?? (_Action = Create_Action(Options, makeReadOnly: true));
        }

        private JsonTypeInfo<Action> Create_Action(JsonSerializerOptions options, bool makeReadOnly)
        {
            JsonTypeInfo<Action> jsonTypeInfo;
            // Action is handled as an enum, since GetEnumConverter only accepts enum types; a
            // converter registered on the options for Action takes precedence.
            if (options.Converters.Count > 0 && GetRuntimeProvidedCustomConverter(options, typeof(Action)) is JsonConverter runtimeProvidedConverter)
            {
                jsonTypeInfo = JsonMetadataServices.CreateValueInfo<Action>(options, runtimeProvidedConverter);
            }
            else
            {
                // The enum converter receives the options, so settings taken from them are
                // honoured; with no such settings the library writes enum values as their numbers.
                jsonTypeInfo = JsonMetadataServices.CreateValueInfo<Action>(options, JsonMetadataServices.GetEnumConverter<Action>(options));
            }
            if (makeReadOnly)
            {
                jsonTypeInfo.MakeReadOnly();
            }

            return jsonTypeInfo;
        }

        /// <summary>
        /// Defines the source generated JSON serialization contract metadata for a given type.
        /// </summary>
        public JsonTypeInfo<object> Object
        {
            get => _Object ?? (_Object = Create_Object(Options, makeReadOnly: true));
        }

        private JsonTypeInfo<object> Create_Object(JsonSerializerOptions options, bool makeReadOnly)
        {
            JsonTypeInfo<object> jsonTypeInfo;
            if (options.Converters.Count > 0 && GetRuntimeProvidedCustomConverter(options, typeof(object)) is JsonConverter runtimeProvidedConverter)
            {
                jsonTypeInfo = JsonMetadataServices.CreateValueInfo<object>(options, runtimeProvidedConverter);
            }
            else
            {
                // With the built-in object converter, writing dispatches on the runtime type of
                // the value, and reading yields a JsonElement rather than a typed object.
                jsonTypeInfo = JsonMetadataServices.CreateValueInfo<object>(options, JsonMetadataServices.ObjectConverter);
            }
            if (makeReadOnly)
            {
                jsonTypeInfo.MakeReadOnly();
            }

            return jsonTypeInfo;
        }

        /// <summary>
        /// Defines the source generated JSON serialization contract metadata for a given type.
        /// </summary>
        public JsonTypeInfo<XmlElement> XmlElement
        {
            // Reached by XmlElementArraySerializeHandler for every element, so the first array
            // write also builds and caches this contract.
            get => _XmlElement ?? (_XmlElement = Create_XmlElement(Options, makeReadOnly: true));
        }

        private JsonTypeInfo<XmlElement> Create_XmlElement(JsonSerializerOptions options, bool makeReadOnly)
        {
            JsonTypeInfo<XmlElement> jsonTypeInfo;
            if (options.Converters.Count > 0 && GetRuntimeProvidedCustomConverter(options, typeof(XmlElement)) is JsonConverter runtimeProvidedConverter)
            {
                jsonTypeInfo = JsonMetadataServices.CreateValueInfo<XmlElement>(options, runtimeProvidedConverter);
            }
            else
            {
                // XmlElement is described as a non-generic enumerable collection, which holds
                // because XmlNode implements IEnumerable over its child nodes; no creator or
                // serialize handler is supplied.
                JsonCollectionInfoValues<XmlElement> collectionInfo = new()
                {
                    ObjectCreator = null,
                    NumberHandling = default,
                    SerializeHandler = null
                };

                jsonTypeInfo = JsonMetadataServices.CreateIEnumerableInfo<XmlElement>(options, collectionInfo);
            }
            if (makeReadOnly)
            {
                jsonTypeInfo.MakeReadOnly();
            }

            return jsonTypeInfo;
        }

        /// <summary>
        /// Defines the source generated JSON serialization contract metadata for a given type.
        /// </summary>
        public JsonTypeInfo<XmlElement[]> XmlElementArray
        {
            // Cached like the others; its contract points at XmlElementArraySerializeHandler for
            // writing.
            get => _XmlElementArray ?? (_XmlElementArray = Create_XmlElementArray(Options, makeReadOnly: true));
        }

        private JsonTypeInfo<XmlElement[]> Create_XmlElementArray(JsonSerializerOptions options, bool makeReadOnly)
        {
            JsonTypeInfo<XmlElement[]> jsonTypeInfo;
            if (options.Converters.Count > 0 && GetRuntimeProvidedCustomConverter(options, typeof(XmlElement[])) is JsonConverter runtimeProvidedConverter)
            {
                jsonTypeInfo = JsonMetadataServices.CreateValueInfo<XmlElement[]>(options, runtimeProvidedConverter);
            }
            else
            {
                // The serialize handler supplies a direct writing path for the whole array, while
                // the element contract still comes from XmlElement.
                JsonCollectionInfoValues<XmlElement[]> collectionInfo = new()
                {
                    ObjectCreator = null,
                    NumberHandling = default,
                    SerializeHandler = XmlElementArraySerializeHandler
                };

                jsonTypeInfo = JsonMetadataServices.CreateArrayInfo<XmlElement>(options, collectionInfo);
            }
            if (makeReadOnly)
            {
                jsonTypeInfo.MakeReadOnly();
            }

            return jsonTypeInfo;
        }

        /// <summary>
        /// Writes a null array as a JSON null, an empty array as [], and otherwise one element
        /// after another between array brackets, for example two elements give [first,second] in
        /// that order.
        /// </summary>
        private void XmlElementArraySerializeHandler(Utf8JsonWriter writer, XmlElement[]? value)
        {
            if (value == null)
            {
                writer.WriteNullValue();
                return;
            }

            writer.WriteStartArray();

            for (int i = 0; i < value.Length; i++)
            {
                // Each element is written with the XmlElement contract reached through Default
                // rather than through this instance, so the element contract follows Default's
                // options.
                JsonSerializer.Serialize(writer, value[i], Default.XmlElement);
            }

            writer.WriteEndArray();
        }

        /// <summary>
        /// Defines the source generated JSON serialization contract metadata for a given type.
        /// </summary>
        public JsonTypeInfo<XmlAttribute> XmlAttribute
        {
            // Reached by XmlAttributeArraySerializeHandler for each element; the first use builds
            // and freezes this contract.
            get => _XmlAttribute ?? (_XmlAttribute = Create_XmlAttribute(Options, makeReadOnly: true));
        }

        private JsonTypeInfo<XmlAttribute> Create_XmlAttribute(JsonSerializerOptions options, bool makeReadOnly)
        {
            JsonTypeInfo<XmlAttribute> jsonTypeInfo;
            if (options.Converters.Count > 0 && GetRuntimeProvidedCustomConverter(options, typeof(XmlAttribute)) is JsonConverter runtimeProvidedConverter)
            {
                jsonTypeInfo = JsonMetadataServices.CreateValueInfo<XmlAttribute>(options, runtimeProvidedConverter);
            }
            else
            {
                // Like XmlElement, XmlAttribute is an XmlNode and therefore enumerable, so it gets
                // a collection contract with no creator or serialize handler.
                JsonCollectionInfoValues<XmlAttribute> collectionInfo = new()
                {
                    ObjectCreator = null,
                    NumberHandling = default,
                    SerializeHandler = null
                };

                jsonTypeInfo = JsonMetadataServices.CreateIEnumerableInfo<XmlAttribute>(options, collectionInfo);
            }
            if (makeReadOnly)
            {
                jsonTypeInfo.MakeReadOnly();
            }

            return jsonTypeInfo;
        }

        /// <summary>
        /// Defines the source generated JSON serialization contract metadata for a given type.
        /// </summary>
        public JsonTypeInfo<XmlAttribute[]> XmlAttributeArray
        {
            // Cached on first read; its contract points at XmlAttributeArraySerializeHandler for
            // writing.
            get => _XmlAttributeArray ?? (_XmlAttributeArray = Create_XmlAttributeArray(Options, makeReadOnly: true));
        }

        private JsonTypeInfo<XmlAttribute[]> Create_XmlAttributeArray(JsonSerializerOptions options, bool makeReadOnly)
        {
            JsonTypeInfo<XmlAttribute[]> jsonTypeInfo;
            if (options.Converters.Count > 0 && GetRuntimeProvidedCustomConverter(options, typeof(XmlAttribute[])) is JsonConverter runtimeProvidedConverter)
            {
                jsonTypeInfo = JsonMetadataServices.CreateValueInfo<XmlAttribute[]>(options, runtimeProvidedConverter);
            }
            else
            {
                // Pairs the array contract with the hand-written handler below; the element type
                // passed to CreateArrayInfo is XmlAttribute.
                JsonCollectionInfoValues<XmlAttribute[]> collectionInfo = new()
                {
                    ObjectCreator = null,
                    NumberHandling = default,
                    SerializeHandler = XmlAttributeArraySerializeHandler
                };

                jsonTypeInfo = JsonMetadataServices.CreateArrayInfo<XmlAttribute>(options, collectionInfo);
            }
            if (makeReadOnly)
            {
                jsonTypeInfo.MakeReadOnly();
            }

            return jsonTypeInfo;
        }

        /// <summary>
        /// Mirrors the XmlElement array handler: null gives a JSON null, an empty array gives [],
        /// and elements are written in index order.
        /// </summary>
        private void XmlAttributeArraySerializeHandler(Utf8JsonWriter writer, XmlAttribute[]? value)
        {
            if (value == null)
            {
                writer.WriteNullValue();
                return;
            }

            writer.WriteStartArray();

            for (int i = 0; i < value.Length; i++)
            {
                // Each attribute goes through the XmlAttribute contract reached via Default, so
                // element writes share that cached metadata.
                JsonSerializer.Serialize(writer, value[i], Default.XmlAttribute);
            }

            writer.WriteEndArray();
        }

        /// <summary>
        /// Defines the source generated JSON serialization contract metadata for a given type.
        /// </summary>
        public JsonTypeInfo<BaseCompany> BaseCompany
        {
            // Unlike the value and collection types above, BaseCompany gets a full object contract
            // describing its properties.
            get => _BaseCompany ?? (_BaseCompany = Create_BaseCompany(Options, makeReadOnly: true));
        }

        private JsonTypeInfo<BaseCompany> Create_BaseCompany(JsonSerializerOptions options, bool makeReadOnly)
        {
            JsonTypeInfo<BaseCompany> jsonTypeInfo;
            // A registered converter for BaseCompany replaces the whole object contract below,
            // including property metadata and the serialize handler.
            if (options.Converters.Count > 0 && GetRuntimeProvidedCustomConverter(options, typeof(BaseCompany)) is JsonConverter runtimeProvidedConverter)
            {
                jsonTypeInfo = JsonMetadataServices.CreateValueInfo<BaseCompany>(options, runtimeProvidedConverter);
            }
            else
            {
                // ObjectCreator lets readers build instances through the parameterless
                // constructor, and with no parameterized creator or constructor parameter
                // metadata, deserialization goes through that constructor alone.
                JsonObjectInfoValues<BaseCompany> objectInfo = new()
                {
                    ObjectCreator = () => new BaseCompany(),
                    ObjectWithParameterizedConstructorCreator = null,
                    PropertyMetadataInitializer = _ => BaseCompanyPropInit(options),
                    ConstructorParameterMetadataInitializer = null,
                    NumberHandling = default,
                    SerializeHandler = BaseCompanySerializeHandler
                };

                // The resulting contract is frozen by the caller's makeReadOnly flag below, just
                // like the value and collection contracts.
                jsonTypeInfo = JsonMetadataServices.CreateObjectInfo<BaseCompany>(options, objectInfo);
            }
            if (makeReadOnly)
            {
                jsonTypeInfo.MakeReadOnly();
            }

            return jsonTypeInfo;
        }
    }
}
