/*
 * Supplies System.Text.Json metadata and direct-write routines for EmployeeGroup (as a single
 * value, array, List and IEnumerable) and for TaxRegimeDetails (single value and List). Each
 * public property builds its JsonTypeInfo from the context's Options on first read, caches it in a
 * backing field and freezes it. The matching Create_ method uses a converter registered in the
 * options for that exact type if there is one. Otherwise it describes the type as an array, list,
 * enumerable or object and wires in a handler from this class. All three EmployeeGroup collection
 * handlers pass each element to EmployeeGroupSerializeHandler, so a change to the element's JSON
 * shape is made in one place.
 */
using System.Text.Json;
using System.Text.Json.Serialization;

namespace TallyConnector.Core.Extensions;

internal partial class JsonContext
{
    /// <summary>
    /// Writes one EmployeeGroup straight to the writer as a flat JSON object, with no reflection
    /// and no per-property metadata lookups. The three collection handlers below call it for each
    /// of their elements, so its output is also the element format for arrays, lists and
    /// enumerables.
    /// </summary>
    private void EmployeeGroupSerializeHandler(global::System.Text.Json.Utf8JsonWriter writer, global::TallyConnector.Core.Models.Masters.Payroll.EmployeeGroup? value)
    {
        // A null group becomes a JSON null rather than an empty object, so a null element inside
        // an array still takes up one slot, for example [ {...}, null ].
        if (value is null)
        {
            writer.WriteNullValue();
            return;
        }

        // Properties go out in a fixed order, from ForPayroll through AlterId, and readers see
        // them in that order. Each name comes from a precomputed PropName_ field rather than a
        // literal string, so the naming used here must match what the read side expects.
        writer.WriteStartObject();
        // Utf8JsonWriter.WriteString writes a JSON null when the string value is null, so null
        // string properties appear as "key": null rather than being left out.
        writer.WriteString(PropName_forPayroll, value.@ForPayroll);
        writer.WriteString(PropName_isEmployeeGroup, value.@IsEmployeeGroup);
        writer.WriteString(PropName_name, value.@Name);
        writer.WriteString(PropName_category, value.@Category);
        writer.WriteString(PropName_categoryId, value.@CategoryId);
        writer.WriteString(PropName_parent, value.@Parent);
        writer.WriteString(PropName_parentId, value.@ParentId);
        writer.WriteString(PropName_emailId, value.@EmailId);
        // ShowOpeningBal is not a plain string, so the property name is written first and the
        // value is then handed to the serializer through the TallyYesNo metadata on the Default
        // context instance. Its JSON form is whatever that metadata produces.
        writer.WritePropertyName(PropName_showOpeningBal);
        JsonSerializer.Serialize(writer, value.@ShowOpeningBal, global::TallyConnector.Core.Extensions.JsonContext.Default.TallyYesNo);
        writer.WriteString(PropName_alias, value.@Alias);
        // MasterId is a nullable int serialized through the NullableInt32 metadata: a value such
        // as 42 becomes the number 42, and a null becomes JSON null. The name has to be written
        // before the value or the writer would be left in an invalid state.
        writer.WritePropertyName(PropName_masterId);
        JsonSerializer.Serialize(writer, value.@MasterId, global::TallyConnector.Core.Extensions.JsonContext.Default.NullableInt32);
        writer.WriteString(PropName_guid, value.@GUID);
        writer.WriteString(PropName_remoteId, value.@RemoteId);
        // AlterId follows the same two-step pattern as MasterId: the name first, then a nullable
        // int value that may be null.
        writer.WritePropertyName(PropName_alterId);
        JsonSerializer.Serialize(writer, value.@AlterId, global::TallyConnector.Core.Extensions.JsonContext.Default.NullableInt32);
        // Closes the object opened by WriteStartObject; leaving it out would leave the writer
        // unbalanced for any enclosing array.
        writer.WriteEndObject();
    }

    /// <summary>
    /// The default JsonTypeInfo for TallyConnector.Core.Models.Masters.Payroll.EmployeeGroup[].
    /// </summary>
    public global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::TallyConnector.Core.Models.Masters.Payroll.EmployeeGroup[]> EmployeeGroupArray
    {
        // Built once on first access and stored in the backing field; later reads return the same
        // frozen instance. The getter always passes makeReadOnly: true, so callers can't change it
        // afterwards.
        get => _EmployeeGroupArray ??= (global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::TallyConnector.Core.Models.Masters.Payroll.EmployeeGroup[]>)Create_EmployeeGroupArray(Options, makeReadOnly: true);
    }

    /// <summary>
    /// Builds the metadata for EmployeeGroup[] from the given options. Arrays need no ObjectCreator
    /// because the library itself collects the elements and allocates the array when reading.
    /// </summary>
    private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::TallyConnector.Core.Models.Masters.Payroll.EmployeeGroup[]> Create_EmployeeGroupArray(global::System.Text.Json.JsonSerializerOptions options, bool makeReadOnly)
    {
        global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::TallyConnector.Core.Models.Masters.Payroll.EmployeeGroup[]> jsonTypeInfo = null!;
        // The converter lookup only runs when the options carry converters; with an empty list
        // there is nothing to find, so control goes straight to the built-in array description.
        if (options.Converters.Count > 0)
        {
            global::System.Text.Json.Serialization.JsonConverter? runtimeProvidedCustomConverter =
                GetRuntimeProvidedCustomConverter(options, typeof(global::TallyConnector.Core.Models.Masters.Payroll.EmployeeGroup[]));
            // A converter registered for EmployeeGroup[] takes over the whole value, and
            // EmployeeGroupArraySerializeHandler isn't used for this type info.
            if (runtimeProvidedCustomConverter != null)
            {
                jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateValueInfo<global::TallyConnector.Core.Models.Masters.Payroll.EmployeeGroup[]>(options, runtimeProvidedCustomConverter);
            }
            else
            {
                // Describes the array as a collection and attaches
                // EmployeeGroupArraySerializeHandler as the direct write path. The library can use
                // that handler when the options allow it, and falls back to its own array logic
                // otherwise.
                global::System.Text.Json.Serialization.Metadata.JsonCollectionInfoValues<global::TallyConnector.Core.Models.Masters.Payroll.EmployeeGroup[]> objectInfo = new()
                {
                    ObjectCreator = default,
                    NumberHandling = default, 
                    SerializeHandler = EmployeeGroupArraySerializeHandler
                };

                // This path matches the no-converters branch below; the two must be kept the same,
                // or behaviour would differ depending only on whether some unrelated converter
                // happens to be registered.
                jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateArrayInfo<global::TallyConnector.Core.Models.Masters.Payroll.EmployeeGroup>(options, objectInfo);
            }
        }
        else
        {
            global::System.Text.Json.Serialization.Metadata.JsonCollectionInfoValues<global::TallyConnector.Core.Models.Masters.Payroll.EmployeeGroup[]> objectInfo = new()
            {
                ObjectCreator = default,
                NumberHandling = default, 
                SerializeHandler = EmployeeGroupArraySerializeHandler
            };

            jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateArrayInfo<global::TallyConnector.Core.Models.Masters.Payroll.EmployeeGroup>(options, objectInfo);
        }
        // MakeReadOnly locks the metadata against further changes; a caller that passes false can
        // still adjust it before first use.
        if (makeReadOnly)
        {
            jsonTypeInfo.MakeReadOnly();
        }
        return jsonTypeInfo;
    }
    /// <summary>
    /// A null array is written as JSON null. An empty array, with Length 0, skips the loop and
    /// gives [].
    /// </summary>
    private void EmployeeGroupArraySerializeHandler(global::System.Text.Json.Utf8JsonWriter writer, global::TallyConnector.Core.Models.Masters.Payroll.EmployeeGroup[]? value)
    {
        if (value is null)
        {
            writer.WriteNullValue();
            return;
        }

        writer.WriteStartArray();

        // Indexes by position instead of enumerating, so every element, null ones included, goes
        // through EmployeeGroupSerializeHandler in array order.
        for (int i = 0; i < value.Length; i++)
        {
            EmployeeGroupSerializeHandler(writer, value[i]);
        }

        writer.WriteEndArray();
    }

    /// <summary>
    /// The default JsonTypeInfo for System.Collections.Generic.List{TallyConnector.Core.Models.Masters.Payroll.EmployeeGroup}.
    /// </summary>
    public global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<global::TallyConnector.Core.Models.Masters.Payroll.EmployeeGroup>> ListEmployeeGroup
    {
        // Cached and frozen on first read, like EmployeeGroupArray, but this one describes
        // List<EmployeeGroup>.
        get => _ListEmployeeGroup ??= (global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<global::TallyConnector.Core.Models.Masters.Payroll.EmployeeGroup>>)Create_ListEmployeeGroup(Options, makeReadOnly: true);
    }

    /// <summary>
    /// Builds the metadata for List&lt;EmployeeGroup&gt;. Unlike the array form, it supplies an
    /// ObjectCreator that makes an empty List, which the library fills element by element when
    /// reading.
    /// </summary>
    private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<global::TallyConnector.Core.Models.Masters.Payroll.EmployeeGroup>> Create_ListEmployeeGroup(global::System.Text.Json.JsonSerializerOptions options, bool makeReadOnly)
    {
        global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<global::TallyConnector.Core.Models.Masters.Payroll.EmployeeGroup>> jsonTypeInfo = null!;
        if (options.Converters.Count > 0)
        {
            global::System.Text.Json.Serialization.JsonConverter? runtimeProvidedCustomConverter =
                GetRuntimeProvidedCustomConverter(options, typeof(global::System.Collections.Generic.List<global::TallyConnector.Core.Models.Masters.Payroll.EmployeeGroup>));
            if (runtimeProvidedCustomConverter != null)
            {
                jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateValueInfo<global::System.Collections.Generic.List<global::TallyConnector.Core.Models.Masters.Payroll.EmployeeGroup>>(options, runtimeProvidedCustomConverter);
            }
            else
            {
                // When no converter is registered for the list type, the list is described with
                // the parameterless List constructor and ListEmployeeGroupSerializeHandler as the
                // fast write path.
                global::System.Text.Json.Serialization.Metadata.JsonCollectionInfoValues<global::System.Collections.Generic.List<global::TallyConnector.Core.Models.Masters.Payroll.EmployeeGroup>> objectInfo = new()
                {
                    ObjectCreator = static () => new global::System.Collections.Generic.List<global::TallyConnector.Core.Models.Masters.Payroll.EmployeeGroup>(),
                    NumberHandling = default, 
                    SerializeHandler = ListEmployeeGroupSerializeHandler
                };

                // CreateListInfo takes both the list type and the element type, so the library can
                // resolve element metadata for EmployeeGroup when reading items.
                jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateListInfo<global::System.Collections.Generic.List<global::TallyConnector.Core.Models.Masters.Payroll.EmployeeGroup>, global::TallyConnector.Core.Models.Masters.Payroll.EmployeeGroup>(options, objectInfo);
            }
        }
        else
        {
            global::System.Text.Json.Serialization.Metadata.JsonCollectionInfoValues<global::System.Collections.Generic.List<global::TallyConnector.Core.Models.Masters.Payroll.EmployeeGroup>> objectInfo = new()
            {
                ObjectCreator = static () => new global::System.Collections.Generic.List<global::TallyConnector.Core.Models.Masters.Payroll.EmployeeGroup>(),
                NumberHandling = default,
                SerializeHandler = ListEmployeeGroupSerializeHandler
            };

            jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateListInfo<global::System.Collections.Generic.List<global::TallyConnector.Core.Models.Masters.Payroll.EmployeeGroup>, global::TallyConnector.Core.Models.Masters.Payroll.EmployeeGroup>(options, objectInfo);
        }
        // Only the public property's call (makeReadOnly: true) freezes the result here; otherwise
        // the caller is left to finish configuring it.
        if (makeReadOnly)
        {
            jsonTypeInfo.MakeReadOnly();
        }
        return jsonTypeInfo;
    }
    /// <summary>
    /// Same output as the array handler, but reads Count and the List indexer. A null list gives
    /// JSON null, and an empty list gives [].
    /// </summary>
    private void ListEmployeeGroupSerializeHandler(global::System.Text.Json.Utf8JsonWriter writer, global::System.Collections.Generic.List<global::TallyConnector.Core.Models.Masters.Payroll.EmployeeGroup>? value)
    {
        if (value is null)
        {
            writer.WriteNullValue();
            return;
        }

        writer.WriteStartArray();

        // A list that is changed while this loop runs could skip or repeat elements, because Count
        // is re-read on each pass.
        for (int i = 0; i < value.Count; i++)
        {
            EmployeeGroupSerializeHandler(writer, value[i]);
        }

        writer.WriteEndArray();
    }

    /// <summary>
    /// The default JsonTypeInfo for System.Collections.Generic.IEnumerable{TallyConnector.Core.Models.Masters.Payroll.EmployeeGroup}.
    /// </summary>
    public global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.IEnumerable<global::TallyConnector.Core.Models.Masters.Payroll.EmployeeGroup>> IEnumerableEmployeeGroup
    {
        // Cached, frozen metadata for IEnumerable<EmployeeGroup>, built on first read from the
        // context's Options.
        get => _IEnumerableEmployeeGroup ??= (global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.IEnumerable<global::TallyConnector.Core.Models.Masters.Payroll.EmployeeGroup>>)Create_IEnumerableEmployeeGroup(Options, makeReadOnly: true);
    }

    /// <summary>
    /// Builds the metadata for IEnumerable&lt;EmployeeGroup&gt;. No ObjectCreator is given because
    /// an interface can't be constructed directly; the concrete type made when reading is left to
    /// the library.
    /// </summary>
    private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.IEnumerable<global::TallyConnector.Core.Models.Masters.Payroll.EmployeeGroup>> Create_IEnumerableEmployeeGroup(global::System.Text.Json.JsonSerializerOptions options, bool makeReadOnly)
    {
        global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.IEnumerable<global::TallyConnector.Core.Models.Masters.Payroll.EmployeeGroup>> jsonTypeInfo = null!;
        if (options.Converters.Count > 0)
        {
            global::System.Text.Json.Serialization.JsonConverter? runtimeProvidedCustomConverter =
                GetRuntimeProvidedCustomConverter(options, typeof(global::System.Collections.Generic.IEnumerable<global::TallyConnector.Core.Models.Masters.Payroll.EmployeeGroup>));
            if (runtimeProvidedCustomConverter != null)
            {
                jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateValueInfo<global::System.Collections.Generic.IEnumerable<global::TallyConnector.Core.Models.Masters.Payroll.EmployeeGroup>>(options, runtimeProvidedCustomConverter);
            }
            else
            {
                // With no converter found, the enumerable is described by CreateIEnumerableInfo
                // and written through IEnumerableEmployeeGroupSerializeHandler.
                global::System.Text.Json.Serialization.Metadata.JsonCollectionInfoValues<global::System.Collections.Generic.IEnumerable<global::TallyConnector.Core.Models.Masters.Payroll.EmployeeGroup>> objectInfo = new()
                {
                    ObjectCreator = default,
                    NumberHandling = default, 
                    SerializeHandler = IEnumerableEmployeeGroupSerializeHandler
                };

                // The element type is passed alongside the interface type so that item metadata
                // can be resolved for EmployeeGroup.
                jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateIEnumerableInfo<global::System.Collections.Generic.IEnumerable<global::TallyConnector.Core.Models.Masters.Payroll.EmployeeGroup>, global::TallyConnector.Core.Models.Masters.Payroll.EmployeeGroup>(options, objectInfo);
            }
        }
        else
        {
            global::System.Text.Json.Serialization.Metadata.JsonCollectionInfoValues<global::System.Collections.Generic.IEnumerable<global::TallyConnector.Core.Models.Masters.Payroll.EmployeeGroup>> objectInfo = new()
            {
                ObjectCreator = default,
                NumberHandling = default, 
                SerializeHandler = IEnumerableEmployeeGroupSerializeHandler
            };

            jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateIEnumerableInfo<global::System.Collections.Generic.IEnumerable<global::TallyConnector.Core.Models.Masters.Payroll.EmployeeGroup>, global::TallyConnector.Core.Models.Masters.Payroll.EmployeeGroup>(options, objectInfo);
        }
        if (makeReadOnly)
        {
            jsonTypeInfo.MakeReadOnly();
        }
        return jsonTypeInfo;
    }
    /// <summary>
    /// Writes any sequence of EmployeeGroup as a JSON array. It enumerates exactly once, so a
    /// lazily evaluated sequence runs its query during serialization, and any exception it throws
    /// comes out of this call.
    /// </summary>
    private void IEnumerableEmployeeGroupSerializeHandler(global::System.Text.Json.Utf8JsonWriter writer, global::System.Collections.Generic.IEnumerable<global::TallyConnector.Core.Models.Masters.Payroll.EmployeeGroup>? value)
    {
        if (value is null)
        {
            writer.WriteNullValue();
            return;
        }

        writer.WriteStartArray();

        // foreach is used because IEnumerable has no indexer or count; the elements are written in
        // the order the enumerator gives them.
        foreach (global::TallyConnector.Core.Models.Masters.Payroll.EmployeeGroup item in value)
        {
            EmployeeGroupSerializeHandler(writer, item);
        }

        // The closing bracket is only written after enumeration finishes; if the sequence throws
        // partway through, the writer is left inside an unclosed array.
        writer.WriteEndArray();
    }

    /// <summary>
    /// The default JsonTypeInfo for TallyConnector.Core.Models.Masters.Payroll.TaxRegimeDetails.
    /// </summary>
    public global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::TallyConnector.Core.Models.Masters.Payroll.TaxRegimeDetails> TaxRegimeDetails
    {
        // Cached, frozen metadata for TaxRegimeDetails; the first read builds it with
        // Create_TaxRegimeDetails and later reads reuse it.
        get => _TaxRegimeDetails ??= (global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::TallyConnector.Core.Models.Masters.Payroll.TaxRegimeDetails>)Create_TaxRegimeDetails(Options, makeReadOnly: true);
    }

    /// <summary>
    /// Builds object metadata for TaxRegimeDetails. Reading uses the parameterless constructor plus
    /// the property setters from TaxRegimeDetailsPropInit, and writing can take the direct
    /// TaxRegimeDetailsSerializeHandler path.
    /// </summary>
    private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::TallyConnector.Core.Models.Masters.Payroll.TaxRegimeDetails> Create_TaxRegimeDetails(global::System.Text.Json.JsonSerializerOptions options, bool makeReadOnly)
    {
        global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::TallyConnector.Core.Models.Masters.Payroll.TaxRegimeDetails> jsonTypeInfo = null!;
        // As with the collection types, a converter registered for TaxRegimeDetails is looked for
        // only when the options hold converters, and it replaces both the property metadata and
        // the write handler.
        if (options.Converters.Count > 0)
        {
            global::System.Text.Json.Serialization.JsonConverter? runtimeProvidedCustomConverter =
                GetRuntimeProvidedCustomConverter(options, typeof(global::TallyConnector.Core.Models.Masters.Payroll.TaxRegimeDetails));
            if (runtimeProvidedCustomConverter != null)
            {
                jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateValueInfo<global::TallyConnector.Core.Models.Masters.Payroll.TaxRegimeDetails>(options, runtimeProvidedCustomConverter);
            }
            else
            {
                // The property initializer is a lambda that captures options and is run by the
                // library when the properties are first needed, not at this point.
                // ConstructorParameterMetadataInitializer is null because the object is built
                // empty and then filled through its setters.
                global::System.Text.Json.Serialization.Metadata.JsonObjectInfoValues<global::TallyConnector.Core.Models.Masters.Payroll.TaxRegimeDetails> objectInfo = new()
                {
                    ObjectCreator = static () => new global::TallyConnector.Core.Models.Masters.Payroll.TaxRegimeDetails(),
                    ObjectWithParameterizedConstructorCreator = null,
                    PropertyMetadataInitializer = _ => TaxRegimeDetailsPropInit(options),
                    ConstructorParameterMetadataInitializer = null,
                    NumberHandling = default, 
                    SerializeHandler = TaxRegimeDetailsSerializeHandler
                };

                // CreateObjectInfo combines the creator, the property list and the write handler
                // into a single JsonTypeInfo for the object.
                jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateObjectInfo<global::TallyConnector.Core.Models.Masters.Payroll.TaxRegimeDetails>(options, objectInfo);
            }
        }
        else
        {
            // Same description as the converter-less branch above; the two must stay the same so
            // results don't depend on whether other converters are registered.
            global::System.Text.Json.Serialization.Metadata.JsonObjectInfoValues<global::TallyConnector.Core.Models.Masters.Payroll.TaxRegimeDetails> objectInfo = new()
            {
                ObjectCreator = static () => new global::TallyConnector.Core.Models.Masters.Payroll.TaxRegimeDetails(),
                ObjectWithParameterizedConstructorCreator = null,
                PropertyMetadataInitializer = _ => TaxRegimeDetailsPropInit(options),
                ConstructorParameterMetadataInitializer = null,
                NumberHandling = default, 
                SerializeHandler = TaxRegimeDetailsSerializeHandler
            };

            jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateObjectInfo<global::TallyConnector.Core.Models.Masters.Payroll.TaxRegimeDetails>(options, objectInfo);
        }
        // Freezing here stops later edits to this type info, including to its property list.
        if (makeReadOnly)
        {
            jsonTypeInfo.MakeReadOnly();
        }
        return jsonTypeInfo;
    }
    /// <summary>
    /// Builds the per-property metadata used for reading, and for writing when the direct handler
    /// isn't used. The array size of 2 must match the number of entries filled in; adding a
    /// property means growing it and adding another info block.
    /// </summary>
    private static global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo[] TaxRegimeDetailsPropInit(global::System.Text.Json.JsonSerializerOptions options)
    {
        var properties = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo[2];

        // ApplicableFrom is described as a public, non-virtual string property read and written
        // through static lambdas. JsonPropertyName is null, so its JSON name comes from
        // PropertyName together with any naming policy in the options.
        var info0 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string?>()
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(global::TallyConnector.Core.Models.Masters.Payroll.TaxRegimeDetails),
            Converter = null,
            Getter = static obj => ((global::TallyConnector.Core.Models.Masters.Payroll.TaxRegimeDetails)obj).@ApplicableFrom,
            Setter = static (obj, value) => ((global::TallyConnector.Core.Models.Masters.Payroll.TaxRegimeDetails)obj).@ApplicableFrom = value!,
            IgnoreCondition = null,
            HasJsonInclude = false,
            IsExtensionData = false,
            NumberHandling = null,
            PropertyName = "ApplicableFrom",
            JsonPropertyName = null
        };
        // CreatePropertyInfo binds the description to these options; slot 0 then holds
        // ApplicableFrom.
        global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo property0 = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<string?>(options, info0);
        properties[0] = property0;

        // TaxRegime is described the same way as ApplicableFrom. The Setter's null-forgiving
        // operator lets a JSON null be stored as a null string.
        var info1 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string?>()
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(global::TallyConnector.Core.Models.Masters.Payroll.TaxRegimeDetails),
            Converter = null,
            Getter = static obj => ((global::TallyConnector.Core.Models.Masters.Payroll.TaxRegimeDetails)obj).@TaxRegime,
            Setter = static (obj, value) => ((global::TallyConnector.Core.Models.Masters.Payroll.TaxRegimeDetails)obj).@TaxRegime = value!,
            IgnoreCondition = null,
            HasJsonInclude = false,
            IsExtensionData = false,
            NumberHandling = null,
            PropertyName = "TaxRegime",
            JsonPropertyName = null
        };
        // Slot 1 holds TaxRegime; properties are listed in the same order as the handler writes
        // them.
        global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo property1 = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<string?>(options, info1);
        properties[1] = property1;

        return properties;
    }

    /// <summary>
    /// Direct write path for TaxRegimeDetails: null becomes JSON null, and otherwise an object with
    /// ApplicableFrom and then TaxRegime.
    /// </summary>
    private void TaxRegimeDetailsSerializeHandler(global::System.Text.Json.Utf8JsonWriter writer, global::TallyConnector.Core.Models.Masters.Payroll.TaxRegimeDetails? value)
    {
        if (value is null)
        {
            writer.WriteNullValue();
            return;
        }

        writer.WriteStartObject();
        // Both values are nullable strings, so, for example, a missing TaxRegime comes out as
        // "key": null and is not left out. The keys come from PropName_ fields, which must agree
        // with the names the property metadata resolves to.
        writer.WriteString(PropName_applicableFrom, value.@ApplicableFrom);
        writer.WriteString(PropName_taxRegime, value.@TaxRegime);
        writer.WriteEndObject();
    }

    /// <summary>
    /// The default JsonTypeInfo for System.Collections.Generic.List{TallyConnector.Core.Models.Masters.Payroll.TaxRegimeDetails}.
    /// </summary>
    public global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<global::TallyConnector.Core.Models.Masters.Payroll.TaxRegimeDetails>> ListTaxRegimeDetails
    {
        // Cached, frozen metadata for List<TaxRegimeDetails>, built once from the context's
        // Options.
        get => _ListTaxRegimeDetails ??= (global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<global::TallyConnector.Core.Models.Masters.Payroll.TaxRegimeDetails>>)Create_ListTaxRegimeDetails(Options, makeReadOnly: true);
    }

    /// <summary>
    /// Builds the metadata for List&lt;TaxRegimeDetails&gt;. When no converter is registered, it
    /// creates an empty List for reading and writes through ListTaxRegimeDetailsSerializeHandler.
    /// </summary>
    private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<global::TallyConnector.Core.Models.Masters.Payroll.TaxRegimeDetails>> Create_ListTaxRegimeDetails(global::System.Text.Json.JsonSerializerOptions options, bool makeReadOnly)
    {
        global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<global::TallyConnector.Core.Models.Masters.Payroll.TaxRegimeDetails>> jsonTypeInfo = null!;
        if (options.Converters.Count > 0)
        {
            global::System.Text.Json.Serialization.JsonConverter? runtimeProvidedCustomConverter =
                GetRuntimeProvidedCustomConverter(options, typeof(global::System.Collections.Generic.List<global::TallyConnector.Core.Models.Masters.Payroll.TaxRegimeDetails>));
            if (runtimeProvidedCustomConverter != null)
            {
                jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateValueInfo<global::System.Collections.Generic.List<global::TallyConnector.Core.Models.Masters.Payroll.TaxRegimeDetails>>(options, runtimeProvidedCustomConverter);
            }
            else
            {
                // The parameterless List constructor is supplied as ObjectCreator so the library
                // can add items one at a time while reading.
                global::System.Text.Json.Serialization.Metadata.JsonCollectionInfoValues<global::System.Collections.Generic.List<global::TallyConnector.Core.Models.Masters.Payroll.TaxRegimeDetails>> objectInfo = new()
                {
                    ObjectCreator = static () => new global::System.Collections.Generic.List<global::TallyConnector.Core.Models.Masters.Payroll.TaxRegimeDetails>(),
                    NumberHandling = default, 
                    SerializeHandler = ListTaxRegimeDetailsSerializeHandler
                };

                // Both the list type and the element type are given, so element items resolve to
                // the TaxRegimeDetails metadata when read.
                jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateListInfo<global::System.Collections.Generic.List<global::TallyConnector.Core.Models.Masters.Payroll.TaxRegimeDetails>, global::TallyConnector.Core.Models.Masters.Payroll.TaxRegimeDetails>(options, objectInfo);
            }
        }
        else
        {
            global::System.Text.Json.Serialization.Metadata.JsonCollectionInfoValues<global::System.Collections.Generic.List<global::TallyConnector.Core.Models.Masters.Payroll.TaxRegimeDetails>> objectInfo = new()
            {
                ObjectCreator = static () => new global::System.Collections.Generic.List<global::TallyConnector.Core.Models.Masters.Payroll.TaxRegimeDetails>(),
                NumberHandling = default,
                SerializeHandler = ListTaxRegimeDetailsSerializeHandler
            };

            jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateListInfo<global::System.Collections.Generic.List<global::TallyConnector.Core.Models.Masters.Payroll.TaxRegimeDetails>, global::TallyConnector.Core.Models.Masters.Payroll.TaxRegimeDetails>(options, objectInfo);
        }
        // Freezing is skipped unless the caller asked for it; the public ListTaxRegimeDetails
        // property always does.
        if (makeReadOnly)
        {
            jsonTypeInfo.MakeReadOnly();
        }
        return jsonTypeInfo;
    }
}
