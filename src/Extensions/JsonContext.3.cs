#pragma warning disable 8669, 1573

namespace TallyConnector.Core.Extensions
{
    // Model types are registered as themselves, as arrays, as List and as IEnumerable, so each of
    // these shapes can be serialized with this context's metadata. The options attribute further
    // down sets a camel-case naming policy, so a property such as NameList gets a JSON name
    // starting with a lowercase letter.
    [global::System.Text.Json.Serialization.JsonSerializableAttribute(typeof(global::TallyConnector.Core.Models.BaseCompany))]
    [global::System.Text.Json.Serialization.JsonSerializableAttribute(typeof(global::TallyConnector.Core.Models.BaseCompany[]))]
    [global::System.Text.Json.Serialization.JsonSerializableAttribute(typeof(global::System.Collections.Generic.List<global::TallyConnector.Core.Models.BaseCompany>))]
    [global::System.Text.Json.Serialization.JsonSerializableAttribute(typeof(global::System.Collections.Generic.IEnumerable<global::TallyConnector.Core.Models.BaseCompany>))]
    [global::System.Text.Json.Serialization.JsonSerializableAttribute(typeof(global::TallyConnector.Core.Models.Company))]
    [global::System.Text.Json.Serialization.JsonSerializableAttribute(typeof(global::TallyConnector.Core.Models.Company[]))]
    [global::System.Text.Json.Serialization.JsonSerializableAttribute(typeof(global::System.Collections.Generic.List<global::TallyConnector.Core.Models.Company>))]
    [global::System.Text.Json.Serialization.JsonSerializableAttribute(typeof(global::System.Collections.Generic.IEnumerable<global::TallyConnector.Core.Models.Company>))]
    [global::System.Text.Json.Serialization.JsonSerializableAttribute(typeof(global::TallyConnector.Core.Models.Masters.Currency))]
    [global::System.Text.Json.Serialization.JsonSerializableAttribute(typeof(global::TallyConnector.Core.Models.Masters.Currency[]))]
    [global::System.Text.Json.Serialization.JsonSerializableAttribute(typeof(global::System.Collections.Generic.List<global::TallyConnector.Core.Models.Masters.Currency>))]
    [global::System.Text.Json.Serialization.JsonSerializableAttribute(typeof(global::System.Collections.Generic.IEnumerable<global::TallyConnector.Core.Models.Masters.Currency>))]
    [global::System.Text.Json.Serialization.JsonSerializableAttribute(typeof(global::TallyConnector.Core.Models.Masters.Group))]
    [global::System.Text.Json.Serialization.JsonSerializableAttribute(typeof(global::TallyConnector.Core.Models.Masters.Group[]))]
    [global::System.Text.Json.Serialization.JsonSerializableAttribute(typeof(global::System.Collections.Generic.List<global::TallyConnector.Core.Models.Masters.Group>))]
    [global::System.Text.Json.Serialization.JsonSerializableAttribute(typeof(global::System.Collections.Generic.IEnumerable<global::TallyConnector.Core.Models.Masters.Group>))]
    [global::System.Text.Json.Serialization.JsonSerializableAttribute(typeof(global::TallyConnector.Core.Models.Masters.Ledger))]
    [global::System.Text.Json.Serialization.JsonSerializableAttribute(typeof(global::TallyConnector.Core.Models.Masters.Ledger[]))]
    [global::System.Text.Json.Serialization.JsonSerializableAttribute(typeof(global::System.Collections.Generic.List<global::TallyConnector.Core.Models.Masters.Ledger>))]
    [global::System.Text.Json.Serialization.JsonSerializableAttribute(typeof(global::System.Collections.Generic.IEnumerable<global::TallyConnector.Core.Models.Masters.Ledger>))]
    [global::System.Text.Json.Serialization.JsonSerializableAttribute(typeof(global::TallyConnector.Core.Models.Masters.CostCenter.CostCategory))]
    [global::System.Text.Json.Serialization.JsonSerializableAttribute(typeof(global::TallyConnector.Core.Models.Masters.CostCenter.CostCategory[]))]
    [global::System.Text.Json.Serialization.JsonSerializableAttribute(typeof(global::System.Collections.Generic.List<global::TallyConnector.Core.Models.Masters.CostCenter.CostCategory>))]
    [global::System.Text.Json.Serialization.JsonSerializableAttribute(typeof(global::System.Collections.Generic.IEnumerable<global::TallyConnector.Core.Models.Masters.CostCenter.CostCategory>))]
    [global::System.Text.Json.Serialization.JsonSerializableAttribute(typeof(global::TallyConnector.Core.Models.Masters.CostCenter.CostCentre))]
    [global::System.Text.Json.Serialization.JsonSerializableAttribute(typeof(global::TallyConnector.Core.Models.Masters.CostCenter.CostCentre[]))]
    [global::System.Text.Json.Serialization.JsonSerializableAttribute(typeof(global::System.Collections.Generic.List<global::TallyConnector.Core.Models.Masters.CostCenter.CostCentre>))]
    [global::System.Text.Json.Serialization.JsonSerializableAttribute(typeof(global::System.Collections.Generic.IEnumerable<global::TallyConnector.Core.Models.Masters.CostCenter.CostCentre>))]
    [global::System.Text.Json.Serialization.JsonSerializableAttribute(typeof(global::TallyConnector.Core.Models.Masters.VoucherType))]
    [global::System.Text.Json.Serialization.JsonSerializableAttribute(typeof(global::TallyConnector.Core.Models.Masters.VoucherType[]))]
    [global::System.Text.Json.Serialization.JsonSerializableAttribute(typeof(global::System.Collections.Generic.List<global::TallyConnector.Core.Models.Masters.VoucherType>))]
    [global::System.Text.Json.Serialization.JsonSerializableAttribute(typeof(global::System.Collections.Generic.IEnumerable<global::TallyConnector.Core.Models.Masters.VoucherType>))]
    [global::System.Text.Json.Serialization.JsonSerializableAttribute(typeof(global::TallyConnector.Core.Models.Voucher))]
    [global::System.Text.Json.Serialization.JsonSerializableAttribute(typeof(global::TallyConnector.Core.Models.Voucher[]))]
    [global::System.Text.Json.Serialization.JsonSerializableAttribute(typeof(global::System.Collections.Generic.List<global::TallyConnector.Core.Models.Voucher>))]
    [global::System.Text.Json.Serialization.JsonSerializableAttribute(typeof(global::System.Collections.Generic.IEnumerable<global::TallyConnector.Core.Models.Voucher>))]
    [global::System.Text.Json.Serialization.JsonSerializableAttribute(typeof(global::TallyConnector.Core.Models.Masters.Inventory.Unit))]
    [global::System.Text.Json.Serialization.JsonSerializableAttribute(typeof(global::TallyConnector.Core.Models.Masters.Inventory.Unit[]))]
    [global::System.Text.Json.Serialization.JsonSerializableAttribute(typeof(global::System.Collections.Generic.List<global::TallyConnector.Core.Models.Masters.Inventory.Unit>))]
    [global::System.Text.Json.Serialization.JsonSerializableAttribute(typeof(global::System.Collections.Generic.IEnumerable<global::TallyConnector.Core.Models.Masters.Inventory.Unit>))]
    [global::System.Text.Json.Serialization.JsonSerializableAttribute(typeof(global::TallyConnector.Core.Models.Masters.Inventory.Godown))]
    [global::System.Text.Json.Serialization.JsonSerializableAttribute(typeof(global::TallyConnector.Core.Models.Masters.Inventory.Godown[]))]
    [global::System.Text.Json.Serialization.JsonSerializableAttribute(typeof(global::System.Collections.Generic.List<global::TallyConnector.Core.Models.Masters.Inventory.Godown>))]
    [global::System.Text.Json.Serialization.JsonSerializableAttribute(typeof(global::System.Collections.Generic.IEnumerable<global::TallyConnector.Core.Models.Masters.Inventory.Godown>))]
    [global::System.Text.Json.Serialization.JsonSerializableAttribute(typeof(global::TallyConnector.Core.Models.Masters.Inventory.StockCategory))]
    [global::System.Text.Json.Serialization.JsonSerializableAttribute(typeof(global::TallyConnector.Core.Models.Masters.Inventory.StockCategory[]))]
    [global::System.Text.Json.Serialization.JsonSerializableAttribute(typeof(global::System.Collections.Generic.List<global::TallyConnector.Core.Models.Masters.Inventory.StockCategory>))]
    [global::System.Text.Json.Serialization.JsonSerializableAttribute(typeof(global::System.Collections.Generic.IEnumerable<global::TallyConnector.Core.Models.Masters.Inventory.StockCategory>))]
    [global::System.Text.Json.Serialization.JsonSerializableAttribute(typeof(global::TallyConnector.Core.Models.Masters.Inventory.StockGroup))]
    [global::System.Text.Json.Serialization.JsonSerializableAttribute(typeof(global::TallyConnector.Core.Models.Masters.Inventory.StockGroup[]))]
    [global::System.Text.Json.Serialization.JsonSerializableAttribute(typeof(global::System.Collections.Generic.List<global::TallyConnector.Core.Models.Masters.Inventory.StockGroup>))]
    [global::System.Text.Json.Serialization.JsonSerializableAttribute(typeof(global::System.Collections.Generic.IEnumerable<global::TallyConnector.Core.Models.Masters.Inventory.StockGroup>))]
    [global::System.Text.Json.Serialization.JsonSerializableAttribute(typeof(global::TallyConnector.Core.Models.Masters.Inventory.StockItem))]
    [global::System.Text.Json.Serialization.JsonSerializableAttribute(typeof(global::TallyConnector.Core.Models.Masters.Inventory.StockItem[]))]
    [global::System.Text.Json.Serialization.JsonSerializableAttribute(typeof(global::System.Collections.Generic.List<global::TallyConnector.Core.Models.Masters.Inventory.StockItem>))]
    [global::System.Text.Json.Serialization.JsonSerializableAttribute(typeof(global::System.Collections.Generic.IEnumerable<global::TallyConnector.Core.Models.Masters.Inventory.StockItem>))]
    [global::System.Text.Json.Serialization.JsonSerializableAttribute(typeof(global::TallyConnector.Core.Models.Masters.Payroll.AttendanceType))]
    [global::System.Text.Json.Serialization.JsonSerializableAttribute(typeof(global::TallyConnector.Core.Models.Masters.Payroll.AttendanceType[]))]
    [global::System.Text.Json.Serialization.JsonSerializableAttribute(typeof(global::System.Collections.Generic.List<global::TallyConnector.Core.Models.Masters.Payroll.AttendanceType>))]
    [global::System.Text.Json.Serialization.JsonSerializableAttribute(typeof(global::System.Collections.Generic.IEnumerable<global::TallyConnector.Core.Models.Masters.Payroll.AttendanceType>))]
    [global::System.Text.Json.Serialization.JsonSerializableAttribute(typeof(global::TallyConnector.Core.Models.Masters.Payroll.EmployeeGroup[]))]
    [global::System.Text.Json.Serialization.JsonSerializableAttribute(typeof(global::TallyConnector.Core.Models.Masters.Payroll.EmployeeGroup[]))]
    [global::System.Text.Json.Serialization.JsonSerializableAttribute(typeof(global::System.Collections.Generic.List<global::TallyConnector.Core.Models.Masters.Payroll.EmployeeGroup>))]
    [global::System.Text.Json.Serialization.JsonSerializableAttribute(typeof(global::System.Collections.Generic.IEnumerable<global::TallyConnector.Core.Models.Masters.Payroll.EmployeeGroup>))]
    [global::System.Text.Json.Serialization.JsonSerializableAttribute(typeof(global::TallyConnector.Core.Models.Masters.Payroll.Employee))]
    [global::System.Text.Json.Serialization.JsonSerializableAttribute(typeof(global::TallyConnector.Core.Models.Masters.Payroll.Employee[]))]
    [global::System.Text.Json.Serialization.JsonSerializableAttribute(typeof(global::System.Collections.Generic.List<global::TallyConnector.Core.Models.Masters.Payroll.Employee>))]
    [global::System.Text.Json.Serialization.JsonSerializableAttribute(typeof(global::System.Collections.Generic.IEnumerable<global::TallyConnector.Core.Models.Masters.Payroll.Employee>))]
    [global::System.Text.Json.Serialization.JsonSourceGenerationOptionsAttribute(PropertyNamingPolicy = global::System.Text.Json.Serialization.JsonKnownNamingPolicy.CamelCase)]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Text.Json.SourceGeneration", "7.0.8.27404")]
    internal partial class JsonContext : global::System.Text.Json.Serialization.JsonSerializerContext, global::System.Text.Json.Serialization.Metadata.IJsonTypeInfoResolver
    {
        /// <summary>
        /// Builds the LanguageNameList metadata for the given options. Passing makeReadOnly as true
        /// freezes the result against further changes, which is what the cached getters in this
        /// context do before they store an instance.
        /// </summary>
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::TallyConnector.Core.Models.LanguageNameList> Create_LanguageNameList(global::System.Text.Json.JsonSerializerOptions options, bool makeReadOnly)
        {
            // Starts as null. Every branch below assigns it before makeReadOnly is checked, so the
            // value returned is never this initial null.
            global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::TallyConnector.Core.Models.LanguageNameList> jsonTypeInfo = null;
            // Holds the converter found in options, if any. It is only assigned inside the Count
            // check below.
            global::System.Text.Json.Serialization.JsonConverter runtimeConverter;
            // Skips the converter lookup when the options carry no converters, because then
            // nothing can override this type and the object description is used directly.
            if (options.Converters.Count > 0)
            {
                // A converter registered in the options that handles LanguageNameList takes
                // precedence over the object description built in the else branch.
                if ((runtimeConverter = GetRuntimeProvidedCustomConverter(options, typeof(global::TallyConnector.Core.Models.LanguageNameList))) != null)
                {
                    // Wraps the found converter as value metadata. For these options,
                    // LanguageNameListPropInit and LanguageNameListSerializeHandler then play no
                    // part in reading or writing this type.
                    jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateValueInfo<global::TallyConnector.Core.Models.LanguageNameList>(options, runtimeConverter);
                }
                else
                {
                    // No matching converter was found, so the type is described as a plain object
                    // with a parameterless constructor and a list of settable properties.
                    var objectInfo = new global::System.Text.Json.Serialization.Metadata.JsonObjectInfoValues<global::TallyConnector.Core.Models.LanguageNameList>
                    {
                        // Reading creates an empty LanguageNameList through this constructor and
                        // then assigns NameList through the setter defined in
                        // LanguageNameListPropInit. No constructor parameters are involved, so the
                        // parameterized creator and its parameter initializer are null.
                        ObjectCreator = () => new global::TallyConnector.Core.Models.LanguageNameList(),
                        ObjectWithParameterizedConstructorCreator = null,
                        PropertyMetadataInitializer = _ => LanguageNameListPropInit(options),
                        ConstructorParameterMetadataInitializer = null,
                        NumberHandling = default,
                        SerializeHandler = LanguageNameListSerializeHandler
                    };

                    jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateObjectInfo<global::TallyConnector.Core.Models.LanguageNameList>(options, objectInfo);
                }
            }
            else
            {
                // Reached when the options hold no converters at all. This description matches the
                // one in the branch above, so any edit to one block has to be repeated in the
                // other to keep behaviour the same.
                var objectInfo = new global::System.Text.Json.Serialization.Metadata.JsonObjectInfoValues<global::TallyConnector.Core.Models.LanguageNameList>
                {
                    ObjectCreator = () => new global::TallyConnector.Core.Models.LanguageNameList(),
                    ObjectWithParameterizedConstructorCreator = null,
                    PropertyMetadataInitializer = _ => LanguageNameListPropInit(options),
                    ConstructorParameterMetadataInitializer = null,
                    NumberHandling = default,
                    SerializeHandler = LanguageNameListSerializeHandler
                };

                jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateObjectInfo<global::TallyConnector.Core.Models.LanguageNameList>(options, objectInfo);
            }

            // The cached getters pass true, so the metadata they hand out cannot be altered
            // afterwards. Passing false leaves the result open to changes by the caller.
            if (makeReadOnly)
            {
                jsonTypeInfo.MakeReadOnly();
            }

            return jsonTypeInfo;
        }

        /// <summary>
        /// Returns the property descriptions for LanguageNameList. The array size of two has to
        /// match the number of slots filled below; a slot left unfilled would stay null in the
        /// returned array.
        /// </summary>
        private static global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo[] LanguageNameListPropInit(global::System.Text.Json.JsonSerializerOptions options)
        {
            global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo[] properties = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo[2];

            // LanguageAlias is marked IgnoreCondition.Always and has neither a getter nor a
            // setter. It is therefore never written and never read, even when a JSON object
            // contains a matching member.
            var info0 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::TallyConnector.Core.Models.LanguageNameList),
                Converter = null,
                Getter = null,
                Setter = null,
                IgnoreCondition = global::System.Text.Json.Serialization.JsonIgnoreCondition.Always,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "LanguageAlias",
                JsonPropertyName = null
            };
            // Slot 0 holds the ignored LanguageAlias entry. It is still listed, so the property is
            // known to the metadata while being excluded from JSON.
            properties[0] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<string>(options, info0);

            // NameList is the only member that takes part in JSON. Its getter and setter are
            // static lambdas that cast the untyped object back to LanguageNameList before reading
            // or writing the property.
            var info1 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<global::TallyConnector.Core.Models.Names>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::TallyConnector.Core.Models.LanguageNameList),
                Converter = null,
                Getter = static obj => ((global::TallyConnector.Core.Models.LanguageNameList)obj).NameList,
                Setter = static (obj, value) => ((global::TallyConnector.Core.Models.LanguageNameList)obj).NameList = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "NameList",
                JsonPropertyName = null
            };
            properties[1] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<global::TallyConnector.Core.Models.Names>(options, info1);

            return properties;
        }

        /// <summary>
        /// Writes a LanguageNameList without consulting the property list. A null instance becomes
        /// a JSON null. Any other instance becomes an object with exactly one member, keyed by
        /// PropName_nameList, whose value is written by NamesSerializeHandler. For example, an
        /// instance with both LanguageAlias and NameList set still produces a one-member object
        /// with no alias.
        /// </summary>
        private void LanguageNameListSerializeHandler(global::System.Text.Json.Utf8JsonWriter writer, global::TallyConnector.Core.Models.LanguageNameList value)
        {
            if (value == null)
            {
                // A null value is written as a JSON null literal in place of an object, and the
                // early return prevents value.NameList from being dereferenced.
                writer.WriteNullValue();
                return;
            }

            // The object contains only the NameList member. This matches LanguageNameListPropInit,
            // where LanguageAlias is excluded from JSON, so both writing paths give the same
            // shape.
            writer.WriteStartObject();
            // Writes the member name from the PropName_nameList field rather than from a string
            // built at this point.
            writer.WritePropertyName(PropName_nameList);
            // Passes NameList on unchanged, null included, so the way an absent name list appears
            // in JSON is decided entirely by NamesSerializeHandler.
            this.NamesSerializeHandler(writer, value.NameList);
            writer.WriteEndObject();
        }

        /// <summary>
        /// Cached metadata for List&lt;LanguageNameList&gt;, built from the context's own Options
        /// the first time this property is read.
        /// </summary>
        public global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<global::TallyConnector.Core.Models.LanguageNameList>> ListLanguageNameList
        {
            // The ?? runs Create_ListLanguageNameList only while the backing field is null. After
            // the first read, later reads return the same read-only instance built with
            // makeReadOnly set to true.
            get => _ListLanguageNameList ?? (_ListLanguageNameList = (global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<global::TallyConnector.Core.Models.LanguageNameList>>)Create_ListLanguageNameList(Options, true));
        }

        /// <summary>
        /// Follows the same converter-first pattern as Create_LanguageNameList but produces list
        /// metadata. Elements are LanguageNameList, and deserialization starts from a new empty
        /// List.
        /// </summary>
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<global::TallyConnector.Core.Models.LanguageNameList>> Create_ListLanguageNameList(global::System.Text.Json.JsonSerializerOptions options, bool makeReadOnly)
        {
            global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<global::TallyConnector.Core.Models.LanguageNameList>> jsonTypeInfo = null;
            global::System.Text.Json.Serialization.JsonConverter runtimeConverter;
            // As in the single-object case, the converter lookup is skipped when the options list
            // no converters.
            if (options.Converters.Count > 0)
            {
                // The lookup is for the List type itself, so a converter registered only for
                // LanguageNameList does not replace the list handling here.
                if ((runtimeConverter = GetRuntimeProvidedCustomConverter(options, typeof(global::System.Collections.Generic.List<global::TallyConnector.Core.Models.LanguageNameList>))) != null)
                {
                    // A converter found for the whole list takes over reading and writing it, and
                    // ListLanguageNameListSerializeHandler is not attached for these options.
                    jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateValueInfo<global::System.Collections.Generic.List<global::TallyConnector.Core.Models.LanguageNameList>>(options, runtimeConverter);
                }
                else
                {
                    // Collection metadata needs no property initializer, because the list's
                    // contents are described by element metadata. Only a creator for an empty list
                    // and the direct writer are supplied.
                    var collectionInfo = new global::System.Text.Json.Serialization.Metadata.JsonCollectionInfoValues<global::System.Collections.Generic.List<global::TallyConnector.Core.Models.LanguageNameList>>
                    {
                        ObjectCreator = () => new global::System.Collections.Generic.List<global::TallyConnector.Core.Models.LanguageNameList>(),
                        NumberHandling = default,
                        SerializeHandler = ListLanguageNameListSerializeHandler
                    };

                    // CreateListInfo is given both the list type and the element type, which is
                    // how the metadata knows the items are LanguageNameList.
                    jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateListInfo<global::System.Collections.Generic.List<global::TallyConnector.Core.Models.LanguageNameList>, global::TallyConnector.Core.Models.LanguageNameList>(options, collectionInfo);
                }
            }
            else
            {
                // Matches the collection description in the converter branch above and is reached
                // when the options hold no converters. Both blocks have to be kept identical when
                // edited.
                var collectionInfo = new global::System.Text.Json.Serialization.Metadata.JsonCollectionInfoValues<global::System.Collections.Generic.List<global::TallyConnector.Core.Models.LanguageNameList>>
                {
                    ObjectCreator = () => new global::System.Collections.Generic.List<global::TallyConnector.Core.Models.LanguageNameList>(),
                    NumberHandling = default,
                    SerializeHandler = ListLanguageNameListSerializeHandler
                };

                jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateListInfo<global::System.Collections.Generic.List<global::TallyConnector.Core.Models.LanguageNameList>, global::TallyConnector.Core.Models.LanguageNameList>(options, collectionInfo);
            }

            // Freezes the list metadata when asked, as the ListLanguageNameList getter does before
            // caching it.
            if (makeReadOnly)
            {
                jsonTypeInfo.MakeReadOnly();
            }
            return jsonTypeInfo;
        }

        /// <summary>
        /// Writes a List&lt;LanguageNameList&gt; as a JSON array, calling the element handler for
        /// each item. For example, a null list gives null, an empty list gives [], and a list
        /// holding a null item followed by an instance gives [null,{...}], because the element
        /// handler writes null for null items.
        /// </summary>
        private void ListLanguageNameListSerializeHandler(global::System.Text.Json.Utf8JsonWriter writer, global::System.Collections.Generic.List<global::TallyConnector.Core.Models.LanguageNameList> value)
        {
            if (value == null)
            {
                // A null list is written as a JSON null literal rather than an empty array, and
                // the early return avoids reading value.Count.
                writer.WriteNullValue();
                return;
            }

            writer.WriteStartArray();

            // The index loop visits items in list order, so the array order in the JSON matches
            // the list order.
            for (int i = 0; i < value.Count; i++)
            {
                // Each item goes through LanguageNameListSerializeHandler, so every element gets
                // the same one-member object shape as a single LanguageNameList.
                this.LanguageNameListSerializeHandler(writer, value[i]);
            }

            writer.WriteEndArray();
        }
        /// <summary>
        /// Cached metadata for Group, built from the context's Options on first read and then
        /// reused.
        /// </summary>
        public global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::TallyConnector.Core.Models.Masters.Group> Group
        {
            // As with ListLanguageNameList, Create_Group runs only while _Group is null. The
            // stored result is read-only because makeReadOnly is passed as true.
            get => _Group ?? (_Group = (global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::TallyConnector.Core.Models.Masters.Group>)Create_Group(Options, true));
        }

        /// <summary>
        /// Builds Group metadata with the same converter-first pattern as Create_LanguageNameList.
        /// Properties come from GroupPropInit, and direct writing goes through
        /// GroupSerializeHandler.
        /// </summary>
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::TallyConnector.Core.Models.Masters.Group> Create_Group(global::System.Text.Json.JsonSerializerOptions options, bool makeReadOnly)
        {
            global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::TallyConnector.Core.Models.Masters.Group> jsonTypeInfo = null;
            global::System.Text.Json.Serialization.JsonConverter runtimeConverter;
            // When the options carry converters, one registered for Group is checked for before
            // the object description is used.
            if (options.Converters.Count > 0)
            {
                if ((runtimeConverter = GetRuntimeProvidedCustomConverter(options, typeof(global::TallyConnector.Core.Models.Masters.Group))) != null)
                {
                    // A converter registered for Group replaces the object metadata, so
                    // GroupPropInit and GroupSerializeHandler are not used with these options.
                    jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateValueInfo<global::TallyConnector.Core.Models.Masters.Group>(options, runtimeConverter);
                }
                else
                {
                    // Group is described as an object created through its parameterless
                    // constructor and filled through the properties that GroupPropInit lists for
                    // the same options.
                    var objectInfo = new global::System.Text.Json.Serialization.Metadata.JsonObjectInfoValues<global::TallyConnector.Core.Models.Masters.Group>
                    {
                        ObjectCreator = () => new global::TallyConnector.Core.Models.Masters.Group(),
                        ObjectWithParameterizedConstructorCreator = null,
                        PropertyMetadataInitializer = _ => GroupPropInit(options),
                        ConstructorParameterMetadataInitializer = null,
                        NumberHandling = default,
                        SerializeHandler = GroupSerializeHandler
                    };

                    jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateObjectInfo<global::TallyConnector.Core.Models.Masters.Group>(options, objectInfo);
                }
            }
            else
            {
                // Reached when the options have no converters. This description matches the
                // converter branch's fallback above, so the two blocks have to change together.
                var objectInfo = new global::System.Text.Json.Serialization.Metadata.JsonObjectInfoValues<global::TallyConnector.Core.Models.Masters.Group>
                {
                    ObjectCreator = () => new global::TallyConnector.Core.Models.Masters.Group(),
                    ObjectWithParameterizedConstructorCreator = null,
                    PropertyMetadataInitializer = _ => GroupPropInit(options),
                    ConstructorParameterMetadataInitializer = null,
                    NumberHandling = default,
                    SerializeHandler = GroupSerializeHandler
                };

                jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateObjectInfo<global::TallyConnector.Core.Models.Masters.Group>(options, objectInfo);
            }
            // The Group getter passes true here, so the metadata it caches is frozen before it is
            // stored in _Group.
            if (makeReadOnly)
            {
                jsonTypeInfo.MakeReadOnly();
            }
            return jsonTypeInfo;
        }
    }
}
#pragma warning restore 8669, 1573
