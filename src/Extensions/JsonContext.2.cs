/*
 * Builds the System.Text.Json property metadata for the Company model. CompanyPropInit fills a
 * fixed array of thirty-two JsonPropertyInfo entries, each made from a JsonPropertyInfoValues
 * record that gives a property's name, the type that declares it, and static lambdas that read or
 * write it on an object passed as object. The entries cover Company's own text fields and
 * TallyYesNo flags, then the Name, GUID, TallyDate and CompNum members declared on BaseCompany,
 * then three members from TallyXmlJson and TallyBaseObject marked as always ignored. Every entry
 * is bound to the single options instance passed in, and the method keeps no state between calls.
 */
namespace TallyConnector.Core.Extensions;

using System.Text.Json.Serialization.Metadata;
using TallyConnector.Core.Converters.XMLConverterHelpers;
using TallyConnector.Core.Models;
using TallyConnector.Core.Models.Masters;
using TallyConnector.Core.Models.Masters.Inventory;
using TallyConnector.Core.Models.Masters.Payroll;
using Action = Models.Action;

internal partial class JsonContext : System.Text.Json.Serialization.JsonSerializerContext
{
	/// <summary>
	/// Returns a new array on each call. Slot i holds the entry built from info i, so the array
	/// index, the numeric suffix of the local names and the position in the written JSON all agree.
	/// Each entry is created by JsonMetadataServices.CreatePropertyInfo with the same options
	/// argument, so the naming policy, default ignore rule and converters registered on those
	/// options apply to every property here.
	/// </summary>
	private static System.Text.Json.Serialization.Metadata.JsonPropertyInfo[] CompanyPropInit(System.Text.Json.JsonSerializerOptions options)
	{
		// The length must equal the number of entries filled below. Adding a property means
		// raising this count and filling the new slot; otherwise the assignment throws
		// IndexOutOfRangeException, or a trailing slot stays null.
		var properties = new System.Text.Json.Serialization.Metadata.JsonPropertyInfo[32];

		// Every values record in this method follows one pattern. IsProperty and IsPublic mark a
		// public property. Converter null lets the converter be resolved from the options for the
		// declared type. IgnoreCondition null leaves the choice to the options'
		// DefaultIgnoreCondition. JsonPropertyName null means the JSON name comes from
		// PropertyName, passed through any naming policy set on the options. The getter casts its
		// object argument, so any instance that is not a Company throws InvalidCastException.
		var info0 = new System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
		{
			IsProperty = true,
			IsPublic = true,
			IsVirtual = false,
			DeclaringType = typeof(TallyConnector.Core.Models.Company),
			Converter = null,
			Getter = static obj => ((TallyConnector.Core.Models.Company)obj).FormalName,
			Setter = static (obj, value) => ((TallyConnector.Core.Models.Company)obj).FormalName = value!,
			IgnoreCondition = null,
			HasJsonInclude = false,
			IsExtensionData = false,
			NumberHandling = null,
			PropertyName = "FormalName",
			JsonPropertyName = null
		};
		// The type argument ties the entry to string, so the string converter from the options is
		// used. In FormalName's setter the ! only silences the nullable warning; a JSON null is
		// stored in the property unchanged, since nothing checks for it here.
		var property0 = System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<string>(options, info0);
		// Slot 0 makes FormalName the first property written for a Company.
		properties[0] = property0;

		// State, like the other plain text fields up to index 13, has a setter that passes a JSON
		// null straight to the property.
		var info1 = new System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
		{
			IsProperty = true,
			IsPublic = true,
			IsVirtual = false,
			DeclaringType = typeof(TallyConnector.Core.Models.Company),
			Converter = null,
			Getter = static obj => ((TallyConnector.Core.Models.Company)obj).State,
			Setter = static (obj, value) => ((TallyConnector.Core.Models.Company)obj).State = value,
			IgnoreCondition = null,
			HasJsonInclude = false,
			IsExtensionData = false,
			NumberHandling = null,
			PropertyName = "State",
			JsonPropertyName = null
		};
		// Entries 1 through 13 differ from entry 0 only in the getter, the setter and
		// PropertyName. When copying a block to add a field, change all three together; a mismatch
		// would read one property, write another, and label both with a third name.
		var property1 = System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<string>(options, info1);
		properties[1] = property1;

		var info2 = new System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
		{
			IsProperty = true,
			IsPublic = true,
			IsVirtual = false,
			DeclaringType = typeof(TallyConnector.Core.Models.Company),
			Converter = null,
			Getter = static obj => ((TallyConnector.Core.Models.Company)obj).Country,
			Setter = static (obj, value) => ((TallyConnector.Core.Models.Company)obj).Country = value,
			IgnoreCondition = null,
			HasJsonInclude = false,
			IsExtensionData = false,
			NumberHandling = null,
			PropertyName = "Country",
			JsonPropertyName = null
		};
		var property2 = System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<string>(options, info2);
		properties[2] = property2;

		var info3 = new System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
		{
			IsProperty = true,
			IsPublic = true,
			IsVirtual = false,
			DeclaringType = typeof(TallyConnector.Core.Models.Company),
			Converter = null,
			Getter = static obj => ((TallyConnector.Core.Models.Company)obj).PinCode,
			Setter = static (obj, value) => ((TallyConnector.Core.Models.Company)obj).PinCode = value,
			IgnoreCondition = null,
			HasJsonInclude = false,
			IsExtensionData = false,
			NumberHandling = null,
			PropertyName = "PinCode",
			JsonPropertyName = null
		};
		var property3 = System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<string>(options, info3);
		properties[3] = property3;

		var info4 = new System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
		{
			IsProperty = true,
			IsPublic = true,
			IsVirtual = false,
			DeclaringType = typeof(TallyConnector.Core.Models.Company),
			Converter = null,
			Getter = static obj => ((TallyConnector.Core.Models.Company)obj).PhoneNumber,
			Setter = static (obj, value) => ((TallyConnector.Core.Models.Company)obj).PhoneNumber = value,
			IgnoreCondition = null,
			HasJsonInclude = false,
			IsExtensionData = false,
			NumberHandling = null,
			PropertyName = "PhoneNumber",
			JsonPropertyName = null
		};
		var property4 = System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<string>(options, info4);
		properties[4] = property4;

		// MobileNumber and PhoneNumber are separate entries with separate JSON names. Both are
		// plain strings, so neither value is parsed or normalised when read.
		var info5 = new System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
		{
			IsProperty = true,
			IsPublic = true,
			IsVirtual = false,
			DeclaringType = typeof(TallyConnector.Core.Models.Company),
			Converter = null,
			Getter = static obj => ((TallyConnector.Core.Models.Company)obj).MobileNumber,
			Setter = static (obj, value) => ((TallyConnector.Core.Models.Company)obj).MobileNumber = value,
			IgnoreCondition = null,
			HasJsonInclude = false,
			IsExtensionData = false,
			NumberHandling = null,
			PropertyName = "MobileNumber",
			JsonPropertyName = null
		};
		var property5 = System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<string>(options, info5);
		properties[5] = property5;

		// Address is typed string, so it is written and read as a single JSON string.
		var info6 = new System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
		{
			IsProperty = true,
			IsPublic = true,
			IsVirtual = false,
			DeclaringType = typeof(TallyConnector.Core.Models.Company),
			Converter = null,
			Getter = static obj => ((TallyConnector.Core.Models.Company)obj).Address,
			Setter = static (obj, value) => ((TallyConnector.Core.Models.Company)obj).Address = value,
			IgnoreCondition = null,
			HasJsonInclude = false,
			IsExtensionData = false,
			NumberHandling = null,
			PropertyName = "Address",
			JsonPropertyName = null
		};
		var property6 = System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<string>(options, info6);
		properties[6] = property6;

		var info7 = new System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
		{
			IsProperty = true,
			IsPublic = true,
			IsVirtual = false,
			DeclaringType = typeof(TallyConnector.Core.Models.Company),
			Converter = null,
			Getter = static obj => ((TallyConnector.Core.Models.Company)obj).FaxNumber,
			Setter = static (obj, value) => ((TallyConnector.Core.Models.Company)obj).FaxNumber = value,
			IgnoreCondition = null,
			HasJsonInclude = false,
			IsExtensionData = false,
			NumberHandling = null,
			PropertyName = "FaxNumber",
			JsonPropertyName = null
		};
		var property7 = System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<string>(options, info7);
		properties[7] = property7;

		var info8 = new System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
		{
			IsProperty = true,
			IsPublic = true,
			IsVirtual = false,
			DeclaringType = typeof(TallyConnector.Core.Models.Company),
			Converter = null,
			Getter = static obj => ((TallyConnector.Core.Models.Company)obj).Email,
			Setter = static (obj, value) => ((TallyConnector.Core.Models.Company)obj).Email = value,
			IgnoreCondition = null,
			HasJsonInclude = false,
			IsExtensionData = false,
			NumberHandling = null,
			PropertyName = "Email",
			JsonPropertyName = null
		};
		var property8 = System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<string>(options, info8);
		properties[8] = property8;

		var info9 = new System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
		{
			IsProperty = true,
			IsPublic = true,
			IsVirtual = false,
			DeclaringType = typeof(TallyConnector.Core.Models.Company),
			Converter = null,
			Getter = static obj => ((TallyConnector.Core.Models.Company)obj).Website,
			Setter = static (obj, value) => ((TallyConnector.Core.Models.Company)obj).Website = value,
			IgnoreCondition = null,
			HasJsonInclude = false,
			IsExtensionData = false,
			NumberHandling = null,
			PropertyName = "Website",
			JsonPropertyName = null
		};
		var property9 = System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<string>(options, info9);
		properties[9] = property9;

		// TANNumber and TANRegNumber are distinct properties. They are written in this order,
		// index 10 then index 11.
		var info10 = new System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
		{
			IsProperty = true,
			IsPublic = true,
			IsVirtual = false,
			DeclaringType = typeof(TallyConnector.Core.Models.Company),
			Converter = null,
			Getter = static obj => ((TallyConnector.Core.Models.Company)obj).TANNumber,
			Setter = static (obj, value) => ((TallyConnector.Core.Models.Company)obj).TANNumber = value,
			IgnoreCondition = null,
			HasJsonInclude = false,
			IsExtensionData = false,
			NumberHandling = null,
			PropertyName = "TANNumber",
			JsonPropertyName = null
		};
		var property10 = System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<string>(options, info10);
		properties[10] = property10;

		var info11 = new System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
		{
			IsProperty = true,
			IsPublic = true,
			IsVirtual = false,
			DeclaringType = typeof(TallyConnector.Core.Models.Company),
			Converter = null,
			Getter = static obj => ((TallyConnector.Core.Models.Company)obj).TANRegNumber,
			Setter = static (obj, value) => ((TallyConnector.Core.Models.Company)obj).TANRegNumber = value,
			IgnoreCondition = null,
			HasJsonInclude = false,
			IsExtensionData = false,
			NumberHandling = null,
			PropertyName = "TANRegNumber",
			JsonPropertyName = null
		};
		var property11 = System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<string>(options, info11);
		properties[11] = property11;

		var info12 = new System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
		{
			IsProperty = true,
			IsPublic = true,
			IsVirtual = false,
			DeclaringType = typeof(TallyConnector.Core.Models.Company),
			Converter = null,
			Getter = static obj => ((TallyConnector.Core.Models.Company)obj).TDSDeductorType,
			Setter = static (obj, value) => ((TallyConnector.Core.Models.Company)obj).TDSDeductorType = value,
			IgnoreCondition = null,
			HasJsonInclude = false,
			IsExtensionData = false,
			NumberHandling = null,
			PropertyName = "TDSDeductorType",
			JsonPropertyName = null
		};
		// Index 13 is the last string field that Company declares itself; from index 14 the value
		// type changes.
		var property12 = System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<string>(options, info12);
		properties[12] = property12;

		var info13 = new System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
		{
			IsProperty = true,
			IsPublic = true,
			IsVirtual = false,
			DeclaringType = typeof(TallyConnector.Core.Models.Company),
			Converter = null,
			Getter = static obj => ((TallyConnector.Core.Models.Company)obj).TDSDeductorBranch,
			Setter = static (obj, value) => ((TallyConnector.Core.Models.Company)obj).TDSDeductorBranch = value,
			IgnoreCondition = null,
			HasJsonInclude = false,
			IsExtensionData = false,
			NumberHandling = null,
			PropertyName = "TDSDeductorBranch",
			JsonPropertyName = null
		};
		var property13 = System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<string>(options, info13);
		properties[13] = property13;

		// Entries 14 through 22 hold TallyYesNo values. Because Converter is null, how a
		// TallyYesNo is written and read depends on the converter the options resolve for that
		// type, not on anything set in this method.
		var info14 = new System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<TallyConnector.Core.Converters.XMLConverterHelpers.TallyYesNo>
		{
			IsProperty = true,
			IsPublic = true,
			IsVirtual = false,
			DeclaringType = typeof(TallyConnector.Core.Models.Company),
			Converter = null,
			Getter = static obj => ((TallyConnector.Core.Models.Company)obj).IsInventoryOn,
			Setter = static (obj, value) => ((TallyConnector.Core.Models.Company)obj).IsInventoryOn = value,
			IgnoreCondition = null,
			HasJsonInclude = false,
			IsExtensionData = false,
			NumberHandling = null,
			PropertyName = "IsInventoryOn",
			JsonPropertyName = null
		};
		// The generic argument must match the values record's type. Passing info14 to
		// CreatePropertyInfo<string> would not compile, which stops a flag entry from being built
		// with the wrong value type.
		var property14 = System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<TallyConnector.Core.Converters.XMLConverterHelpers.TallyYesNo>(options, info14);
		properties[14] = property14;

		var info15 = new System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<TallyConnector.Core.Converters.XMLConverterHelpers.TallyYesNo>
		{
			IsProperty = true,
			IsPublic = true,
			IsVirtual = false,
			DeclaringType = typeof(TallyConnector.Core.Models.Company),
			Converter = null,
			Getter = static obj => ((TallyConnector.Core.Models.Company)obj).IntegrateAccountswithInventory,
			Setter = static (obj, value) => ((TallyConnector.Core.Models.Company)obj).IntegrateAccountswithInventory = value,
			IgnoreCondition = null,
			HasJsonInclude = false,
			IsExtensionData = false,
			NumberHandling = null,
			PropertyName = "IntegrateAccountswithInventory",
			JsonPropertyName = null
		};
		// IntegrateAccountswithInventory keeps its exact casing in PropertyName. Unless the
		// options apply a naming policy, the JSON key matches it character for character,
		// including the lowercase "with".
		var property15 = System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<TallyConnector.Core.Converters.XMLConverterHelpers.TallyYesNo>(options, info15);
		properties[15] = property15;

		var info16 = new System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<TallyConnector.Core.Converters.XMLConverterHelpers.TallyYesNo>
		{
			IsProperty = true,
			IsPublic = true,
			IsVirtual = false,
			DeclaringType = typeof(TallyConnector.Core.Models.Company),
			Converter = null,
			Getter = static obj => ((TallyConnector.Core.Models.Company)obj).IsBillWiseOn,
			Setter = static (obj, value) => ((TallyConnector.Core.Models.Company)obj).IsBillWiseOn = value,
			IgnoreCondition = null,
			HasJsonInclude = false,
			IsExtensionData = false,
			NumberHandling = null,
			PropertyName = "IsBillWiseOn",
			JsonPropertyName = null
		};
		var property16 = System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<TallyConnector.Core.Converters.XMLConverterHelpers.TallyYesNo>(options, info16);
		properties[16] = property16;

		var info17 = new System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<TallyConnector.Core.Converters.XMLConverterHelpers.TallyYesNo>
		{
			IsProperty = true,
			IsPublic = true,
			IsVirtual = false,
			DeclaringType = typeof(TallyConnector.Core.Models.Company),
			Converter = null,
			Getter = static obj => ((TallyConnector.Core.Models.Company)obj).IsCostCentersOn,
			Setter = static (obj, value) => ((TallyConnector.Core.Models.Company)obj).IsCostCentersOn = value,
			IgnoreCondition = null,
			HasJsonInclude = false,
			IsExtensionData = false,
			NumberHandling = null,
			PropertyName = "IsCostCentersOn",
			JsonPropertyName = null
		};
		var property17 = System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<TallyConnector.Core.Converters.XMLConverterHelpers.TallyYesNo>(options, info17);
		properties[17] = property17;

		var info18 = new System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<TallyConnector.Core.Converters.XMLConverterHelpers.TallyYesNo>
		{
			IsProperty = true,
			IsPublic = true,
			IsVirtual = false,
			DeclaringType = typeof(TallyConnector.Core.Models.Company),
			Converter = null,
			Getter = static obj => ((TallyConnector.Core.Models.Company)obj).IsTDSOn,
			Setter = static (obj, value) => ((TallyConnector.Core.Models.Company)obj).IsTDSOn = value,
			IgnoreCondition = null,
			HasJsonInclude = false,
			IsExtensionData = false,
			NumberHandling = null,
			PropertyName = "IsTDSOn",
			JsonPropertyName = null
		};
		// IsTDSOn and IsTCSOn at indexes 18 and 19 are independent flags; the metadata sets no
		// rule that links their values.
		var property18 = System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<TallyConnector.Core.Converters.XMLConverterHelpers.TallyYesNo>(options, info18);
		properties[18] = property18;

		var info19 = new System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<TallyConnector.Core.Converters.XMLConverterHelpers.TallyYesNo>
		{
			IsProperty = true,
			IsPublic = true,
			IsVirtual = false,
			DeclaringType = typeof(TallyConnector.Core.Models.Company),
			Converter = null,
			Getter = static obj => ((TallyConnector.Core.Models.Company)obj).IsTCSOn,
			Setter = static (obj, value) => ((TallyConnector.Core.Models.Company)obj).IsTCSOn = value,
			IgnoreCondition = null,
			HasJsonInclude = false,
			IsExtensionData = false,
			NumberHandling = null,
			PropertyName = "IsTCSOn",
			JsonPropertyName = null
		};
		var property19 = System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<TallyConnector.Core.Converters.XMLConverterHelpers.TallyYesNo>(options, info19);
		properties[19] = property19;

		var info20 = new System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<TallyConnector.Core.Converters.XMLConverterHelpers.TallyYesNo>
		{
			IsProperty = true,
			IsPublic = true,
			IsVirtual = false,
			DeclaringType = typeof(TallyConnector.Core.Models.Company),
			Converter = null,
			Getter = static obj => ((TallyConnector.Core.Models.Company)obj).IsGSTOn,
			Setter = static (obj, value) => ((TallyConnector.Core.Models.Company)obj).IsGSTOn = value,
			IgnoreCondition = null,
			HasJsonInclude = false,
			IsExtensionData = false,
			NumberHandling = null,
			PropertyName = "IsGSTOn",
			JsonPropertyName = null
		};
		var property20 = System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<TallyConnector.Core.Converters.XMLConverterHelpers.TallyYesNo>(options, info20);
		properties[20] = property20;

		var info21 = new System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<TallyConnector.Core.Converters.XMLConverterHelpers.TallyYesNo>
		{
			IsProperty = true,
			IsPublic = true,
			IsVirtual = false,
			DeclaringType = typeof(TallyConnector.Core.Models.Company),
			Converter = null,
			Getter = static obj => ((TallyConnector.Core.Models.Company)obj).IsPayrollOn,
			Setter = static (obj, value) => ((TallyConnector.Core.Models.Company)obj).IsPayrollOn = value,
			IgnoreCondition = null,
			HasJsonInclude = false,
			IsExtensionData = false,
			NumberHandling = null,
			PropertyName = "IsPayrollOn",
			JsonPropertyName = null
		};
		var property21 = System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<TallyConnector.Core.Converters.XMLConverterHelpers.TallyYesNo>(options, info21);
		properties[21] = property21;

		// IsInterestOn, at index 22, is the last flag Company declares itself.
		var info22 = new System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<TallyConnector.Core.Converters.XMLConverterHelpers.TallyYesNo>
		{
			IsProperty = true,
			IsPublic = true,
			IsVirtual = false,
			DeclaringType = typeof(TallyConnector.Core.Models.Company),
			Converter = null,
			Getter = static obj => ((TallyConnector.Core.Models.Company)obj).IsInterestOn,
			Setter = static (obj, value) => ((TallyConnector.Core.Models.Company)obj).IsInterestOn = value,
			IgnoreCondition = null,
			HasJsonInclude = false,
			IsExtensionData = false,
			NumberHandling = null,
			PropertyName = "IsInterestOn",
			JsonPropertyName = null
		};
		var property22 = System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<TallyConnector.Core.Converters.XMLConverterHelpers.TallyYesNo>(options, info22);
		properties[22] = property22;

		// From here the declaring type is BaseCompany, and the lambdas cast to BaseCompany. They
		// therefore accept any object the runtime can cast to that type, and these entries follow
		// Company's own fields in the output.
		var info23 = new System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
		{
			IsProperty = true,
			IsPublic = true,
			IsVirtual = false,
			DeclaringType = typeof(TallyConnector.Core.Models.BaseCompany),
			Converter = null,
			Getter = static obj => ((TallyConnector.Core.Models.BaseCompany)obj).Name,
			Setter = static (obj, value) => ((TallyConnector.Core.Models.BaseCompany)obj).Name = value,
			IgnoreCondition = null,
			HasJsonInclude = false,
			IsExtensionData = false,
			NumberHandling = null,
			PropertyName = "Name",
			JsonPropertyName = null
		};
		var property23 = System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<string>(options, info23);
		properties[23] = property23;

		// GUID is typed string, so no format check happens when it is read; whatever text the JSON
		// holds is stored.
		var info24 = new System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
		{
			IsProperty = true,
			IsPublic = true,
			IsVirtual = false,
			DeclaringType = typeof(TallyConnector.Core.Models.BaseCompany),
			Converter = null,
			Getter = static obj => ((TallyConnector.Core.Models.BaseCompany)obj).GUID,
			Setter = static (obj, value) => ((TallyConnector.Core.Models.BaseCompany)obj).GUID = value,
			IgnoreCondition = null,
			HasJsonInclude = false,
			IsExtensionData = false,
			NumberHandling = null,
			PropertyName = "GUID",
			JsonPropertyName = null
		};
		var property24 = System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<string>(options, info24);
		properties[24] = property24;

		// Entries 25 through 27 use TallyDate. As with the flags, the converter is resolved from
		// the options for TallyDate, so the JSON date format is decided there rather than here.
		var info25 = new System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<TallyConnector.Core.Converters.XMLConverterHelpers.TallyDate>
		{
			IsProperty = true,
			IsPublic = true,
			IsVirtual = false,
			DeclaringType = typeof(TallyConnector.Core.Models.BaseCompany),
			Converter = null,
			Getter = static obj => ((TallyConnector.Core.Models.BaseCompany)obj).BooksFrom,
			Setter = static (obj, value) => ((TallyConnector.Core.Models.BaseCompany)obj).BooksFrom = value,
			IgnoreCondition = null,
			HasJsonInclude = false,
			IsExtensionData = false,
			NumberHandling = null,
			PropertyName = "BooksFrom",
			JsonPropertyName = null
		};
		var property25 = System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<TallyConnector.Core.Converters.XMLConverterHelpers.TallyDate>(options, info25);
		properties[25] = property25;

		var info26 = new System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<TallyConnector.Core.Converters.XMLConverterHelpers.TallyDate>
		{
			IsProperty = true,
			IsPublic = true,
			IsVirtual = false,
			DeclaringType = typeof(TallyConnector.Core.Models.BaseCompany),
			Converter = null,
			Getter = static obj => ((TallyConnector.Core.Models.BaseCompany)obj).StartingFrom,
			Setter = static (obj, value) => ((TallyConnector.Core.Models.BaseCompany)obj).StartingFrom = value,
			IgnoreCondition = null,
			HasJsonInclude = false,
			IsExtensionData = false,
			NumberHandling = null,
			PropertyName = "StartingFrom",
			JsonPropertyName = null
		};
		// StartingFrom and EndDate are set independently. The metadata does not check that one
		// comes before the other.
		var property26 = System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<TallyConnector.Core.Converters.XMLConverterHelpers.TallyDate>(options, info26);
		properties[26] = property26;

		var info27 = new System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<TallyConnector.Core.Converters.XMLConverterHelpers.TallyDate>
		{
			IsProperty = true,
			IsPublic = true,
			IsVirtual = false,
			DeclaringType = typeof(TallyConnector.Core.Models.BaseCompany),
			Converter = null,
			Getter = static obj => ((TallyConnector.Core.Models.BaseCompany)obj).EndDate,
			Setter = static (obj, value) => ((TallyConnector.Core.Models.BaseCompany)obj).EndDate = value,
			IgnoreCondition = null,
			HasJsonInclude = false,
			IsExtensionData = false,
			NumberHandling = null,
			PropertyName = "EndDate",
			JsonPropertyName = null
		};
		var property27 = System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<TallyConnector.Core.Converters.XMLConverterHelpers.TallyDate>(options, info27);
		properties[27] = property27;

		// CompNum is typed string, so its value is written and read as a JSON string with no
		// numeric parsing.
		var info28 = new System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
		{
			IsProperty = true,
			IsPublic = true,
			IsVirtual = false,
			DeclaringType = typeof(TallyConnector.Core.Models.BaseCompany),
			Converter = null,
			Getter = static obj => ((TallyConnector.Core.Models.BaseCompany)obj).CompNum,
			Setter = static (obj, value) => ((TallyConnector.Core.Models.BaseCompany)obj).CompNum = value,
			IgnoreCondition = null,
			HasJsonInclude = false,
			IsExtensionData = false,
			NumberHandling = null,
			PropertyName = "CompNum",
			JsonPropertyName = null
		};
		var property28 = System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<string>(options, info28);
		properties[28] = property28;

		// Action is declared on TallyXmlJson and set to JsonIgnoreCondition.Always, so it is never
		// written or read. That is why Getter and Setter can be null without being called. The
		// fully qualified Models.Action is the model type, not System.Action.
		var info29 = new System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<TallyConnector.Core.Models.Action>
		{
			IsProperty = true,
			IsPublic = true,
			IsVirtual = false,
			DeclaringType = typeof(TallyConnector.Core.Models.TallyXmlJson),
			Converter = null,
			Getter = null,
			Setter = null,
			IgnoreCondition = System.Text.Json.Serialization.JsonIgnoreCondition.Always,
			HasJsonInclude = false,
			IsExtensionData = false,
			NumberHandling = null,
			PropertyName = "Action",
			JsonPropertyName = null
		};
		// The type argument must still be Action even though the value is never touched, because
		// the values record and this call must share one type.
		var property29 = System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<TallyConnector.Core.Models.Action>(options, info29);
		properties[29] = property29;

		// OtherFields, declared on TallyBaseObject, holds raw XmlElement values. It is always
		// ignored and is not marked as extension data, so XML kept on the object is left out of
		// JSON, and a JSON document cannot fill it.
		var info30 = new System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<System.Xml.XmlElement[]>
		{
			IsProperty = true,
			IsPublic = true,
			IsVirtual = false,
			DeclaringType = typeof(TallyConnector.Core.Models.TallyBaseObject),
			Converter = null,
			Getter = null,
			Setter = null,
			IgnoreCondition = System.Text.Json.Serialization.JsonIgnoreCondition.Always,
			HasJsonInclude = false,
			IsExtensionData = false,
			NumberHandling = null,
			PropertyName = "OtherFields",
			JsonPropertyName = null
		};
		// Slot 30 is created like any other entry. With the ignore condition set, the serializer
		// skips it in both directions.
		var property30 = System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<System.Xml.XmlElement[]>(options, info30);
		properties[30] = property30;

		// OtherAttributes is handled the same way as OtherFields: XmlAttribute values stay out of
		// JSON output and are never filled from JSON input.
		var info31 = new System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<System.Xml.XmlAttribute[]>
		{
			IsProperty = true,
			IsPublic = true,
			IsVirtual = false,
			DeclaringType = typeof(TallyConnector.Core.Models.TallyBaseObject),
			Converter = null,
			Getter = null,
			Setter = null,
			IgnoreCondition = System.Text.Json.Serialization.JsonIgnoreCondition.Always,
			HasJsonInclude = false,
			IsExtensionData = false,
			NumberHandling = null,
			PropertyName = "OtherAttributes",
			JsonPropertyName = null
		};
		// Slot 31 is the last index of the thirty-two-entry array, so any new property needs a
		// larger array first.
		var property31 = System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<System.Xml.XmlAttribute[]>(options, info31);
		properties[31] = property31;

		// Every slot from 0 to 31 has been assigned above, so the caller receives all thirty-two
		// entries in index order with none null.
		return properties;
	}
}
