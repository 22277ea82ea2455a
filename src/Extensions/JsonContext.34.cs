#pragma warning disable CS0162

namespace TallyConnector.Core.Extensions
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Text.Encodings.Web;
    using System.Text.Json;
    using System.Text.Json.Serialization;
    using System.Text.Json.Serialization.Converters;
    using System.Text.Json.Serialization.Metadata;
    using TallyConnector.Core.Models;

    internal partial class JsonContext : JsonSerializerContext, IJsonTypeInfoResolver
    {
        /// <summary>
        /// Built on first read from the context's Options and stored in _ListComponentsItem, so
        /// later reads return the same read-only instance. The ??= assignment takes no lock, so two
        /// threads reading it for the first time at once may each build an instance.
        /// </summary>
        public JsonTypeInfo<global::System.Collections.Generic.List<global::TallyConnector.Core.Models.Masters.Inventory.ComponentsItem>> ListComponentsItem => _ListComponentsItem ??= Create_ListComponentsItem(Options, makeReadOnly: true);

        /// <summary>
        /// Describes ComponentsItem's properties at fixed indexes: NatureOfItem 0, StockItem 1,
        /// Godown 2, CostAllocPercentage 3 and ActualQuantity 4. The array length of 5 must match
        /// the number of slots filled, or the serializer meets a null entry.
        /// </summary>
        private static JsonPropertyInfo[] ComponentsItemPropInit(JsonSerializerOptions options)
        {
            var properties = new JsonPropertyInfo[5];

            // NatureOfItem is the only property here typed as ComponentType rather than string.
            // Converter stays null, so no converter is fixed for it here and the one for
            // ComponentType is looked up through the options.
            var info0 = new JsonPropertyInfoValues<global::TallyConnector.Core.Models.Masters.Inventory.ComponentType>
            {
                // The getter and setter cast the incoming object to ComponentsItem. They are only
                // valid on instances of that declaring type, and any other object makes the cast
                // throw InvalidCastException.
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::TallyConnector.Core.Models.Masters.Inventory.ComponentsItem),
                Converter = null,
                Getter = static obj => ((global::TallyConnector.Core.Models.Masters.Inventory.ComponentsItem)obj).NatureOfItem,
                Setter = static (obj, value) => ((global::TallyConnector.Core.Models.Masters.Inventory.ComponentsItem)obj).NatureOfItem = value!,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "NatureOfItem",
                JsonPropertyName = null
            };
            // JsonPropertyName is null, so the JSON name comes from PropertyName combined with any
            // naming policy set in the options.
            var property0 = JsonMetadataServices.CreatePropertyInfo<global::TallyConnector.Core.Models.Masters.Inventory.ComponentType>(options, info0);
            properties[0] = property0;

            // The four string properties repeat this same shape and differ only in their accessors
            // and PropertyName.
            var info1 = new JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::TallyConnector.Core.Models.Masters.Inventory.ComponentsItem),
                Converter = null,
                Getter = static obj => ((global::TallyConnector.Core.Models.Masters.Inventory.ComponentsItem)obj).StockItem,
                Setter = static (obj, value) => ((global::TallyConnector.Core.Models.Masters.Inventory.ComponentsItem)obj).StockItem = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "StockItem",
                JsonPropertyName = null
            };
            var property1 = JsonMetadataServices.CreatePropertyInfo<string>(options, info1);
            properties[1] = property1;

            var info2 = new JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::TallyConnector.Core.Models.Masters.Inventory.ComponentsItem),
                Converter = null,
                Getter = static obj => ((global::TallyConnector.Core.Models.Masters.Inventory.ComponentsItem)obj).Godown,
                Setter = static (obj, value) => ((global::TallyConnector.Core.Models.Masters.Inventory.ComponentsItem)obj).Godown = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "Godown",
                JsonPropertyName = null
            };
            var property2 = JsonMetadataServices.CreatePropertyInfo<string>(options, info2);
            properties[2] = property2;

            var info3 = new JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::TallyConnector.Core.Models.Masters.Inventory.ComponentsItem),
                Converter = null,
                Getter = static obj => ((global::TallyConnector.Core.Models.Masters.Inventory.ComponentsItem)obj).CostAllocPercentage,
                Setter = static (obj, value) => ((global::TallyConnector.Core.Models.Masters.Inventory.ComponentsItem)obj).CostAllocPercentage = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "CostAllocPercentage",
                JsonPropertyName = null
            };
            var property3 = JsonMetadataServices.CreatePropertyInfo<string>(options, info3);
            properties[3] = property3;

            var info4 = new JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::TallyConnector.Core.Models.Masters.Inventory.ComponentsItem),
                Converter = null,
                Getter = static obj => ((global::TallyConnector.Core.Models.Masters.Inventory.ComponentsItem)obj).ActualQuantity,
                Setter = static (obj, value) => ((global::TallyConnector.Core.Models.Masters.Inventory.ComponentsItem)obj).ActualQuantity = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "ActualQuantity",
                JsonPropertyName = null
            };
            var property4 = JsonMetadataServices.CreatePropertyInfo<string>(options, info4);
            properties[4] = property4;

            return properties;
        }
        /// <summary>
        /// Writes one ComponentsItem straight to the writer, with no metadata lookup per property.
        /// The list writer calls it once for each element.
        /// </summary>
        private void ComponentsItemSerializeHandler(Utf8JsonWriter writer, global::TallyConnector.Core.Models.Masters.Inventory.ComponentsItem? value)
        {
            // A null item is written as the JSON null literal rather than an empty object, so null
            // list elements stay null.
            if (value == null)
            {
                writer.WriteNullValue();
                return;
            }

            writer.WriteStartObject();

            // The name is written first because Serialize writes only a value. The value then goes
            // through the ComponentType info taken from Default, so that type's own converter
            // decides its JSON shape.
            writer.WritePropertyName(PropName_natureOfItem);
            JsonSerializer.Serialize(writer, value.NatureOfItem, Default.ComponentType);
            // WriteString writes JSON null for a null string, so all four string properties always
            // appear. For example, StockItem "Bolt" with Godown null gives the string "Bolt"
            // followed by a null. Names come from the PropName_ fields, not from the PropertyName
            // values above.
            writer.WriteString(PropName_stockItem, value.StockItem);
            writer.WriteString(PropName_godown, value.Godown);
            writer.WriteString(PropName_costAllocPercentage, value.CostAllocPercentage);
            writer.WriteString(PropName_actualQuantity, value.ActualQuantity);

            writer.WriteEndObject();
        }
        private JsonTypeInfo<global::System.Collections.Generic.List<global::TallyConnector.Core.Models.Masters.Inventory.ComponentsItem>> Create_ListComponentsItem(JsonSerializerOptions options, bool makeReadOnly)
        {
            JsonTypeInfo<global::System.Collections.Generic.List<global::TallyConnector.Core.Models.Masters.Inventory.ComponentsItem>>? jsonTypeInfo = null;
            // The lookup for a custom converter runs only when the options contain at least one
            // converter. An empty Converters collection skips it and goes straight to the built-in
            // list description.
            if (options.Converters.Count > 0)
            {
                JsonConverter? customConverter;
                if ((customConverter = GetRuntimeProvidedCustomConverter(options, typeof(global::System.Collections.Generic.List<global::TallyConnector.Core.Models.Masters.Inventory.ComponentsItem>))) != null)
                {
                    // A converter found for the list type replaces the built-in list handling, and
                    // the collection metadata below is then never built.
                    jsonTypeInfo = JsonMetadataServices.CreateValueInfo<global::System.Collections.Generic.List<global::TallyConnector.Core.Models.Masters.Inventory.ComponentsItem>>(options, customConverter);
                }
            }

            if (jsonTypeInfo == null)
            {
                var objectInfo = new JsonCollectionInfoValues<global::System.Collections.Generic.List<global::TallyConnector.Core.Models.Masters.Inventory.ComponentsItem>>
                {
                    // Deserialization starts from this new empty list and adds each element read
                    // to it.
                    ObjectCreator = () => new global::System.Collections.Generic.List<global::TallyConnector.Core.Models.Masters.Inventory.ComponentsItem>(),
                    NumberHandling = default,
                    SerializeHandler = ListComponentsItemSerializeHandler,
                };
                // Links the list type to its element type ComponentsItem. Each element is then
                // read using ComponentsItem's own metadata.
                jsonTypeInfo = JsonMetadataServices.CreateListInfo<global::System.Collections.Generic.List<global::TallyConnector.Core.Models.Masters.Inventory.ComponentsItem>, global::TallyConnector.Core.Models.Masters.Inventory.ComponentsItem>(options, objectInfo);
            }

            // Making the info read-only blocks any later changes to it. The public properties
            // always pass true here.
            if (makeReadOnly)
            {
                jsonTypeInfo.MakeReadOnly();
            }

            return jsonTypeInfo;
        }

        /// <summary>
        /// Writes the list as a JSON array, calling the item writer for each element in index
        /// order. Two items give an array of two objects, an empty list gives [], and a null list
        /// gives null.
        /// </summary>
        private void ListComponentsItemSerializeHandler(Utf8JsonWriter writer, global::System.Collections.Generic.List<global::TallyConnector.Core.Models.Masters.Inventory.ComponentsItem>? value)
        {
            if (value == null)
            {
                writer.WriteNullValue();
                return;
            }

            writer.WriteStartArray();

            for (int i = 0; i < value.Count; i++)
            {
                ComponentsItemSerializeHandler(writer, value[i]);
            }

            writer.WriteEndArray();
        }
        /// <summary>
        /// Cached in _ComponentsList the same way as ListComponentsItem: built once from Options on
        /// first read, then reused.
        /// </summary>
        public JsonTypeInfo<global::TallyConnector.Core.Models.Masters.Inventory.ComponentsList> ComponentsList => _ComponentsList ??= Create_ComponentsList(Options, makeReadOnly: true);

        private JsonTypeInfo<global::TallyConnector.Core.Models.Masters.Inventory.ComponentsList> Create_ComponentsList(JsonSerializerOptions options, bool makeReadOnly)
        {
            JsonTypeInfo<global::TallyConnector.Core.Models.Masters.Inventory.ComponentsList>? jsonTypeInfo = null;
            if (options.Converters.Count > 0)
            {
                JsonConverter? customConverter;
                // As for the list, a converter registered for ComponentsList takes precedence and
                // skips the object description below.
                if ((customConverter = GetRuntimeProvidedCustomConverter(options, typeof(global::TallyConnector.Core.Models.Masters.Inventory.ComponentsList))) != null)
                {
                    jsonTypeInfo = JsonMetadataServices.CreateValueInfo<global::TallyConnector.Core.Models.Masters.Inventory.ComponentsList>(options, customConverter);
                }
            }

            if (jsonTypeInfo == null)
            {
                // No parameterized constructor is described, so reading always creates the object
                // through the parameterless ComponentsList constructor. The property initializer
                // ignores its argument and runs ComponentsListPropInit only when property metadata
                // is first needed, using the options passed to this method.
                var objectInfo = new JsonObjectInfoValues<global::TallyConnector.Core.Models.Masters.Inventory.ComponentsList>
                {
                    ObjectCreator = () => new global::TallyConnector.Core.Models.Masters.Inventory.ComponentsList(),
                    ObjectWithParameterizedConstructorCreator = null,
                    PropertyMetadataInitializer = _ => ComponentsListPropInit(options),
                    ConstructorParameterMetadataInitializer = null,
                    NumberHandling = default,
                    SerializeHandler = ComponentsListSerializeHandler
                };
                jsonTypeInfo = JsonMetadataServices.CreateObjectInfo<global::TallyConnector.Core.Models.Masters.Inventory.ComponentsList>(options, objectInfo);
            }

            if (makeReadOnly)
            {
                jsonTypeInfo.MakeReadOnly();
            }

            return jsonTypeInfo;
        }

        /// <summary>
        /// Writes Name and BasicQuantity as strings, then the nested item list. A null
        /// ComponentsList becomes JSON null.
        /// </summary>
        private void ComponentsListSerializeHandler(Utf8JsonWriter writer, global::TallyConnector.Core.Models.Masters.Inventory.ComponentsList? value)
        {
            if (value == null)
            {
                writer.WriteNullValue();
                return;
            }

            writer.WriteStartObject();

            writer.WriteString(PropName_name, value.Name);
            writer.WriteString(PropName_basicQuantity, value.BasicQuantity);
            // The list is passed directly to ListComponentsItemSerializeHandler rather than
            // through JsonSerializer, so a converter registered for the list type is not consulted
            // on this path. A null ComponentsItems is written as null after its property name.
            writer.WritePropertyName(PropName_componentsItems);
            ListComponentsItemSerializeHandler(writer, value.ComponentsItems);

            writer.WriteEndObject();
        }
        /// <summary>
        /// Describes ComponentsList's properties at indexes 0 to 2 (Name, BasicQuantity,
        /// ComponentsItems), and the array length of 3 must match.
        /// </summary>
        private static JsonPropertyInfo[] ComponentsListPropInit(JsonSerializerOptions options)
        {
            var properties = new JsonPropertyInfo[3];

            // The ! on the setter's value only silences the nullable warning. A JSON null for Name
            // is still assigned as null.
            var info0 = new JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::TallyConnector.Core.Models.Masters.Inventory.ComponentsList),
                Converter = null,
                Getter = static obj => ((global::TallyConnector.Core.Models.Masters.Inventory.ComponentsList)obj).Name,
                Setter = static (obj, value) => ((global::TallyConnector.Core.Models.Masters.Inventory.ComponentsList)obj).Name = value!,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "Name",
                JsonPropertyName = null
            };
            var property0 = JsonMetadataServices.CreatePropertyInfo<string>(options, info0);
            properties[0] = property0;

            var info1 = new JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::TallyConnector.Core.Models.Masters.Inventory.ComponentsList),
                Converter = null,
                Getter = static obj => ((global::TallyConnector.Core.Models.Masters.Inventory.ComponentsList)obj).BasicQuantity,
                Setter = static (obj, value) => ((global::TallyConnector.Core.Models.Masters.Inventory.ComponentsList)obj).BasicQuantity = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "BasicQuantity",
                JsonPropertyName = null
            };
            var property1 = JsonMetadataServices.CreatePropertyInfo<string>(options, info1);
            properties[1] = property1;

            // ComponentsItems is typed as List of ComponentsItem, so its elements are read and
            // written through the list metadata built by Create_ListComponentsItem.
            var info2 = new JsonPropertyInfoValues<global::System.Collections.Generic.List<global::TallyConnector.Core.Models.Masters.Inventory.ComponentsItem>>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::TallyConnector.Core.Models.Masters.Inventory.ComponentsList),
                Converter = null,
                Getter = static obj => ((global::TallyConnector.Core.Models.Masters.Inventory.ComponentsList)obj).ComponentsItems,
                Setter = static (obj, value) => ((global::TallyConnector.Core.Models.Masters.Inventory.ComponentsList)obj).ComponentsItems = value!,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "ComponentsItems",
                JsonPropertyName = null
            };
            // The setter assigns the list as deserialized, and a JSON null is stored as null
            // despite the !.
            var property2 = JsonMetadataServices.CreatePropertyInfo<global::System.Collections.Generic.List<global::TallyConnector.Core.Models.Masters.Inventory.ComponentsItem>>(options, info2);
            properties[2] = property2;

            return properties;
        }

        /// <summary>
        /// Same lazy pattern for a List of ComponentsList: built by Create_ListComponentsList on
        /// first read and kept in _ListComponentsList.
        /// </summary>
        public JsonTypeInfo<global::System.Collections.Generic.List<global::TallyConnector.Core.Models.Masters.Inventory.ComponentsList>> ListComponentsList => _ListComponentsList ??= Create_ListComponentsList(Options, makeReadOnly: true);
    }
}
#pragma warning restore CS0162
