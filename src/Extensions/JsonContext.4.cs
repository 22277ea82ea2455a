#pragma warning disable CS8669
namespace TallyConnector.Core.Extensions
{
    internal partial class JsonContext : global::System.Text.Json.Serialization.JsonSerializerContext
        , global::System.Text.Json.Serialization.Metadata.IJsonTypeInfoResolver
    {
        /// <summary>
        /// Builds metadata for List&lt;InterestList&gt;. If the options carry converters and one of
        /// them applies to this exact list type, that converter handles the whole list. Otherwise
        /// the list is described as a collection whose elements use InterestList metadata. Checking
        /// Converters.Count first skips the converter lookup when no converters are registered.
        /// </summary>
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<global::TallyConnector.Core.Models.Masters.InterestList>> Create_ListInterestList(global::System.Text.Json.JsonSerializerOptions options, bool makeReadOnly)
        {
            global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<global::TallyConnector.Core.Models.Masters.InterestList>> objectInfo;
            global::System.Text.Json.Serialization.JsonConverter? customConverter;
            if (options.Converters.Count > 0 && (customConverter = GetRuntimeProvidedCustomConverter(options, typeof(global::System.Collections.Generic.List<global::TallyConnector.Core.Models.Masters.InterestList>))) != null)
            {
                // CreateValueInfo hands the list to the custom converter as a single value, so no
                // element metadata is involved in this branch.
                objectInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateValueInfo<global::System.Collections.Generic.List<global::TallyConnector.Core.Models.Masters.InterestList>>(options, customConverter);
            }
            else
            {
                global::System.Text.Json.Serialization.Metadata.JsonCollectionInfoValues<global::System.Collections.Generic.List<global::TallyConnector.Core.Models.Masters.InterestList>> collectionInfo = new global::System.Text.Json.Serialization.Metadata.JsonCollectionInfoValues<global::System.Collections.Generic.List<global::TallyConnector.Core.Models.Masters.InterestList>>
                {
                    // The creator returns an empty list for deserialization to fill. Strict number
                    // handling means numbers must arrive as JSON numbers, not as quoted strings.
                    ObjectCreator = static () => new global::System.Collections.Generic.List<global::TallyConnector.Core.Models.Masters.InterestList>(),
                    NumberHandling = global::System.Text.Json.Serialization.JsonNumberHandling.Strict,
                    SerializeHandler = ListInterestListSerializeHandler
                };

                // CreateListInfo pairs the list type with its element type InterestList, so each
                // element is read through the InterestList metadata.
                objectInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateListInfo<global::System.Collections.Generic.List<global::TallyConnector.Core.Models.Masters.InterestList>, global::TallyConnector.Core.Models.Masters.InterestList>(options, collectionInfo);
            }

            // MakeReadOnly freezes the metadata so it can no longer be changed. The public
            // properties pass true, so the cached instances they hand out are locked.
            if (makeReadOnly)
            {
                objectInfo.MakeReadOnly();
            }

            return objectInfo;
        }

        /// <summary>
        /// A null list is written as the JSON null literal. Otherwise the method writes an array
        /// and passes each element, in index order, to InterestListSerializeHandler. An empty list
        /// gives [].
        /// </summary>
        private void ListInterestListSerializeHandler(global::System.Text.Json.Utf8JsonWriter writer, global::System.Collections.Generic.List<global::TallyConnector.Core.Models.Masters.InterestList>? value)
        {
            if (value == null)
            {
                writer.WriteNullValue();
                return;
            }

            writer.WriteStartArray();

            for (int i = 0; i < value.Count; i++)
            {
                InterestListSerializeHandler(writer, value[i]);
            }

            writer.WriteEndArray();
        }

        public global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::TallyConnector.Core.Models.HAddress> HAddress
        {
            // ??= runs Create_HAddress only while _HAddress is null and stores the result there,
            // so later reads return the stored instance. It always builds from the context's own
            // Options.
            get => _HAddress ??= Create_HAddress(Options, makeReadOnly: true);
        }

        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::TallyConnector.Core.Models.HAddress> Create_HAddress(global::System.Text.Json.JsonSerializerOptions options, bool makeReadOnly)
        {
            // The ? on the type argument is only a nullable annotation on a reference type, so
            // this is the same runtime type as the method's return type.
            global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::TallyConnector.Core.Models.HAddress?> objectInfo;
            global::System.Text.Json.Serialization.JsonConverter? customConverter;
            if (options.Converters.Count > 0 && (customConverter = GetRuntimeProvidedCustomConverter(options, typeof(global::TallyConnector.Core.Models.HAddress))) != null)
            {
                objectInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateValueInfo<global::TallyConnector.Core.Models.HAddress>(options, customConverter);
            }
            else
            {
                // No parameterized constructor is described, so deserialization uses the
                // parameterless constructor and then sets properties. The lambda defers
                // HAddressPropInit until property metadata is first needed and passes it the
                // captured options.
                global::System.Text.Json.Serialization.Metadata.JsonObjectInfoValues<global::TallyConnector.Core.Models.HAddress> objectInfoValues = new global::System.Text.Json.Serialization.Metadata.JsonObjectInfoValues<global::TallyConnector.Core.Models.HAddress>
                {
                    ObjectCreator = static () => new global::TallyConnector.Core.Models.HAddress(),
                    ObjectWithParameterizedConstructorCreator = null,
                    PropertyMetadataInitializer = _ => HAddressPropInit(options),
                    ConstructorParameterMetadataInitializer = null,
                    NumberHandling = global::System.Text.Json.Serialization.JsonNumberHandling.Strict,
                    SerializeHandler = HAddressSerializeHandler
                };

                // CreateObjectInfo combines the creator, the lazy property list and the serialize
                // handler into the object metadata for HAddress.
                objectInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateObjectInfo<global::TallyConnector.Core.Models.HAddress>(options, objectInfoValues);
            }

            if (makeReadOnly)
            {
                objectInfo.MakeReadOnly();
            }

            return objectInfo;
        }

        /// <summary>
        /// Describes three members of HAddress in order: Address, FullAddress and the non-public
        /// _Address. Only Address gets a getter and setter, so it is the only one that can actually
        /// be read or written through this metadata.
        /// </summary>
        private static global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo[] HAddressPropInit(global::System.Text.Json.JsonSerializerOptions options)
        {
            var properties = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo[3];

            global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<global::System.Collections.Generic.List<string>> propertyInfo0 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<global::System.Collections.Generic.List<string>>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::TallyConnector.Core.Models.HAddress),
                Converter = null,
                Getter = static (obj) => ((global::TallyConnector.Core.Models.HAddress)obj).Address,
                Setter = static (obj, value) => ((global::TallyConnector.Core.Models.HAddress)obj).Address = value!,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "Address",
                JsonPropertyName = null
            };

            // CreatePropertyInfo turns each value set into a JsonPropertyInfo bound to the
            // options. The array index fixes the order in which the properties are listed.
            properties[0] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, propertyInfo0);

            global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string> propertyInfo1 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::TallyConnector.Core.Models.HAddress),
                Converter = null,
                Getter = null,
                Setter = null,
                IgnoreCondition = global::System.Text.Json.Serialization.JsonIgnoreCondition.Always,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "FullAddress",
                JsonPropertyName = null
            };

            properties[1] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, propertyInfo1);

            global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<global::System.Collections.Generic.List<string>?> propertyInfo2 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<global::System.Collections.Generic.List<string>?>
            {
                // _Address is described as a non-public field with no accessors and no
                // JsonInclude. It appears in the list but has no getter or setter to read or write
                // it.
                IsProperty = false,
                IsPublic = false,
                IsVirtual = false,
                DeclaringType = typeof(global::TallyConnector.Core.Models.HAddress),
                Converter = null,
                Getter = null,
                Setter = null,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "_Address",
                JsonPropertyName = null
            };

            properties[2] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, propertyInfo2);

            return properties;
        }

        /// <summary>
        /// Writes HAddress as an object with one member, Address, whose list goes through
        /// ListStringSerializeHandler. FullAddress and _Address never appear in the output, which
        /// matches the property metadata. A null HAddress becomes JSON null.
        /// </summary>
        private void HAddressSerializeHandler(global::System.Text.Json.Utf8JsonWriter writer, global::TallyConnector.Core.Models.HAddress? value)
        {
            if (value == null)
            {
                writer.WriteNullValue();
                return;
            }

            writer.WriteStartObject();

            // The property name comes from the shared PropName_address field, so the written key
            // is whatever that field holds.
            writer.WritePropertyName(PropName_address);
            ListStringSerializeHandler(writer, value.Address);

            writer.WriteEndObject();
        }

        public global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::TallyConnector.Core.Models.ExciseNatureOfPurchase> ExciseNatureOfPurchase
        {
            // Same lazy pattern: the enum metadata is built once from Options, frozen and kept in
            // _ExciseNatureOfPurchase.
            get => _ExciseNatureOfPurchase ??= Create_ExciseNatureOfPurchase(Options, makeReadOnly: true);
        }

        public global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::TallyConnector.Core.Models.ExciseJurisdiction> ExciseJurisdiction
        {
            // Built on first read from Options and then reused from _ExciseJurisdiction.
            get => _ExciseJurisdiction ??= Create_ExciseJurisdiction(Options, makeReadOnly: true);
        }

        /// <summary>
        /// ExciseNatureOfPurchase is handled as a plain value with no property list. A matching
        /// converter from the options takes over if one exists; otherwise the built-in enum
        /// converter obtained for these options is used.
        /// </summary>
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::TallyConnector.Core.Models.ExciseNatureOfPurchase> Create_ExciseNatureOfPurchase(global::System.Text.Json.JsonSerializerOptions options, bool makeReadOnly)
        {
            global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::TallyConnector.Core.Models.ExciseNatureOfPurchase> objectInfo;
            global::System.Text.Json.Serialization.JsonConverter? customConverter;
            // The outer check only avoids a converter lookup when the options have none. Both
            // fallback branches produce the same enum-converter metadata.
            if (options.Converters.Count > 0)
            {
                if ((customConverter = GetRuntimeProvidedCustomConverter(options, typeof(global::TallyConnector.Core.Models.ExciseNatureOfPurchase))) != null)
                {
                    objectInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateValueInfo<global::TallyConnector.Core.Models.ExciseNatureOfPurchase>(options, customConverter);
                }
                else
                {
                    objectInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateValueInfo<global::TallyConnector.Core.Models.ExciseNatureOfPurchase>(options, global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.GetEnumConverter<global::TallyConnector.Core.Models.ExciseNatureOfPurchase>(options));
                }
            }
            else
            {
                objectInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateValueInfo<global::TallyConnector.Core.Models.ExciseNatureOfPurchase>(options, global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.GetEnumConverter<global::TallyConnector.Core.Models.ExciseNatureOfPurchase>(options));
            }

            if (makeReadOnly)
            {
                objectInfo.MakeReadOnly();
            }

            return objectInfo;
        }

        /// <summary>
        /// Follows the same shape as Create_HAddress. A registered converter for ExciseJurisdiction
        /// replaces the object description. Otherwise the type is described as an object built with
        /// its parameterless constructor, with four properties and a direct serialize handler.
        /// </summary>
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::TallyConnector.Core.Models.ExciseJurisdiction> Create_ExciseJurisdiction(global::System.Text.Json.JsonSerializerOptions options, bool makeReadOnly)
        {
            global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::TallyConnector.Core.Models.ExciseJurisdiction> objectInfo;
            global::System.Text.Json.Serialization.JsonConverter? customConverter;
            if (options.Converters.Count > 0 && (customConverter = GetRuntimeProvidedCustomConverter(options, typeof(global::TallyConnector.Core.Models.ExciseJurisdiction))) != null)
            {
                objectInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateValueInfo<global::TallyConnector.Core.Models.ExciseJurisdiction>(options, customConverter);
            }
            else
            {
                global::System.Text.Json.Serialization.Metadata.JsonObjectInfoValues<global::TallyConnector.Core.Models.ExciseJurisdiction> objectInfoValues = new global::System.Text.Json.Serialization.Metadata.JsonObjectInfoValues<global::TallyConnector.Core.Models.ExciseJurisdiction>
                {
                    ObjectCreator = static () => new global::TallyConnector.Core.Models.ExciseJurisdiction(),
                    ObjectWithParameterizedConstructorCreator = null,
                    PropertyMetadataInitializer = _ => ExciseJurisdictionPropInit(options),
                    ConstructorParameterMetadataInitializer = null,
                    NumberHandling = global::System.Text.Json.Serialization.JsonNumberHandling.Strict,
                    SerializeHandler = ExciseJurisdictionSerializeHandler
                };

                objectInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateObjectInfo<global::TallyConnector.Core.Models.ExciseJurisdiction>(options, objectInfoValues);
            }

            if (makeReadOnly)
            {
                objectInfo.MakeReadOnly();
            }

            return objectInfo;
        }

        /// <summary>
        /// Describes ApplicableFrom, Range, Division and Commissionerate. Each is a public property
        /// with a getter and setter, the default name and no ignore condition. They are listed in
        /// the same order in which the serialize handler writes them.
        /// </summary>
        private static global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo[] ExciseJurisdictionPropInit(global::System.Text.Json.JsonSerializerOptions options)
        {
            var properties = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo[4];

            // With Converter left null, the JSON form of ApplicableFrom is decided by the metadata
            // resolved for the nullable TallyDate type.
            global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<global::TallyConnector.Core.Converters.XMLConverterHelpers.TallyDate?> propertyInfo0 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<global::TallyConnector.Core.Converters.XMLConverterHelpers.TallyDate?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::TallyConnector.Core.Models.ExciseJurisdiction),
                Converter = null,
                Getter = static (obj) => ((global::TallyConnector.Core.Models.ExciseJurisdiction)obj).ApplicableFrom,
                Setter = static (obj, value) => ((global::TallyConnector.Core.Models.ExciseJurisdiction)obj).ApplicableFrom = value!,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "ApplicableFrom",
                JsonPropertyName = null
            };

            properties[0] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, propertyInfo0);

            global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string?> propertyInfo1 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::TallyConnector.Core.Models.ExciseJurisdiction),
                Converter = null,
                Getter = static (obj) => ((global::TallyConnector.Core.Models.ExciseJurisdiction)obj).Range,
                Setter = static (obj, value) => ((global::TallyConnector.Core.Models.ExciseJurisdiction)obj).Range = value!,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "Range",
                JsonPropertyName = null
            };

            properties[1] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, propertyInfo1);

            global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string?> propertyInfo2 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::TallyConnector.Core.Models.ExciseJurisdiction),
                Converter = null,
                Getter = static (obj) => ((global::TallyConnector.Core.Models.ExciseJurisdiction)obj).Division,
                Setter = static (obj, value) => ((global::TallyConnector.Core.Models.ExciseJurisdiction)obj).Division = value!,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "Division",
                JsonPropertyName = null
            };

            properties[2] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, propertyInfo2);

            global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string?> propertyInfo3 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::TallyConnector.Core.Models.ExciseJurisdiction),
                Converter = null,
                Getter = static (obj) => ((global::TallyConnector.Core.Models.ExciseJurisdiction)obj).Commissionerate,
                Setter = static (obj, value) => ((global::TallyConnector.Core.Models.ExciseJurisdiction)obj).Commissionerate = value!,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "Commissionerate",
                JsonPropertyName = null
            };

            properties[3] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, propertyInfo3);

            return properties;
        }

        /// <summary>
        /// Writes the four properties in a fixed order, ApplicableFrom first. A null
        /// ExciseJurisdiction becomes JSON null.
        /// </summary>
        private void ExciseJurisdictionSerializeHandler(global::System.Text.Json.Utf8JsonWriter writer, global::TallyConnector.Core.Models.ExciseJurisdiction? value)
        {
            if (value == null)
            {
                writer.WriteNullValue();
                return;
            }

            writer.WriteStartObject();

            writer.WritePropertyName(PropName_applicableFrom);
            // ApplicableFrom goes through the general serializer using the TallyDate metadata of
            // the Default context instance, so whatever converter that metadata carries shapes the
            // date's output.
            global::System.Text.Json.JsonSerializer.Serialize(writer, value.ApplicableFrom, Default.TallyDate);
            // WriteString writes JSON null for a null string, so Range, Division and
            // Commissionerate always appear in the object, even when unset.
            writer.WriteString(PropName_range, value.Range);
            writer.WriteString(PropName_division, value.Division);
            writer.WriteString(PropName_commissionerate, value.Commissionerate);

            writer.WriteEndObject();
        }
    }
}
#pragma warning restore CS8669
