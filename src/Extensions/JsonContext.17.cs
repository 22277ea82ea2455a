/*
 * Describes to System.Text.Json how to read and write a BankAllocation without reflection.
 * BankAllocationPropInit returns one JsonPropertyInfo per property. Each entry pairs the
 * property's name and declared type with a static getter and setter that cast the boxed object to
 * BankAllocation. The options passed in reach every CreatePropertyInfo call, so any converter,
 * naming policy, ignore rule or number handling left null here is taken from those options. When
 * writing, the serializer follows the array's order, so the listed order is the order of the JSON
 * output.
 */
using System.Text.Json.Serialization;
using System.Text.Json.Serialization.Metadata;
using TallyConnector.Core.Models.Masters.CostCenter;
using TallyConnector.Core.Models.Masters.Inventory;
using TallyConnector.Core.Models.Masters;
using TallyConnector.Core.Models.Masters.Payroll;
using System.Text.Json;
using TallyConnector.Core.Models;
using System;
using System.CodeDom.Compiler;

namespace TallyConnector.Core.Extensions;


internal partial class JsonContext : JsonSerializerContext
{
    /// <summary>
    /// Builds the property metadata for BankAllocation from the caller's JsonSerializerOptions. It
    /// lists seventeen properties: the three TallyDate dates, twelve strings, the
    /// BankTransactionType and the TallyAmount Amount. Only properties listed here are read or
    /// written, so a property added to BankAllocation without an entry here is skipped in JSON both
    /// ways. Each getter and setter casts obj to BankAllocation, so passing any other object type
    /// throws InvalidCastException instead of failing quietly.
    /// </summary>
    private static JsonPropertyInfo[] BankAllocationPropInit(JsonSerializerOptions options)
    {
        // Each entry leaves Converter null, so the converter for TallyDate, TallyAmount,
        // BankTransactionType or string comes from the options. IgnoreCondition and NumberHandling
        // are also null, so the options' defaults apply unchanged. JsonPropertyName is null, so
        // the JSON key comes from PropertyName through the options' naming policy. With no policy,
        // IFSCCode is written as "IFSCCode". Under JsonNamingPolicy.CamelCase the leading capitals
        // are lowered until the last one before a lowercase letter, giving "ifscCode". A reader
        // expecting a fixed key must therefore use the same options. Keep PropertyName equal to
        // the real property name, since the getter and setter lambdas are what access the value.
        JsonPropertyInfo[] properties =
        [
            JsonMetadataServices.CreatePropertyInfo<TallyConnector.Core.Converters.XMLConverterHelpers.TallyDate>(options, new JsonPropertyInfoValues<TallyConnector.Core.Converters.XMLConverterHelpers.TallyDate>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(TallyConnector.Core.Models.BankAllocation),
                Converter = null,
                Getter = static obj => ((TallyConnector.Core.Models.BankAllocation)obj).Date,
                Setter = static (obj, value) => ((TallyConnector.Core.Models.BankAllocation)obj).Date = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "Date",
                JsonPropertyName = null
            }),
            JsonMetadataServices.CreatePropertyInfo<TallyConnector.Core.Converters.XMLConverterHelpers.TallyDate>(options, new JsonPropertyInfoValues<TallyConnector.Core.Converters.XMLConverterHelpers.TallyDate>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(TallyConnector.Core.Models.BankAllocation),
                Converter = null,
                Getter = static obj => ((TallyConnector.Core.Models.BankAllocation)obj).BankersDate,
                Setter = static (obj, value) => ((TallyConnector.Core.Models.BankAllocation)obj).BankersDate = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "BankersDate",
                JsonPropertyName = null
            }),
            JsonMetadataServices.CreatePropertyInfo<TallyConnector.Core.Converters.XMLConverterHelpers.TallyDate>(options, new JsonPropertyInfoValues<TallyConnector.Core.Converters.XMLConverterHelpers.TallyDate>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(TallyConnector.Core.Models.BankAllocation),
                Converter = null,
                Getter = static obj => ((TallyConnector.Core.Models.BankAllocation)obj).InstrumentDate,
                Setter = static (obj, value) => ((TallyConnector.Core.Models.BankAllocation)obj).InstrumentDate = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "InstrumentDate",
                JsonPropertyName = null
            }),
            JsonMetadataServices.CreatePropertyInfo<string>(options, new JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(TallyConnector.Core.Models.BankAllocation),
                Converter = null,
                Getter = static obj => ((TallyConnector.Core.Models.BankAllocation)obj).InstrumentNumber,
                Setter = static (obj, value) => ((TallyConnector.Core.Models.BankAllocation)obj).InstrumentNumber = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "InstrumentNumber",
                JsonPropertyName = null
            }),
            JsonMetadataServices.CreatePropertyInfo<string>(options, new JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(TallyConnector.Core.Models.BankAllocation),
                Converter = null,
                Getter = static obj => ((TallyConnector.Core.Models.BankAllocation)obj).Name,
                Setter = static (obj, value) => ((TallyConnector.Core.Models.BankAllocation)obj).Name = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "Name",
                JsonPropertyName = null
            }),
            JsonMetadataServices.CreatePropertyInfo<string>(options, new JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(TallyConnector.Core.Models.BankAllocation),
                Converter = null,
                Getter = static obj => ((TallyConnector.Core.Models.BankAllocation)obj).Email,
                Setter = static (obj, value) => ((TallyConnector.Core.Models.BankAllocation)obj).Email = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "Email",
                JsonPropertyName = null
            }),
            JsonMetadataServices.CreatePropertyInfo<TallyConnector.Core.Models.BankTransactionType>(options, new JsonPropertyInfoValues<TallyConnector.Core.Models.BankTransactionType>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(TallyConnector.Core.Models.BankAllocation),
                Converter = null,
                Getter = static obj => ((TallyConnector.Core.Models.BankAllocation)obj).TransactionType,
                Setter = static (obj, value) => ((TallyConnector.Core.Models.BankAllocation)obj).TransactionType = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "TransactionType",
                JsonPropertyName = null
            }),
            JsonMetadataServices.CreatePropertyInfo<string>(options, new JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(TallyConnector.Core.Models.BankAllocation),
                Converter = null,
                Getter = static obj => ((TallyConnector.Core.Models.BankAllocation)obj).BankName,
                Setter = static (obj, value) => ((TallyConnector.Core.Models.BankAllocation)obj).BankName = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "BankName",
                JsonPropertyName = null
            }),
            JsonMetadataServices.CreatePropertyInfo<string>(options, new JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(TallyConnector.Core.Models.BankAllocation),
                Converter = null,
                Getter = static obj => ((TallyConnector.Core.Models.BankAllocation)obj).IFSCCode,
                Setter = static (obj, value) => ((TallyConnector.Core.Models.BankAllocation)obj).IFSCCode = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "IFSCCode",
                JsonPropertyName = null
            }),
            JsonMetadataServices.CreatePropertyInfo<string>(options, new JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(TallyConnector.Core.Models.BankAllocation),
                Converter = null,
                Getter = static obj => ((TallyConnector.Core.Models.BankAllocation)obj).AccountNumber,
                Setter = static (obj, value) => ((TallyConnector.Core.Models.BankAllocation)obj).AccountNumber = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "AccountNumber",
                JsonPropertyName = null
            }),
            JsonMetadataServices.CreatePropertyInfo<string>(options, new JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(TallyConnector.Core.Models.BankAllocation),
                Converter = null,
                Getter = static obj => ((TallyConnector.Core.Models.BankAllocation)obj).BeneficiaryCode,
                Setter = static (obj, value) => ((TallyConnector.Core.Models.BankAllocation)obj).BeneficiaryCode = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "BeneficiaryCode",
                JsonPropertyName = null
            }),
            JsonMetadataServices.CreatePropertyInfo<string>(options, new JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(TallyConnector.Core.Models.BankAllocation),
                Converter = null,
                Getter = static obj => ((TallyConnector.Core.Models.BankAllocation)obj).Remarks,
                Setter = static (obj, value) => ((TallyConnector.Core.Models.BankAllocation)obj).Remarks = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "Remarks",
                JsonPropertyName = null
            }),
            JsonMetadataServices.CreatePropertyInfo<string>(options, new JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(TallyConnector.Core.Models.BankAllocation),
                Converter = null,
                Getter = static obj => ((TallyConnector.Core.Models.BankAllocation)obj).TransferMode,
                Setter = static (obj, value) => ((TallyConnector.Core.Models.BankAllocation)obj).TransferMode = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "TransferMode",
                JsonPropertyName = null
            }),
            JsonMetadataServices.CreatePropertyInfo<TallyConnector.Core.Converters.XMLConverterHelpers.TallyAmount>(options, new JsonPropertyInfoValues<TallyConnector.Core.Converters.XMLConverterHelpers.TallyAmount>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(TallyConnector.Core.Models.BankAllocation),
                Converter = null,
                Getter = static obj => ((TallyConnector.Core.Models.BankAllocation)obj).Amount,
                Setter = static (obj, value) => ((TallyConnector.Core.Models.BankAllocation)obj).Amount = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "Amount",
                JsonPropertyName = null
            }),
            JsonMetadataServices.CreatePropertyInfo<string>(options, new JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(TallyConnector.Core.Models.BankAllocation),
                Converter = null,
                Getter = static obj => ((TallyConnector.Core.Models.BankAllocation)obj).PaymentFavouring,
                Setter = static (obj, value) => ((TallyConnector.Core.Models.BankAllocation)obj).PaymentFavouring = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "PaymentFavouring",
                JsonPropertyName = null
            }),
            JsonMetadataServices.CreatePropertyInfo<string>(options, new JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(TallyConnector.Core.Models.BankAllocation),
                Converter = null,
                Getter = static obj => ((TallyConnector.Core.Models.BankAllocation)obj).UniqueReferenceNumber,
                Setter = static (obj, value) => ((TallyConnector.Core.Models.BankAllocation)obj).UniqueReferenceNumber = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "UniqueReferenceNumber",
                JsonPropertyName = null
            }),
            JsonMetadataServices.CreatePropertyInfo<string>(options, new JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(TallyConnector.Core.Models.BankAllocation),
                Converter = null,
                Getter = static obj => ((TallyConnector.Core.Models.BankAllocation)obj).BankPartyName,
                Setter = static (obj, value) => ((TallyConnector.Core.Models.BankAllocation)obj).BankPartyName = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "BankPartyName",
                JsonPropertyName = null
            }),
        ];
        // Every call creates a new array and new JsonPropertyInfo objects tied to the options
        // argument, so metadata built for one options instance is never reused by another. The
        // entries appear in array order, so reordering them changes the order of keys in
        // serialized output but does not affect reading, which matches keys by name.
        return properties;
    }
}
