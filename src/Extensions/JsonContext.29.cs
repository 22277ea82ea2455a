/*
 * Supplies System.Text.Json type metadata for the Tally master and voucher models, so these
 * objects can be converted to and from JSON without reflection. The class attributes register each
 * model in four shapes and set camelCase naming for every member name. UnitPropInit builds the
 * Unit property list one member at a time. For each member it fills a JsonPropertyInfoValues<T>
 * descriptor (type, accessors, ignore rule, name), turns it into a JsonPropertyInfo with the
 * caller's options, and stores it at a fixed slot. The finished 22-slot array lists Unit's own
 * members first and the inherited BasicTallyObject, TallyXmlJson and TallyBaseObject members after
 * them.
 */
using System;
using System.Collections.Generic;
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
	// CamelCase applies to every member whose JsonPropertyName is null, so only the leading
	// capitals change: "BaseUnitId" becomes "baseUnitId", "UQC" becomes "uqc" and "GUID" becomes
	// "guid". Each model is listed as the type itself, T[], List<T> and IEnumerable<T>, so a
	// single object or any of those collections can be handled through this context. Another
	// shape, such as HashSet<Unit>, is not covered by these attributes.
	[JsonSourceGenerationOptions(PropertyNamingPolicy =JsonKnownNamingPolicy.CamelCase)]
	[JsonSerializable(typeof(BaseCompany))]
	[JsonSerializable(typeof(BaseCompany[]))]
	[JsonSerializable(typeof(List<BaseCompany>))]
	[JsonSerializable(typeof(IEnumerable<BaseCompany>))]
	[JsonSerializable(typeof(Company))]
	[JsonSerializable(typeof(Company[]))]
	[JsonSerializable(typeof(List<Company>))]
	[JsonSerializable(typeof(IEnumerable<Company>))]
	[JsonSerializable(typeof(Currency))]
	[JsonSerializable(typeof(Currency[]))]
	[JsonSerializable(typeof(List<Currency>))]
	[JsonSerializable(typeof(IEnumerable<Currency>))]
	[JsonSerializable(typeof(Group))]
	[JsonSerializable(typeof(Group[]))]
	[JsonSerializable(typeof(List<Group>))]
	[JsonSerializable(typeof(IEnumerable<Group>))]
	[JsonSerializable(typeof(Ledger))]
	[JsonSerializable(typeof(Ledger[]))]
	[JsonSerializable(typeof(List<Ledger>))]
	[JsonSerializable(typeof(IEnumerable<Ledger>))]
	[JsonSerializable(typeof(CostCategory))]
	[JsonSerializable(typeof(CostCategory[]))]
	[JsonSerializable(typeof(List<CostCategory>))]
	[JsonSerializable(typeof(IEnumerable<CostCategory>))]
	[JsonSerializable(typeof(CostCentre))]
	[JsonSerializable(typeof(CostCentre[]))]
	[JsonSerializable(typeof(List<CostCentre>))]
	[JsonSerializable(typeof(IEnumerable<CostCentre>))]
	[JsonSerializable(typeof(VoucherType))]
	[JsonSerializable(typeof(VoucherType[]))]
	[JsonSerializable(typeof(List<VoucherType>))]
	[JsonSerializable(typeof(IEnumerable<VoucherType>))]
	[JsonSerializable(typeof(Voucher))]
	[JsonSerializable(typeof(Voucher[]))]
	[JsonSerializable(typeof(List<Voucher>))]
	[JsonSerializable(typeof(IEnumerable<Voucher>))]
	[JsonSerializable(typeof(Unit))]
	[JsonSerializable(typeof(Unit[]))]
	[JsonSerializable(typeof(List<Unit>))]
	[JsonSerializable(typeof(IEnumerable<Unit>))]
	[JsonSerializable(typeof(Godown))]
	[JsonSerializable(typeof(Godown[]))]
	[JsonSerializable(typeof(List<Godown>))]
	[JsonSerializable(typeof(IEnumerable<Godown>))]
	[JsonSerializable(typeof(StockCategory))]
	[JsonSerializable(typeof(StockCategory[]))]
	[JsonSerializable(typeof(List<StockCategory>))]
	[JsonSerializable(typeof(IEnumerable<StockCategory>))]
	[JsonSerializable(typeof(StockGroup))]
	[JsonSerializable(typeof(StockGroup[]))]
	[JsonSerializable(typeof(List<StockGroup>))]
	[JsonSerializable(typeof(IEnumerable<StockGroup>))]
	[JsonSerializable(typeof(StockItem))]
	[JsonSerializable(typeof(StockItem[]))]
	[JsonSerializable(typeof(List<StockItem>))]
	[JsonSerializable(typeof(IEnumerable<StockItem>))]
	[JsonSerializable(typeof(AttendanceType))]
	[JsonSerializable(typeof(AttendanceType[]))]
	[JsonSerializable(typeof(List<AttendanceType>))]
	[JsonSerializable(typeof(IEnumerable<AttendanceType>))]
	[JsonSerializable(typeof(EmployeeGroup))]
	[JsonSerializable(typeof(EmployeeGroup[]))]
	[JsonSerializable(typeof(List<EmployeeGroup>))]
	[JsonSerializable(typeof(IEnumerable<EmployeeGroup>))]
	[JsonSerializable(typeof(Employee))]
	[JsonSerializable(typeof(Employee[]))]
	[JsonSerializable(typeof(List<Employee>))]
	[JsonSerializable(typeof(IEnumerable<Employee>))]
	internal partial class JsonContext : JsonSerializerContext
	{
		// The options argument supplies the naming policy and converters that each
		// CreatePropertyInfo call binds into its entry. The generic argument of each descriptor
		// must match the member's declared type (string, int, double, TallyYesNo, nullable types),
		// because the Getter and Setter lambdas are typed by it.
		private static global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo[] UnitPropInit(global::System.Text.Json.JsonSerializerOptions options)
		{
			// The size 22 must equal the number of slots filled below. If a member is added
			// without growing the array, the new index throws IndexOutOfRangeException; if one is
			// removed without shrinking it, a slot is left null. Slot order is the order in which
			// members are written, so Unit's own members come out before the inherited ones.
			global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo[] properties = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo[22];

			// OldName has IgnoreCondition Always and no accessors, so it is never written. An
			// incoming "oldName" key does not set it.
			global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string> info0 = new()
			{
				IsProperty = true,
				IsPublic = true,
				IsVirtual = false,
				DeclaringType = typeof(global::TallyConnector.Core.Models.Masters.Inventory.Unit),
				Converter = null,
				Getter = null,
				Setter = null,
				IgnoreCondition = global::System.Text.Json.Serialization.JsonIgnoreCondition.Always,
				HasJsonInclude = false,
				IsExtensionData = false,
				NumberHandling = default,
				PropertyName = "OldName",
				JsonPropertyName = null
			};

			// CreatePropertyInfo joins the descriptor with the options. Because JsonPropertyName
			// is null, the JSON key is the camelCase form of PropertyName.
			global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo property0 = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info0);
			properties[0] = property0;

			// Name is read and written by casting the boxed object to Unit, so obj must be a Unit
			// or a subclass of it. For example, a Unit with Name "Nos" is written as "name":"Nos",
			// and reading that key back assigns "Nos" through the setter.
			global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string> info1 = new()
			{
				IsProperty = true,
				IsPublic = true,
				IsVirtual = false,
				DeclaringType = typeof(global::TallyConnector.Core.Models.Masters.Inventory.Unit),
				Converter = null,
				Getter = static (obj) => ((global::TallyConnector.Core.Models.Masters.Inventory.Unit)obj).Name,
				Setter = static (obj, value) => ((global::TallyConnector.Core.Models.Masters.Inventory.Unit)obj).Name = value,
				IgnoreCondition = null,
				HasJsonInclude = false,
				IsExtensionData = false,
				NumberHandling = default,
				PropertyName = "Name",
				JsonPropertyName = null
			};

			global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo property1 = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info1);
			properties[1] = property1;

			// OriginalName is a plain string member with key "originalName". A null value is
			// written as JSON null unless the options set a default ignore condition that drops
			// nulls.
			global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string> info2 = new()
			{
				IsProperty = true,
				IsPublic = true,
				IsVirtual = false,
				DeclaringType = typeof(global::TallyConnector.Core.Models.Masters.Inventory.Unit),
				Converter = null,
				Getter = static (obj) => ((global::TallyConnector.Core.Models.Masters.Inventory.Unit)obj).OriginalName,
				Setter = static (obj, value) => ((global::TallyConnector.Core.Models.Masters.Inventory.Unit)obj).OriginalName = value,
				IgnoreCondition = null,
				HasJsonInclude = false,
				IsExtensionData = false,
				NumberHandling = default,
				PropertyName = "OriginalName",
				JsonPropertyName = null
			};

			global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo property2 = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info2);
			properties[2] = property2;

			// BaseUnit is stored as a string under "baseUnit". This entry does no check that the
			// name matches another Unit.
			global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string> info3 = new()
			{
				IsProperty = true,
				IsPublic = true,
				IsVirtual = false,
				DeclaringType = typeof(global::TallyConnector.Core.Models.Masters.Inventory.Unit),
				Converter = null,
				Getter = static (obj) => ((global::TallyConnector.Core.Models.Masters.Inventory.Unit)obj).BaseUnit,
				Setter = static (obj, value) => ((global::TallyConnector.Core.Models.Masters.Inventory.Unit)obj).BaseUnit = value,
				IgnoreCondition = null,
				HasJsonInclude = false,
				IsExtensionData = false,
				NumberHandling = default,
				PropertyName = "BaseUnit",
				JsonPropertyName = null
			};

			global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo property3 = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info3);
			properties[3] = property3;

			// BaseUnitId follows the same string pattern under "baseUnitId". It is written
			// independently of BaseUnit, so the two values can differ in the output if the object
			// holds different data.
			global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string> info4 = new()
			{
				IsProperty = true,
				IsPublic = true,
				IsVirtual = false,
				DeclaringType = typeof(global::TallyConnector.Core.Models.Masters.Inventory.Unit),
				Converter = null,
				Getter = static (obj) => ((global::TallyConnector.Core.Models.Masters.Inventory.Unit)obj).BaseUnitId,
				Setter = static (obj, value) => ((global::TallyConnector.Core.Models.Masters.Inventory.Unit)obj).BaseUnitId = value,
				IgnoreCondition = null,
				HasJsonInclude = false,
				IsExtensionData = false,
				NumberHandling = default,
				PropertyName = "BaseUnitId",
				JsonPropertyName = null
			};

			global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo property4 = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info4);
			properties[4] = property4;

			// AdditionalUnits becomes "additionalUnits". Like every entry here, it has no
			// NumberHandling and no custom converter, so the plain string converter from the
			// options is used.
			global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string> info5 = new()
			{
				IsProperty = true,
				IsPublic = true,
				IsVirtual = false,
				DeclaringType = typeof(global::TallyConnector.Core.Models.Masters.Inventory.Unit),
				Converter = null,
				Getter = static (obj) => ((global::TallyConnector.Core.Models.Masters.Inventory.Unit)obj).AdditionalUnits,
				Setter = static (obj, value) => ((global::TallyConnector.Core.Models.Masters.Inventory.Unit)obj).AdditionalUnits = value,
				IgnoreCondition = null,
				HasJsonInclude = false,
				IsExtensionData = false,
				NumberHandling = default,
				PropertyName = "AdditionalUnits",
				JsonPropertyName = null
			};

			global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo property5 = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info5);
			properties[5] = property5;

			// AdditionalUnitId becomes "additionalUnitId". It pairs with AdditionalUnits by name
			// only; nothing in this metadata links the two.
			global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string> info6 = new()
			{
				IsProperty = true,
				IsPublic = true,
				IsVirtual = false,
				DeclaringType = typeof(global::TallyConnector.Core.Models.Masters.Inventory.Unit),
				Converter = null,
				Getter = static (obj) => ((global::TallyConnector.Core.Models.Masters.Inventory.Unit)obj).AdditionalUnitId,
				Setter = static (obj, value) => ((global::TallyConnector.Core.Models.Masters.Inventory.Unit)obj).AdditionalUnitId = value,
				IgnoreCondition = null,
				HasJsonInclude = false,
				IsExtensionData = false,
				NumberHandling = default,
				PropertyName = "AdditionalUnitId",
				JsonPropertyName = null
			};

			global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo property6 = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info6);
			properties[6] = property6;

			// UQC is written as "uqc", not "uQC", because camelCase lowercases the whole leading
			// run of capitals. A client that expects the original spelling must be given an
			// explicit JsonPropertyName instead.
			global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string> info7 = new()
			{
				IsProperty = true,
				IsPublic = true,
				IsVirtual = false,
				DeclaringType = typeof(global::TallyConnector.Core.Models.Masters.Inventory.Unit),
				Converter = null,
				Getter = static (obj) => ((global::TallyConnector.Core.Models.Masters.Inventory.Unit)obj).UQC,
				Setter = static (obj, value) => ((global::TallyConnector.Core.Models.Masters.Inventory.Unit)obj).UQC = value,
				IgnoreCondition = null,
				HasJsonInclude = false,
				IsExtensionData = false,
				NumberHandling = default,
				PropertyName = "UQC",
				JsonPropertyName = null
			};

			global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo property7 = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info7);
			properties[7] = property7;

			// DecimalPlaces is an int with default NumberHandling, so it is written as a bare
			// number (for example "decimalPlaces":2). On reading, a quoted "2" fails with a
			// JsonException unless the options allow numbers to be read from strings.
			global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<int> info8 = new()
			{
				IsProperty = true,
				IsPublic = true,
				IsVirtual = false,
				DeclaringType = typeof(global::TallyConnector.Core.Models.Masters.Inventory.Unit),
				Converter = null,
				Getter = static (obj) => ((global::TallyConnector.Core.Models.Masters.Inventory.Unit)obj).DecimalPlaces,
				Setter = static (obj, value) => ((global::TallyConnector.Core.Models.Masters.Inventory.Unit)obj).DecimalPlaces = value,
				IgnoreCondition = null,
				HasJsonInclude = false,
				IsExtensionData = false,
				NumberHandling = default,
				PropertyName = "DecimalPlaces",
				JsonPropertyName = null
			};

			global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo property8 = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info8);
			properties[8] = property8;

			// CanDelete is of type TallyYesNo with a null Converter. Its JSON form therefore comes
			// from whatever converter the options or the TallyYesNo type supply, not from this
			// entry.
			global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<global::TallyConnector.Core.Converters.XMLConverterHelpers.TallyYesNo> info9 = new()
			{
				IsProperty = true,
				IsPublic = true,
				IsVirtual = false,
				DeclaringType = typeof(global::TallyConnector.Core.Models.Masters.Inventory.Unit),
				Converter = null,
				Getter = static (obj) => ((global::TallyConnector.Core.Models.Masters.Inventory.Unit)obj).CanDelete,
				Setter = static (obj, value) => ((global::TallyConnector.Core.Models.Masters.Inventory.Unit)obj).CanDelete = value,
				IgnoreCondition = null,
				HasJsonInclude = false,
				IsExtensionData = false,
				NumberHandling = default,
				PropertyName = "CanDelete",
				JsonPropertyName = null
			};

			global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo property9 = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info9);
			properties[9] = property9;

			// IsSimpleUnit is another TallyYesNo member, written as "isSimpleUnit" using the same
			// converter lookup as CanDelete.
			global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<global::TallyConnector.Core.Converters.XMLConverterHelpers.TallyYesNo> info10 = new()
			{
				IsProperty = true,
				IsPublic = true,
				IsVirtual = false,
				DeclaringType = typeof(global::TallyConnector.Core.Models.Masters.Inventory.Unit),
				Converter = null,
				Getter = static (obj) => ((global::TallyConnector.Core.Models.Masters.Inventory.Unit)obj).IsSimpleUnit,
				Setter = static (obj, value) => ((global::TallyConnector.Core.Models.Masters.Inventory.Unit)obj).IsSimpleUnit = value,
				IgnoreCondition = null,
				HasJsonInclude = false,
				IsExtensionData = false,
				NumberHandling = default,
				PropertyName = "IsSimpleUnit",
				JsonPropertyName = null
			};

			global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo property10 = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info10);
			properties[10] = property10;

			// IsGstExcluded is the third TallyYesNo member, written as "isGstExcluded". All three
			// share the converter resolved from the options.
			global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<global::TallyConnector.Core.Converters.XMLConverterHelpers.TallyYesNo> info11 = new()
			{
				IsProperty = true,
				IsPublic = true,
				IsVirtual = false,
				DeclaringType = typeof(global::TallyConnector.Core.Models.Masters.Inventory.Unit),
				Converter = null,
				Getter = static (obj) => ((global::TallyConnector.Core.Models.Masters.Inventory.Unit)obj).IsGstExcluded,
				Setter = static (obj, value) => ((global::TallyConnector.Core.Models.Masters.Inventory.Unit)obj).IsGstExcluded = value,
				IgnoreCondition = null,
				HasJsonInclude = false,
				IsExtensionData = false,
				NumberHandling = default,
				PropertyName = "IsGstExcluded",
				JsonPropertyName = null
			};

			global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo property11 = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info11);
			properties[11] = property11;

			// Conversion is a double written as a JSON number, so 12.5 appears as 12.5. With
			// default number handling, NaN or Infinity cannot be written as a JSON number and
			// causes an exception during writing.
			global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<double> info12 = new()
			{
				IsProperty = true,
				IsPublic = true,
				IsVirtual = false,
				DeclaringType = typeof(global::TallyConnector.Core.Models.Masters.Inventory.Unit),
				Converter = null,
				Getter = static (obj) => ((global::TallyConnector.Core.Models.Masters.Inventory.Unit)obj).Conversion,
				Setter = static (obj, value) => ((global::TallyConnector.Core.Models.Masters.Inventory.Unit)obj).Conversion = value,
				IgnoreCondition = null,
				HasJsonInclude = false,
				IsExtensionData = false,
				NumberHandling = default,
				PropertyName = "Conversion",
				JsonPropertyName = null
			};

			global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo property12 = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info12);
			properties[12] = property12;

			// This entry describes a private field (IsProperty and IsPublic are false) and has
			// null Getter and Setter. It therefore gives the serializer no accessor to read from
			// or write to the object.
			global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string> info13 = new()
			{
				IsProperty = false,
				IsPublic = false,
				IsVirtual = false,
				DeclaringType = typeof(global::TallyConnector.Core.Models.Masters.Inventory.Unit),
				Converter = null,
				Getter = null,
				Setter = null,
				IgnoreCondition = null,
				HasJsonInclude = false,
				IsExtensionData = false,
				NumberHandling = default,
				PropertyName = "name",
				JsonPropertyName = null
			};

			global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo property13 = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info13);
			properties[13] = property13;

			// The private nullable-bool field _IsSimpleUnit is listed the same way, with no
			// accessors. Nothing in this entry reads it or assigns it.
			global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<global::System.Nullable<bool>> info14 = new()
			{
				IsProperty = false,
				IsPublic = false,
				IsVirtual = false,
				DeclaringType = typeof(global::TallyConnector.Core.Models.Masters.Inventory.Unit),
				Converter = null,
				Getter = null,
				Setter = null,
				IgnoreCondition = null,
				HasJsonInclude = false,
				IsExtensionData = false,
				NumberHandling = default,
				PropertyName = "_IsSimpleUnit",
				JsonPropertyName = null
			};

			global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo property14 = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info14);
			properties[14] = property14;

			// MasterId is declared on BasicTallyObject, so its lambdas cast to that base type.
			// This works for a Unit instance only because Unit inherits the member. A null value
			// is written as JSON null, and JSON null sets it back to null.
			global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<global::System.Nullable<int>> info15 = new()
			{
				IsProperty = true,
				IsPublic = true,
				IsVirtual = false,
				DeclaringType = typeof(global::TallyConnector.Core.Models.BasicTallyObject),
				Converter = null,
				Getter = static (obj) => ((global::TallyConnector.Core.Models.BasicTallyObject)obj).MasterId,
				Setter = static (obj, value) => ((global::TallyConnector.Core.Models.BasicTallyObject)obj).MasterId = value,
				IgnoreCondition = null,
				HasJsonInclude = false,
				IsExtensionData = false,
				NumberHandling = default,
				PropertyName = "MasterId",
				JsonPropertyName = null
			};

			global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo property15 = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info15);
			properties[15] = property15;

			// GUID comes from the same base class and is written under "guid" as a string.
			global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string> info16 = new()
			{
				IsProperty = true,
				IsPublic = true,
				IsVirtual = false,
				DeclaringType = typeof(global::TallyConnector.Core.Models.BasicTallyObject),
				Converter = null,
				Getter = static (obj) => ((global::TallyConnector.Core.Models.BasicTallyObject)obj).GUID,
				Setter = static (obj, value) => ((global::TallyConnector.Core.Models.BasicTallyObject)obj).GUID = value,
				IgnoreCondition = null,
				HasJsonInclude = false,
				IsExtensionData = false,
				NumberHandling = default,
				PropertyName = "GUID",
				JsonPropertyName = null
			};

			global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo property16 = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info16);
			properties[16] = property16;

			// RemoteId is a base-class string member, written as "remoteId".
			global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string> info17 = new()
			{
				IsProperty = true,
				IsPublic = true,
				IsVirtual = false,
				DeclaringType = typeof(global::TallyConnector.Core.Models.BasicTallyObject),
				Converter = null,
				Getter = static (obj) => ((global::TallyConnector.Core.Models.BasicTallyObject)obj).RemoteId,
				Setter = static (obj, value) => ((global::TallyConnector.Core.Models.BasicTallyObject)obj).RemoteId = value,
				IgnoreCondition = null,
				HasJsonInclude = false,
				IsExtensionData = false,
				NumberHandling = default,
				PropertyName = "RemoteId",
				JsonPropertyName = null
			};

			global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo property17 = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info17);
			properties[17] = property17;

			// AlterId is a nullable int on the base class. When both MasterId and AlterId are set,
			// as in 5 and 12, the output contains "masterId":5 and "alterId":12. When they are
			// null, the output contains null.
			global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<global::System.Nullable<int>> info18 = new()
			{
				IsProperty = true,
				IsPublic = true,
				IsVirtual = false,
				DeclaringType = typeof(global::TallyConnector.Core.Models.BasicTallyObject),
				Converter = null,
				Getter = static (obj) => ((global::TallyConnector.Core.Models.BasicTallyObject)obj).AlterId,
				Setter = static (obj, value) => ((global::TallyConnector.Core.Models.BasicTallyObject)obj).AlterId = value,
				IgnoreCondition = null,
				HasJsonInclude = false,
				IsExtensionData = false,
				NumberHandling = default,
				PropertyName = "AlterId",
				JsonPropertyName = null
			};

			global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo property18 = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info18);
			properties[18] = property18;

			// Action is declared on TallyXmlJson and is always ignored. Its value never appears in
			// the JSON and is never set from it.
			global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<global::TallyConnector.Core.Models.Action> info19 = new()
			{
				IsProperty = true,
				IsPublic = true,
				IsVirtual = false,
				DeclaringType = typeof(global::TallyConnector.Core.Models.TallyXmlJson),
				Converter = null,
				Getter = null,
				Setter = null,
				IgnoreCondition = global::System.Text.Json.Serialization.JsonIgnoreCondition.Always,
				HasJsonInclude = false,
				IsExtensionData = false,
				NumberHandling = default,
				PropertyName = "Action",
				JsonPropertyName = null
			};

			global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo property19 = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info19);
			properties[19] = property19;

			// OtherFields, an XmlElement array on TallyBaseObject, is always ignored and has no
			// accessors. Any extra XML elements the object holds are not carried into the JSON.
			global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<global::System.Xml.XmlElement[]> info20 = new()
			{
				IsProperty = true,
				IsPublic = true,
				IsVirtual = false,
				DeclaringType = typeof(global::TallyConnector.Core.Models.TallyBaseObject),
				Converter = null,
				Getter = null,
				Setter = null,
				IgnoreCondition = global::System.Text.Json.Serialization.JsonIgnoreCondition.Always,
				HasJsonInclude = false,
				IsExtensionData = false,
				NumberHandling = default,
				PropertyName = "OtherFields",
				JsonPropertyName = null
			};

			global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo property20 = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info20);
			properties[20] = property20;

			// OtherAttributes, an XmlAttribute array, is excluded in the same way. Together with
			// OtherFields and Action, it accounts for the four ignored public members in this
			// list.
			global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<global::System.Xml.XmlAttribute[]> info21 = new()
			{
				IsProperty = true,
				IsPublic = true,
				IsVirtual = false,
				DeclaringType = typeof(global::TallyConnector.Core.Models.TallyBaseObject),
				Converter = null,
				Getter = null,
				Setter = null,
				IgnoreCondition = global::System.Text.Json.Serialization.JsonIgnoreCondition.Always,
				HasJsonInclude = false,
				IsExtensionData = false,
				NumberHandling = default,
				PropertyName = "OtherAttributes",
				JsonPropertyName = null
			};

			global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo property21 = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info21);
			properties[21] = property21;

			// The array comes back with all 22 slots filled in the order above. Reordering the
			// assignments changes the member order in the serialized output.
			return properties;
		}
	}
}
