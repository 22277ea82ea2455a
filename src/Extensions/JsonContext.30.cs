#pragma warning disable CS1591

namespace TallyConnector.Core.Extensions
{
    using System;
    using System.Collections.Generic;
    using System.Text.Encodings.Web;
    using System.Text.Json;
    using System.Text.Json.Serialization;
    using System.Text.Json.Serialization.Metadata;
    using TallyConnector.Core.Converters.XMLConverterHelpers;
    using TallyConnector.Core.Models;
    using TallyConnector.Core.Models.Masters;
    using TallyConnector.Core.Models.Masters.CostCenter;
    using TallyConnector.Core.Models.Masters.Inventory;
    using TallyConnector.Core.Models.Masters.Payroll;
        internal partial class JsonContext : global::System.Text.Json.Serialization.JsonSerializerContext, global::System.Text.Json.Serialization.Metadata.IJsonTypeInfoResolver
        {
            /// <summary>
            /// Builds the property list in three repeated steps per member: describe it in a
            /// JsonPropertyInfoValues&lt;T&gt;, turn that into a JsonPropertyInfo bound to options,
            /// then store it at its slot. T is the member's declared type, so each getter and
            /// setter is strongly typed and needs no boxing for reference types. The array is the
            /// only state, and it is returned whole. The result depends on options, because
            /// CreatePropertyInfo resolves naming and converters from it, so the same options must
            /// be passed that the context serializes with.
            /// </summary>
            private static global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo[] GodownPropInit(global::System.Text.Json.JsonSerializerOptions options)
            {
                // The length 21 must equal the number of entries filled below, slots 0 through 20.
                // Adding a member means raising this count and filling the new slot. A smaller
                // count throws IndexOutOfRangeException at the first assignment past the end. A
                // larger count leaves trailing null slots.
                var properties = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo[21];

                // Slot 0 maps the string OldName. JsonPropertyName is null, so the JSON key comes
                // from PropertyName passed through the options' naming policy. With no policy the
                // key stays "OldName"; with a camel-case policy it becomes "oldName".
                var info0 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
                {
                    // These flags record what the CLR member is: a public, non-virtual property.
                    // Converter is null, so the converter for the value type (string here) is
                    // looked up from options when CreatePropertyInfo runs. The getter and setter
                    // cast the incoming object to Godown, so passing any other type throws
                    // InvalidCastException.
                    IsProperty = true,
                    IsPublic = true,
                    IsVirtual = false,
                    DeclaringType = typeof(global::TallyConnector.Core.Models.Masters.Inventory.Godown),
                    Converter = null,
                    Getter = static obj => ((global::TallyConnector.Core.Models.Masters.Inventory.Godown)obj).OldName,
                    Setter = static (obj, value) => ((global::TallyConnector.Core.Models.Masters.Inventory.Godown)obj).OldName = value,
                    IgnoreCondition = null,
                    HasJsonInclude = false,
                    IsExtensionData = false,
                    NumberHandling = null,
                    PropertyName = "OldName",
                    JsonPropertyName = null,
                };
                // CreatePropertyInfo binds the description to options. From this point the naming
                // policy, ignore defaults and converter lookup of that options instance apply to
                // this member.
                var property0 = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info0);
                // Slot order is the order in which members appear in the metadata. With no
                // explicit ordering attributes, the serializer also writes JSON keys in this
                // order: OldName first, OtherAttributes last.
                properties[0] = property0;

                // Slot 1 maps the string Name. It follows the same pattern as slot 0: default
                // converter, no custom key, no ignore condition.
                var info1 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
                {
                    IsProperty = true,
                    IsPublic = true,
                    IsVirtual = false,
                    DeclaringType = typeof(global::TallyConnector.Core.Models.Masters.Inventory.Godown),
                    Converter = null,
                    Getter = static obj => ((global::TallyConnector.Core.Models.Masters.Inventory.Godown)obj).Name,
                    Setter = static (obj, value) => ((global::TallyConnector.Core.Models.Masters.Inventory.Godown)obj).Name = value,
                    IgnoreCondition = null,
                    HasJsonInclude = false,
                    IsExtensionData = false,
                    NumberHandling = null,
                    PropertyName = "Name",
                    JsonPropertyName = null,
                };
                // Under a case-insensitive options setting, JSON keys matching "Name" in any
                // casing bind to this entry when read.
                var property1 = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info1);
                properties[1] = property1;

                // Slot 2 maps the string Parent with both accessors, so the value round-trips
                // through JSON unchanged.
                var info2 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
                {
                    IsProperty = true,
                    IsPublic = true,
                    IsVirtual = false,
                    DeclaringType = typeof(global::TallyConnector.Core.Models.Masters.Inventory.Godown),
                    Converter = null,
                    Getter = static obj => ((global::TallyConnector.Core.Models.Masters.Inventory.Godown)obj).Parent,
                    Setter = static (obj, value) => ((global::TallyConnector.Core.Models.Masters.Inventory.Godown)obj).Parent = value,
                    IgnoreCondition = null,
                    HasJsonInclude = false,
                    IsExtensionData = false,
                    NumberHandling = null,
                    PropertyName = "Parent",
                    JsonPropertyName = null,
                };
                // A null Parent is written as JSON null unless options ignore null values.
                var property2 = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info2);
                properties[2] = property2;

                // Slot 3 maps ParentId, also a plain string, kept apart from Parent so both values
                // are carried independently.
                var info3 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
                {
                    IsProperty = true,
                    IsPublic = true,
                    IsVirtual = false,
                    DeclaringType = typeof(global::TallyConnector.Core.Models.Masters.Inventory.Godown),
                    Converter = null,
                    Getter = static obj => ((global::TallyConnector.Core.Models.Masters.Inventory.Godown)obj).ParentId,
                    Setter = static (obj, value) => ((global::TallyConnector.Core.Models.Masters.Inventory.Godown)obj).ParentId = value,
                    IgnoreCondition = null,
                    HasJsonInclude = false,
                    IsExtensionData = false,
                    NumberHandling = null,
                    PropertyName = "ParentId",
                    JsonPropertyName = null,
                };
                var property3 = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info3);
                properties[3] = property3;

                // Slot 4 describes FAddress (type HAddress) but sets IgnoreCondition to Always and
                // leaves Getter and Setter null. The member is never written to or read from JSON,
                // and no HAddress converter is needed for it. Any data held in FAddress is lost on
                // a JSON round trip.
                var info4 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<global::TallyConnector.Core.Models.HAddress>
                {
                    IsProperty = true,
                    IsPublic = true,
                    IsVirtual = false,
                    DeclaringType = typeof(global::TallyConnector.Core.Models.Masters.Inventory.Godown),
                    Converter = null,
                    Getter = null,
                    Setter = null,
                    IgnoreCondition = global::System.Text.Json.Serialization.JsonIgnoreCondition.Always,
                    HasJsonInclude = false,
                    IsExtensionData = false,
                    NumberHandling = null,
                    PropertyName = "FAddress",
                    JsonPropertyName = null,
                };
                // CreatePropertyInfo is still called for ignored members, so the metadata lists
                // every member, and the ignore condition is what keeps the value out.
                var property4 = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info4);
                properties[4] = property4;

                // Slot 5 maps Address as a plain string with both accessors. It is the address
                // value that does travel through JSON, unlike the ignored FAddress in slot 4.
                var info5 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
                {
                    IsProperty = true,
                    IsPublic = true,
                    IsVirtual = false,
                    DeclaringType = typeof(global::TallyConnector.Core.Models.Masters.Inventory.Godown),
                    Converter = null,
                    Getter = static obj => ((global::TallyConnector.Core.Models.Masters.Inventory.Godown)obj).Address,
                    Setter = static (obj, value) => ((global::TallyConnector.Core.Models.Masters.Inventory.Godown)obj).Address = value,
                    IgnoreCondition = null,
                    HasJsonInclude = false,
                    IsExtensionData = false,
                    NumberHandling = null,
                    PropertyName = "Address",
                    JsonPropertyName = null,
                };
                var property5 = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info5);
                properties[5] = property5;

                // Slot 6 maps PinCode as a string, so values keep any leading zeros and formatting
                // exactly as stored.
                var info6 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
                {
                    IsProperty = true,
                    IsPublic = true,
                    IsVirtual = false,
                    DeclaringType = typeof(global::TallyConnector.Core.Models.Masters.Inventory.Godown),
                    Converter = null,
                    Getter = static obj => ((global::TallyConnector.Core.Models.Masters.Inventory.Godown)obj).PinCode,
                    Setter = static (obj, value) => ((global::TallyConnector.Core.Models.Masters.Inventory.Godown)obj).PinCode = value,
                    IgnoreCondition = null,
                    HasJsonInclude = false,
                    IsExtensionData = false,
                    NumberHandling = null,
                    PropertyName = "PinCode",
                    JsonPropertyName = null,
                };
                var property6 = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info6);
                properties[6] = property6;

                // Slot 7 maps PhoneNumber as a string. No number handling is set, so a JSON number
                // in this position would not be accepted for a string member.
                var info7 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
                {
                    IsProperty = true,
                    IsPublic = true,
                    IsVirtual = false,
                    DeclaringType = typeof(global::TallyConnector.Core.Models.Masters.Inventory.Godown),
                    Converter = null,
                    Getter = static obj => ((global::TallyConnector.Core.Models.Masters.Inventory.Godown)obj).PhoneNumber,
                    Setter = static (obj, value) => ((global::TallyConnector.Core.Models.Masters.Inventory.Godown)obj).PhoneNumber = value,
                    IgnoreCondition = null,
                    HasJsonInclude = false,
                    IsExtensionData = false,
                    NumberHandling = null,
                    PropertyName = "PhoneNumber",
                    JsonPropertyName = null,
                };
                var property7 = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info7);
                properties[7] = property7;

                // Slot 8 maps IsExternal, typed TallyYesNo. Converter is null, so the converter
                // for TallyYesNo is resolved through options, and its JSON shape is whatever that
                // converter produces.
                var info8 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<global::TallyConnector.Core.Converters.XMLConverterHelpers.TallyYesNo>
                {
                    IsProperty = true,
                    IsPublic = true,
                    IsVirtual = false,
                    DeclaringType = typeof(global::TallyConnector.Core.Models.Masters.Inventory.Godown),
                    Converter = null,
                    Getter = static obj => ((global::TallyConnector.Core.Models.Masters.Inventory.Godown)obj).IsExternal,
                    Setter = static (obj, value) => ((global::TallyConnector.Core.Models.Masters.Inventory.Godown)obj).IsExternal = value,
                    IgnoreCondition = null,
                    HasJsonInclude = false,
                    IsExtensionData = false,
                    NumberHandling = null,
                    PropertyName = "IsExternal",
                    JsonPropertyName = null,
                };
                var property8 = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info8);
                properties[8] = property8;

                // Slot 9 maps IsInternal with the same TallyYesNo handling as slot 8. The two
                // flags are stored independently, and nothing here keeps them consistent with each
                // other.
                var info9 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<global::TallyConnector.Core.Converters.XMLConverterHelpers.TallyYesNo>
                {
                    IsProperty = true,
                    IsPublic = true,
                    IsVirtual = false,
                    DeclaringType = typeof(global::TallyConnector.Core.Models.Masters.Inventory.Godown),
                    Converter = null,
                    Getter = static obj => ((global::TallyConnector.Core.Models.Masters.Inventory.Godown)obj).IsInternal,
                    Setter = static (obj, value) => ((global::TallyConnector.Core.Models.Masters.Inventory.Godown)obj).IsInternal = value,
                    IgnoreCondition = null,
                    HasJsonInclude = false,
                    IsExtensionData = false,
                    NumberHandling = null,
                    PropertyName = "IsInternal",
                    JsonPropertyName = null,
                };
                var property9 = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info9);
                properties[9] = property9;

                // Slot 10 maps CanDelete, again a TallyYesNo resolved through options. Like every
                // other accessor-bearing entry here, it can be both read and written.
                var info10 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<global::TallyConnector.Core.Converters.XMLConverterHelpers.TallyYesNo>
                {
                    IsProperty = true,
                    IsPublic = true,
                    IsVirtual = false,
                    DeclaringType = typeof(global::TallyConnector.Core.Models.Masters.Inventory.Godown),
                    Converter = null,
                    Getter = static obj => ((global::TallyConnector.Core.Models.Masters.Inventory.Godown)obj).CanDelete,
                    Setter = static (obj, value) => ((global::TallyConnector.Core.Models.Masters.Inventory.Godown)obj).CanDelete = value,
                    IgnoreCondition = null,
                    HasJsonInclude = false,
                    IsExtensionData = false,
                    NumberHandling = null,
                    PropertyName = "CanDelete",
                    JsonPropertyName = null,
                };
                var property10 = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info10);
                properties[10] = property10;

                // Slot 11 maps Alias as a single string. The list-based names in slot 12 are
                // excluded from JSON, so only this one value reaches it.
                var info11 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
                {
                    IsProperty = true,
                    IsPublic = true,
                    IsVirtual = false,
                    DeclaringType = typeof(global::TallyConnector.Core.Models.Masters.Inventory.Godown),
                    Converter = null,
                    Getter = static obj => ((global::TallyConnector.Core.Models.Masters.Inventory.Godown)obj).Alias,
                    Setter = static (obj, value) => ((global::TallyConnector.Core.Models.Masters.Inventory.Godown)obj).Alias = value,
                    IgnoreCondition = null,
                    HasJsonInclude = false,
                    IsExtensionData = false,
                    NumberHandling = null,
                    PropertyName = "Alias",
                    JsonPropertyName = null,
                };
                var property11 = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info11);
                properties[11] = property11;

                // Slot 12 describes LanguageNameList, a List<LanguageNameList>, with no accessors
                // and IgnoreCondition Always. The list never appears in JSON, and reading JSON
                // never fills it.
                var info12 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<global::System.Collections.Generic.List<global::TallyConnector.Core.Models.LanguageNameList>>
                {
                    IsProperty = true,
                    IsPublic = true,
                    IsVirtual = false,
                    DeclaringType = typeof(global::TallyConnector.Core.Models.Masters.Inventory.Godown),
                    Converter = null,
                    Getter = null,
                    Setter = null,
                    IgnoreCondition = global::System.Text.Json.Serialization.JsonIgnoreCondition.Always,
                    HasJsonInclude = false,
                    IsExtensionData = false,
                    NumberHandling = null,
                    PropertyName = "LanguageNameList",
                    JsonPropertyName = null,
                };
                var property12 = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info12);
                properties[12] = property12;

                // Slot 13 describes a non-public, non-property member named lowercase "name",
                // separate from the Name property in slot 1. Both Getter and Setter are null, so
                // no value is read from or written to the member through this entry. Unlike the
                // other accessor-free entries, it has no ignore condition.
                var info13 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
                {
                    IsProperty = false,
                    IsPublic = false,
                    IsVirtual = false,
                    DeclaringType = typeof(global::TallyConnector.Core.Models.Masters.Inventory.Godown),
                    Converter = null,
                    Getter = null,
                    Setter = null,
                    IgnoreCondition = null,
                    HasJsonInclude = false,
                    IsExtensionData = false,
                    NumberHandling = null,
                    PropertyName = "name",
                    JsonPropertyName = null,
                };
                // The entry is created like the others, so the count of 21 includes this slot.
                var property13 = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info13);
                properties[13] = property13;

                // Slot 14 maps MasterId, an int? declared on BasicTallyObject. The accessors cast
                // to BasicTallyObject, not Godown, which works because the Godown instance passed
                // in is cast to that type. A missing value is written as JSON null, subject to the
                // options' null handling.
                var info14 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<int?>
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
                    JsonPropertyName = null,
                };
                // Entries 14 through 17 come from BasicTallyObject. Their JSON keys therefore sit
                // after every Godown-declared member in written output.
                var property14 = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info14);
                properties[14] = property14;

                // Slot 15 maps GUID as a string from BasicTallyObject. Its key is "GUID" unless
                // the naming policy rewrites it.
                var info15 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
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
                    JsonPropertyName = null,
                };
                var property15 = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info15);
                properties[15] = property15;

                // Slot 16 maps RemoteId, another string from BasicTallyObject, read and written
                // through the base-type casts.
                var info16 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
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
                    JsonPropertyName = null,
                };
                var property16 = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info16);
                properties[16] = property16;

                // Slot 17 maps AlterId as int?. With NumberHandling null, the options default
                // applies, so by default a quoted number such as "12" is rejected when read.
                var info17 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<int?>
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
                    JsonPropertyName = null,
                };
                var property17 = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info17);
                properties[17] = property17;

                // Slot 18 describes Action, declared on TallyXmlJson, with IgnoreCondition Always
                // and no accessors. It never appears in JSON output, and JSON input never sets it.
                var info18 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<global::TallyConnector.Core.Models.Action>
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
                    JsonPropertyName = null,
                };
                var property18 = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info18);
                properties[18] = property18;

                // Slot 19 describes OtherFields, an XmlElement[] from TallyBaseObject. Ignoring it
                // keeps raw XML element nodes out of JSON, so extra elements held there are
                // dropped on a JSON round trip.
                var info19 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<global::System.Xml.XmlElement[]>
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
                    JsonPropertyName = null,
                };
                var property19 = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info19);
                properties[19] = property19;

                // Slot 20 describes OtherAttributes, an XmlAttribute[] from TallyBaseObject. It is
                // ignored in the same way as OtherFields, so attributes kept there are not carried
                // by JSON.
                var info20 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<global::System.Xml.XmlAttribute[]>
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
                    JsonPropertyName = null,
                };
                var property20 = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info20);
                // This fills the last slot, index 20, which the array length of 21 was sized for.
                properties[20] = property20;

                // The filled array is handed back as is. The caller gets the full ordered set,
                // with ignored and accessor-free entries included.
                return properties;
            }
        }
}
#pragma warning restore CS1591
