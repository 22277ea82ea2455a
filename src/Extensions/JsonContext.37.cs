#pragma warning disable CS8669 // The annotation for nullable reference types should only be used in code within a '#nullable' annotations context
#pragma warning disable CS9113

using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Text.Json.Serialization;
using System.Text.Json.Serialization.Converters;
using System.Text.Json.Serialization.Metadata;
using System.Xml;
using TallyConnector.Core.Converters;
using TallyConnector.Core.Extensions;
using TallyConnector.Core.Models;
using TallyConnector.Core.Models.Masters;
using TallyConnector.Core.Models.Masters.CostCenter;
using TallyConnector.Core.Models.Masters.Inventory;
using TallyConnector.Core.Models.Masters.Payroll;

namespace TallyConnector.Core.Extensions;

[JsonSourceGenerationOptions(PropertyNamingPolicy = JsonKnownNamingPolicy.CamelCase)]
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
[JsonSerializable(typeof(Core.Models.Masters.Payroll.EmployeeGroup[]))]
[JsonSerializable(typeof(Core.Models.Masters.Payroll.EmployeeGroup[]))]
[JsonSerializable(typeof(List<Core.Models.Masters.Payroll.EmployeeGroup>))]
[JsonSerializable(typeof(IEnumerable<Core.Models.Masters.Payroll.EmployeeGroup>))]
[JsonSerializable(typeof(Employee))]
[JsonSerializable(typeof(Employee[]))]
[JsonSerializable(typeof(List<Employee>))]
[JsonSerializable(typeof(IEnumerable<Employee>))]
[GeneratedCode("System.Text.Json.SourceGeneration", "7.0.8.27404")]
internal partial class JsonContext : JsonSerializerContext, IJsonTypeInfoResolver
{
    private static JsonPropertyInfo[] EmployeeGroupPropInit(JsonSerializerOptions options)
    {
        global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo[] properties = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo[20];

        var info0 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(global::TallyConnector.Core.Models.Masters.Payroll.EmployeeGroup),
            Converter = null,
            Getter = static obj => ((global::TallyConnector.Core.Models.Masters.Payroll.EmployeeGroup)obj).ForPayroll,
            Setter = static (obj, value) => ((global::TallyConnector.Core.Models.Masters.Payroll.EmployeeGroup)obj).ForPayroll = value,
            IgnoreCondition = null,
            HasJsonInclude = false,
            IsExtensionData = false,
            NumberHandling = null,
            PropertyName = "ForPayroll",
            JsonPropertyName = null
        };
        var property0 = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<string>(options, info0);
        properties[0] = property0;

        var info1 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(global::TallyConnector.Core.Models.Masters.Payroll.EmployeeGroup),
            Converter = null,
            Getter = static obj => ((global::TallyConnector.Core.Models.Masters.Payroll.EmployeeGroup)obj).IsEmployeeGroup,
            Setter = static (obj, value) => ((global::TallyConnector.Core.Models.Masters.Payroll.EmployeeGroup)obj).IsEmployeeGroup = value,
            IgnoreCondition = null,
            HasJsonInclude = false,
            IsExtensionData = false,
            NumberHandling = null,
            PropertyName = "IsEmployeeGroup",
            JsonPropertyName = null
        };
        var property1 = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<string>(options, info1);
        properties[1] = property1;

        var info2 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(global::TallyConnector.Core.Models.Masters.CostCenter.CostCentre),
            Converter = null,
            Getter = null,
            Setter = null,
            IgnoreCondition = global::System.Text.Json.Serialization.JsonIgnoreCondition.Always,
            HasJsonInclude = false,
            IsExtensionData = false,
            NumberHandling = null,
            PropertyName = "OldName",
            JsonPropertyName = null
        };
        var property2 = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<string>(options, info2);
        properties[2] = property2;

        var info3 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(global::TallyConnector.Core.Models.Masters.CostCenter.CostCentre),
            Converter = null,
            Getter = static obj => ((global::TallyConnector.Core.Models.Masters.CostCenter.CostCentre)obj).Name,
            Setter = static (obj, value) => ((global::TallyConnector.Core.Models.Masters.CostCenter.CostCentre)obj).Name = value,
            IgnoreCondition = null,
            HasJsonInclude = false,
            IsExtensionData = false,
            NumberHandling = null,
            PropertyName = "Name",
            JsonPropertyName = null
        };
        var property3 = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<string>(options, info3);
        properties[3] = property3;

        var info4 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(global::TallyConnector.Core.Models.Masters.CostCenter.CostCentre),
            Converter = null,
            Getter = static obj => ((global::TallyConnector.Core.Models.Masters.CostCenter.CostCentre)obj).Category,
            Setter = static (obj, value) => ((global::TallyConnector.Core.Models.Masters.CostCenter.CostCentre)obj).Category = value,
            IgnoreCondition = null,
            HasJsonInclude = false,
            IsExtensionData = false,
            NumberHandling = null,
            PropertyName = "Category",
            JsonPropertyName = null
        };
        var property4 = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<string>(options, info4);
        properties[4] = property4;

        var info5 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(global::TallyConnector.Core.Models.Masters.CostCenter.CostCentre),
            Converter = null,
            Getter = static obj => ((global::TallyConnector.Core.Models.Masters.CostCenter.CostCentre)obj).CategoryId,
            Setter = static (obj, value) => ((global::TallyConnector.Core.Models.Masters.CostCenter.CostCentre)obj).CategoryId = value,
            IgnoreCondition = null,
            HasJsonInclude = false,
            IsExtensionData = false,
            NumberHandling = null,
            PropertyName = "CategoryId",
            JsonPropertyName = null
        };
        var property5 = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<string>(options, info5);
        properties[5] = property5;

        var info6 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(global::TallyConnector.Core.Models.Masters.CostCenter.CostCentre),
            Converter = null,
            Getter = static obj => ((global::TallyConnector.Core.Models.Masters.CostCenter.CostCentre)obj).Parent,
            Setter = static (obj, value) => ((global::TallyConnector.Core.Models.Masters.CostCenter.CostCentre)obj).Parent = value,
            IgnoreCondition = null,
            HasJsonInclude = false,
            IsExtensionData = false,
            NumberHandling = null,
            PropertyName = "Parent",
            JsonPropertyName = null
        };
        var property6 = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<string>(options, info6);
        properties[6] = property6;

        var info7 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(global::TallyConnector.Core.Models.Masters.CostCenter.CostCentre),
            Converter = null,
            Getter = static obj => ((global::TallyConnector.Core.Models.Masters.CostCenter.CostCentre)obj).ParentId,
            Setter = static (obj, value) => ((global::TallyConnector.Core.Models.Masters.CostCenter.CostCentre)obj).ParentId = value,
            IgnoreCondition = null,
            HasJsonInclude = false,
            IsExtensionData = false,
            NumberHandling = null,
            PropertyName = "ParentId",
            JsonPropertyName = null
        };
        var property7 = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<string>(options, info7);
        properties[7] = property7;

        var info8 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(global::TallyConnector.Core.Models.Masters.CostCenter.CostCentre),
            Converter = null,
            Getter = static obj => ((global::TallyConnector.Core.Models.Masters.CostCenter.CostCentre)obj).EmailId,
            Setter = static (obj, value) => ((global::TallyConnector.Core.Models.Masters.CostCenter.CostCentre)obj).EmailId = value,
            IgnoreCondition = null,
            HasJsonInclude = false,
            IsExtensionData = false,
            NumberHandling = null,
            PropertyName = "EmailId",
            JsonPropertyName = null
        };
        var property8 = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<string>(options, info8);
        properties[8] = property8;

        var info9 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<global::TallyConnector.Core.Converters.XMLConverterHelpers.TallyYesNo>
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(global::TallyConnector.Core.Models.Masters.CostCenter.CostCentre),
            Converter = null,
            Getter = static obj => ((global::TallyConnector.Core.Models.Masters.CostCenter.CostCentre)obj).ShowOpeningBal,
            Setter = static (obj, value) => ((global::TallyConnector.Core.Models.Masters.CostCenter.CostCentre)obj).ShowOpeningBal = value,
            IgnoreCondition = null,
            HasJsonInclude = false,
            IsExtensionData = false,
            NumberHandling = null,
            PropertyName = "ShowOpeningBal",
            JsonPropertyName = null
        };
        var property9 = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<global::TallyConnector.Core.Converters.XMLConverterHelpers.TallyYesNo>(options, info9);
        properties[9] = property9;

        var info10 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(global::TallyConnector.Core.Models.Masters.CostCenter.CostCentre),
            Converter = null,
            Getter = static obj => ((global::TallyConnector.Core.Models.Masters.CostCenter.CostCentre)obj).Alias,
            Setter = static (obj, value) => ((global::TallyConnector.Core.Models.Masters.CostCenter.CostCentre)obj).Alias = value,
            IgnoreCondition = null,
            HasJsonInclude = false,
            IsExtensionData = false,
            NumberHandling = null,
            PropertyName = "Alias",
            JsonPropertyName = null
        };
        var property10 = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<string>(options, info10);
        properties[10] = property10;

        var info11 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<global::System.Collections.Generic.List<global::TallyConnector.Core.Models.LanguageNameList>>
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(global::TallyConnector.Core.Models.Masters.CostCenter.CostCentre),
            Converter = null,
            Getter = null,
            Setter = null,
            IgnoreCondition = global::System.Text.Json.Serialization.JsonIgnoreCondition.Always,
            HasJsonInclude = false,
            IsExtensionData = false,
            NumberHandling = null,
            PropertyName = "LanguageNameList",
            JsonPropertyName = null
        };
        var property11 = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<global::System.Collections.Generic.List<global::TallyConnector.Core.Models.LanguageNameList>>(options, info11);
        properties[11] = property11;

        var info12 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
        {
            IsProperty = false,
            IsPublic = false,
            IsVirtual = false,
            DeclaringType = typeof(global::TallyConnector.Core.Models.Masters.CostCenter.CostCentre),
            Converter = null,
            Getter = null,
            Setter = null,
            IgnoreCondition = null,
            HasJsonInclude = false,
            IsExtensionData = false,
            NumberHandling = null,
            PropertyName = "name",
            JsonPropertyName = null
        };
        var property12 = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<string>(options, info12);
        properties[12] = property12;

        var info13 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<int?>
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(global::TallyConnector.Core.Models.BasicTallyObject),
            Converter = null,
            Getter = static obj => ((global::TallyConnector.Core.Models.BasicTallyObject)obj).MasterId,
            Setter = static (obj, value) => ((global::TallyConnector.Core.Models.BasicTallyObject)obj).MasterId = value,
            IgnoreCondition = null,
            HasJsonInclude = false,
            IsExtensionData = false,
            NumberHandling = null,
            PropertyName = "MasterId",
            JsonPropertyName = null
        };
        var property13 = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<int?>(options, info13);
        properties[13] = property13;

        var info14 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(global::TallyConnector.Core.Models.BasicTallyObject),
            Converter = null,
            Getter = static obj => ((global::TallyConnector.Core.Models.BasicTallyObject)obj).GUID,
            Setter = static (obj, value) => ((global::TallyConnector.Core.Models.BasicTallyObject)obj).GUID = value,
            IgnoreCondition = null,
            HasJsonInclude = false,
            IsExtensionData = false,
            NumberHandling = null,
            PropertyName = "GUID",
            JsonPropertyName = null
        };
        var property14 = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<string>(options, info14);
        properties[14] = property14;

        var info15 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(global::TallyConnector.Core.Models.BasicTallyObject),
            Converter = null,
            Getter = static obj => ((global::TallyConnector.Core.Models.BasicTallyObject)obj).RemoteId,
            Setter = static (obj, value) => ((global::TallyConnector.Core.Models.BasicTallyObject)obj).RemoteId = value,
            IgnoreCondition = null,
            HasJsonInclude = false,
            IsExtensionData = false,
            NumberHandling = null,
            PropertyName = "RemoteId",
            JsonPropertyName = null
        };
        var property15 = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<string>(options, info15);
        properties[15] = property15;

        var info16 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<int?>
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(global::TallyConnector.Core.Models.BasicTallyObject),
            Converter = null,
            Getter = static obj => ((global::TallyConnector.Core.Models.BasicTallyObject)obj).AlterId,
            Setter = static (obj, value) => ((global::TallyConnector.Core.Models.BasicTallyObject)obj).AlterId = value,
            IgnoreCondition = null,
            HasJsonInclude = false,
            IsExtensionData = false,
            NumberHandling = null,
            PropertyName = "AlterId",
            JsonPropertyName = null
        };
        var property16 = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<int?>(options, info16);
        properties[16] = property16;

        var info17 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<global::TallyConnector.Core.Models.Action>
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
            NumberHandling = null,
            PropertyName = "Action",
            JsonPropertyName = null
        };
        var property17 = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<global::TallyConnector.Core.Models.Action>(options, info17);
        properties[17] = property17;

        var info18 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<global::System.Xml.XmlElement[]>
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
            NumberHandling = null,
            PropertyName = "OtherFields",
            JsonPropertyName = null
        };
        var property18 = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<global::System.Xml.XmlElement[]>(options, info18);
        properties[18] = property18;

        var info19 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<global::System.Xml.XmlAttribute[]>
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
            NumberHandling = null,
            PropertyName = "OtherAttributes",
            JsonPropertyName = null
        };
        var property19 = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<global::System.Xml.XmlAttribute[]>(options, info19);
        properties[19] = property19;

        return properties;
    }
}
