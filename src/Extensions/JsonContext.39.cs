/*
 * Supplies System.Text.Json metadata and direct-write serializers for the PaymentDetails and
 * Employee models and for lists of PaymentDetails and TaxRegimeDetails, as part of the partial
 * JsonContext resolver. Each public JsonTypeInfo property builds its metadata once through a
 * matching Create_ method and keeps it in a backing field. Each Create_ method either wraps a
 * converter registered on the options or assembles metadata from a creator, a property initializer
 * and a serialize handler. The list handlers write a JSON array and pass every element to the
 * single-object handler for that element type.
 */
using System;
using System.Text.Json;
using System.Collections.Generic;
using System.Text.Json.Serialization;
using System.Text.Json.Serialization.Metadata;
using TallyConnector.Core.Models;
using TallyConnector.Core.Models.Masters.CostCenter;
using TallyConnector.Core.Models.Masters.Payroll;
using TallyConnector.Core.Models.Masters.Inventory;
namespace TallyConnector.Core.Extensions;
#nullable disable annotations

internal partial class JsonContext : global::System.Text.Json.Serialization.JsonSerializerContext, global::System.Text.Json.Serialization.Metadata.IJsonTypeInfoResolver
{
    /// <summary>
    /// Writes a List&lt;TaxRegimeDetails&gt; as a JSON array and passes each element to
    /// TaxRegimeDetailsSerializeHandler. A null list becomes JSON null and an empty list becomes
    /// [].
    /// </summary>
    private void ListTaxRegimeDetailsSerializeHandler(global::System.Text.Json.Utf8JsonWriter writer, global::System.Collections.Generic.List<global::TallyConnector.Core.Models.Masters.Payroll.TaxRegimeDetails> value)
    {
        // The return right after the null token keeps the writer balanced. Falling through would
        // open an array for a list that does not exist.
        if (value == null)
        {
            writer.WriteNullValue();
            return;
        }

        writer.WriteStartArray();

        // Elements are read by index up to Count, so no enumerator is allocated. A two-item list
        // produces an array of two entries, each written by the element handler in list order.
        for (int i = 0; i < value.Count; i++)
        {
            TaxRegimeDetailsSerializeHandler(writer, value[i]);
        }

        writer.WriteEndArray();
    }
    /// <summary>
    /// Reads of this property build the PaymentDetails metadata from the context's Options only
    /// while _PaymentDetails is null. Later reads return that same read-only instance.
    /// </summary>
    public global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::TallyConnector.Core.Models.PaymentDetails> PaymentDetails
    {
        get => _PaymentDetails ??= Create_PaymentDetails(Options, true);
    }

    /// <summary>
    /// Builds PaymentDetails metadata either from a converter supplied at run time or from the
    /// property-level description below. The cached property passes true for makeReadOnly. Passing
    /// false returns metadata that can still be modified before first use.
    /// </summary>
    private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::TallyConnector.Core.Models.PaymentDetails> Create_PaymentDetails(global::System.Text.Json.JsonSerializerOptions options, bool makeReadOnly)
    {
        global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::TallyConnector.Core.Models.PaymentDetails> jsonTypeInfo = null!;
        global::System.Text.Json.Serialization.JsonConverter? customConverter;
        // The Count test skips the converter lookup when no converters are registered. When a
        // converter for PaymentDetails is found, it handles the type entirely, and
        // PaymentDetailsPropInit and PaymentDetailsSerializeHandler are never used for it.
        if (options.Converters.Count > 0 && (customConverter = GetRuntimeProvidedCustomConverter(options, typeof(global::TallyConnector.Core.Models.PaymentDetails))) != null)
        {
            jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateValueInfo<global::TallyConnector.Core.Models.PaymentDetails>(options, customConverter);
        }
        else
        {
            // On the object path, instances come from the parameterless constructor and properties
            // from PaymentDetailsPropInit. PaymentDetailsSerializeHandler is offered to the
            // serializer as a fast path for writing.
            global::System.Text.Json.Serialization.Metadata.JsonObjectInfoValues<global::TallyConnector.Core.Models.PaymentDetails> objectInfo = new global::System.Text.Json.Serialization.Metadata.JsonObjectInfoValues<global::TallyConnector.Core.Models.PaymentDetails>
            {
                ObjectCreator = static () => new global::TallyConnector.Core.Models.PaymentDetails(),
                ObjectWithParameterizedConstructorCreator = null,
                PropertyMetadataInitializer = _ => PaymentDetailsPropInit(options),
                ConstructorParameterMetadataInitializer = null,
                NumberHandling = default,
                SerializeHandler = PaymentDetailsSerializeHandler
            };

            jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateObjectInfo<global::TallyConnector.Core.Models.PaymentDetails>(options, objectInfo);
        }

        // MakeReadOnly freezes the metadata. Any customization has to happen before this call, or
        // on an instance created with makeReadOnly set to false.
        if (makeReadOnly)
        {
            jsonTypeInfo.MakeReadOnly();
        }

        return jsonTypeInfo;
    }
    /// <summary>
    /// Returns one descriptor for each of the eight string properties of PaymentDetails. Each
    /// descriptor has a static getter and setter that cast the boxed object back to PaymentDetails.
    /// The array length must equal the number of slots filled, or a null entry would remain at the
    /// end.
    /// </summary>
    private static global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo[] PaymentDetailsPropInit(global::System.Text.Json.JsonSerializerOptions options)
    {
        var properties = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo[8];

        // PropertyName holds the CLR name and JsonPropertyName is null, so the JSON name follows
        // the options' naming policy when one is set. No converter or ignore condition is
        // attached, so the default handling for string applies.
        var info0 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(global::TallyConnector.Core.Models.PaymentDetails),
            Converter = null,
            Getter = static obj => ((global::TallyConnector.Core.Models.PaymentDetails)obj).DefaultTransactionType,
            Setter = static (obj, value) => ((global::TallyConnector.Core.Models.PaymentDetails)obj).DefaultTransactionType = value!,
            IgnoreCondition = null,
            HasJsonInclude = false,
            IsExtensionData = false,
            NumberHandling = default,
            PropertyName = "DefaultTransactionType",
            JsonPropertyName = null
        };

        // The index decides the order in which the properties are listed. Indices 0 through 7
        // follow the same order in which PaymentDetailsSerializeHandler writes the values.
        properties[0] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info0);

        // The descriptor for InFavour takes slot 1. It follows the same pattern as slot 0: a
        // public, non-virtual string property read and written through static casts.
        var info1 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(global::TallyConnector.Core.Models.PaymentDetails),
            Converter = null,
            Getter = static obj => ((global::TallyConnector.Core.Models.PaymentDetails)obj).InFavour,
            Setter = static (obj, value) => ((global::TallyConnector.Core.Models.PaymentDetails)obj).InFavour = value!,
            IgnoreCondition = null,
            HasJsonInclude = false,
            IsExtensionData = false,
            NumberHandling = default,
            PropertyName = "InFavour",
            JsonPropertyName = null
        };

        properties[1] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info1);

        var info2 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(global::TallyConnector.Core.Models.PaymentDetails),
            Converter = null,
            Getter = static obj => ((global::TallyConnector.Core.Models.PaymentDetails)obj).TransactionName,
            Setter = static (obj, value) => ((global::TallyConnector.Core.Models.PaymentDetails)obj).TransactionName = value!,
            IgnoreCondition = null,
            HasJsonInclude = false,
            IsExtensionData = false,
            NumberHandling = default,
            PropertyName = "TransactionName",
            JsonPropertyName = null
        };

        properties[2] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info2);

        // The descriptor for ChequeCrossComment is slot 3. The setter's value! only suppresses a
        // nullability warning, so a JSON null still assigns null to the property.
        var info3 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(global::TallyConnector.Core.Models.PaymentDetails),
            Converter = null,
            Getter = static obj => ((global::TallyConnector.Core.Models.PaymentDetails)obj).ChequeCrossComment,
            Setter = static (obj, value) => ((global::TallyConnector.Core.Models.PaymentDetails)obj).ChequeCrossComment = value!,
            IgnoreCondition = null,
            HasJsonInclude = false,
            IsExtensionData = false,
            NumberHandling = default,
            PropertyName = "ChequeCrossComment",
            JsonPropertyName = null
        };

        properties[3] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info3);

        var info4 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(global::TallyConnector.Core.Models.PaymentDetails),
            Converter = null,
            Getter = static obj => ((global::TallyConnector.Core.Models.PaymentDetails)obj).SetasDefault,
            Setter = static (obj, value) => ((global::TallyConnector.Core.Models.PaymentDetails)obj).SetasDefault = value!,
            IgnoreCondition = null,
            HasJsonInclude = false,
            IsExtensionData = false,
            NumberHandling = default,
            PropertyName = "SetasDefault",
            JsonPropertyName = null
        };

        properties[4] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info4);

        var info5 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(global::TallyConnector.Core.Models.PaymentDetails),
            Converter = null,
            Getter = static obj => ((global::TallyConnector.Core.Models.PaymentDetails)obj).BankAccountNo,
            Setter = static (obj, value) => ((global::TallyConnector.Core.Models.PaymentDetails)obj).BankAccountNo = value!,
            IgnoreCondition = null,
            HasJsonInclude = false,
            IsExtensionData = false,
            NumberHandling = default,
            PropertyName = "BankAccountNo",
            JsonPropertyName = null
        };

        properties[5] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info5);

        var info6 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(global::TallyConnector.Core.Models.PaymentDetails),
            Converter = null,
            Getter = static obj => ((global::TallyConnector.Core.Models.PaymentDetails)obj).BankBranch,
            Setter = static (obj, value) => ((global::TallyConnector.Core.Models.PaymentDetails)obj).BankBranch = value!,
            IgnoreCondition = null,
            HasJsonInclude = false,
            IsExtensionData = false,
            NumberHandling = default,
            PropertyName = "BankBranch",
            JsonPropertyName = null
        };

        properties[6] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info6);

        // IFSC fills the last slot, index 7. This matches the array size of eight declared at the
        // top of the method.
        var info7 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(global::TallyConnector.Core.Models.PaymentDetails),
            Converter = null,
            Getter = static obj => ((global::TallyConnector.Core.Models.PaymentDetails)obj).IFSC,
            Setter = static (obj, value) => ((global::TallyConnector.Core.Models.PaymentDetails)obj).IFSC = value!,
            IgnoreCondition = null,
            HasJsonInclude = false,
            IsExtensionData = false,
            NumberHandling = default,
            PropertyName = "IFSC",
            JsonPropertyName = null
        };

        properties[7] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info7);

        // The returned array is consumed once by the metadata layer, through the
        // PropertyMetadataInitializer set in Create_PaymentDetails.
        return properties;
    }
    /// <summary>
    /// Writes a PaymentDetails object directly, using the PropName_ fields for the keys instead of
    /// looking up per-property metadata. The eight strings are written in the same order as the
    /// descriptors in PaymentDetailsPropInit.
    /// </summary>
    private void PaymentDetailsSerializeHandler(global::System.Text.Json.Utf8JsonWriter writer, global::TallyConnector.Core.Models.PaymentDetails value)
    {
        // A null object is written as a bare JSON null, and no braces are opened. This is also how
        // a null entry inside a List<PaymentDetails> appears in the output.
        if (value is null)
        {
            writer.WriteNullValue();
            return;
        }

        writer.WriteStartObject();
        // WriteString with a null string writes a JSON null, so all eight keys always appear. For
        // example, an object with only IFSC set produces seven null values and one string value.
        writer.WriteString(PropName_defaultTransactionType, value.DefaultTransactionType);
        writer.WriteString(PropName_inFavour, value.InFavour);
        writer.WriteString(PropName_transactionName, value.TransactionName);
        writer.WriteString(PropName_chequeCrossComment, value.ChequeCrossComment);
        writer.WriteString(PropName_setasDefault, value.SetasDefault);
        writer.WriteString(PropName_bankAccountNo, value.BankAccountNo);
        writer.WriteString(PropName_bankBranch, value.BankBranch);
        writer.WriteString(PropName_ifsc, value.IFSC);
        writer.WriteEndObject();
    }
    /// <summary>
    /// Reads of this property build the List&lt;PaymentDetails&gt; metadata only while
    /// _ListPaymentDetails is null. The result is made read-only before it is stored.
    /// </summary>
    public global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<global::TallyConnector.Core.Models.PaymentDetails>> ListPaymentDetails
    {
        get => _ListPaymentDetails ??= Create_ListPaymentDetails(Options, true);
    }

    private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<global::TallyConnector.Core.Models.PaymentDetails>> Create_ListPaymentDetails(global::System.Text.Json.JsonSerializerOptions options, bool makeReadOnly)
    {
        global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<global::TallyConnector.Core.Models.PaymentDetails>> jsonTypeInfo = null!;
        global::System.Text.Json.Serialization.JsonConverter? customConverter;
        // This uses the same converter-first rule as PaymentDetails. A converter registered for
        // the list type itself replaces the collection metadata and
        // ListPaymentDetailsSerializeHandler.
        if (options.Converters.Count > 0 && (customConverter = GetRuntimeProvidedCustomConverter(options, typeof(global::System.Collections.Generic.List<global::TallyConnector.Core.Models.PaymentDetails>))) != null)
        {
            jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateValueInfo<global::System.Collections.Generic.List<global::TallyConnector.Core.Models.PaymentDetails>>(options, customConverter);
        }
        else
        {
            // Collection metadata needs only a creator for an empty list and the fast-path
            // handler. CreateListInfo receives PaymentDetails as the element type for reading the
            // items.
            global::System.Text.Json.Serialization.Metadata.JsonCollectionInfoValues<global::System.Collections.Generic.List<global::TallyConnector.Core.Models.PaymentDetails>> collectionInfo = new global::System.Text.Json.Serialization.Metadata.JsonCollectionInfoValues<global::System.Collections.Generic.List<global::TallyConnector.Core.Models.PaymentDetails>>
            {
                ObjectCreator = static () => new global::System.Collections.Generic.List<global::TallyConnector.Core.Models.PaymentDetails>(),
                NumberHandling = default,
                SerializeHandler = ListPaymentDetailsSerializeHandler
            };

            jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateListInfo<global::System.Collections.Generic.List<global::TallyConnector.Core.Models.PaymentDetails>, global::TallyConnector.Core.Models.PaymentDetails>(options, collectionInfo);
        }

        // This freezes the list metadata in the same way as the object case. The cached property
        // always passes true.
        if (makeReadOnly)
        {
            jsonTypeInfo.MakeReadOnly();
        }

        return jsonTypeInfo;
    }
    /// <summary>
    /// A null list becomes JSON null. Otherwise the handler writes an array and hands each element
    /// to PaymentDetailsSerializeHandler, so a null element is written as null in its position.
    /// </summary>
    private void ListPaymentDetailsSerializeHandler(global::System.Text.Json.Utf8JsonWriter writer, global::System.Collections.Generic.List<global::TallyConnector.Core.Models.PaymentDetails> value)
    {
        if (value == null)
        {
            writer.WriteNullValue();
            return;
        }

        writer.WriteStartArray();

        // The loop goes by index in list order. A list with three items, where the second is null,
        // produces an object, then null, then an object.
        for (int i = 0; i < value.Count; i++)
        {
            PaymentDetailsSerializeHandler(writer, value[i]);
        }

        writer.WriteEndArray();
    }
    /// <summary>
    /// Reads of this property build the Employee metadata only while _Employee is null. Later reads
    /// share that one read-only instance.
    /// </summary>
    public global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::TallyConnector.Core.Models.Masters.Payroll.Employee> Employee
    {
        get => _Employee ??= Create_Employee(Options, true);
    }

    /// <summary>
    /// Follows the same two-way choice as Create_PaymentDetails. Without a runtime converter,
    /// Employee is created with its parameterless constructor, described by EmployeePropInit and
    /// written by EmployeeSerializeHandler.
    /// </summary>
    private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::TallyConnector.Core.Models.Masters.Payroll.Employee> Create_Employee(global::System.Text.Json.JsonSerializerOptions options, bool makeReadOnly)
    {
        global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::TallyConnector.Core.Models.Masters.Payroll.Employee> jsonTypeInfo = null!;
        global::System.Text.Json.Serialization.JsonConverter? customConverter;
        // A converter registered on the options for Employee replaces all of the property-level
        // metadata. The lookup runs only when at least one converter is registered.
        if (options.Converters.Count > 0 && (customConverter = GetRuntimeProvidedCustomConverter(options, typeof(global::TallyConnector.Core.Models.Masters.Payroll.Employee))) != null)
        {
            jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateValueInfo<global::TallyConnector.Core.Models.Masters.Payroll.Employee>(options, customConverter);
        }
        else
        {
            global::System.Text.Json.Serialization.Metadata.JsonObjectInfoValues<global::TallyConnector.Core.Models.Masters.Payroll.Employee> objectInfo = new global::System.Text.Json.Serialization.Metadata.JsonObjectInfoValues<global::TallyConnector.Core.Models.Masters.Payroll.Employee>
            {
                // ObjectWithParameterizedConstructorCreator and
                // ConstructorParameterMetadataInitializer are both null. Reading JSON into an
                // Employee therefore creates an empty instance first and then assigns its
                // properties.
                ObjectCreator = static () => new global::TallyConnector.Core.Models.Masters.Payroll.Employee(),
                ObjectWithParameterizedConstructorCreator = null,
                PropertyMetadataInitializer = _ => EmployeePropInit(options),
                ConstructorParameterMetadataInitializer = null,
                NumberHandling = default,
                SerializeHandler = EmployeeSerializeHandler
            };

            jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateObjectInfo<global::TallyConnector.Core.Models.Masters.Payroll.Employee>(options, objectInfo);
        }

        // Freezing happens only on request. The Employee property passes true, so the cached
        // metadata cannot be changed after it is returned.
        if (makeReadOnly)
        {
            jsonTypeInfo.MakeReadOnly();
        }

        return jsonTypeInfo;
    }
}
