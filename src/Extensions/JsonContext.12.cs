/*
 * Builds the System.Text.Json source-generated property metadata for VoucherType. Each member
 * becomes a JsonPropertyInfoValues record, which is handed to
 * JsonMetadataServices.CreatePropertyInfo against the supplied options. The resulting 35
 * JsonPropertyInfo objects go into one array in a fixed sequence: the voucher type's own members
 * first, then members declared on BasicTallyObject, TallyXmlJson and TallyBaseObject. Readable
 * members get static lambdas that cast the boxed object and read or assign the property, so no
 * reflection is needed to reach them. Members flagged JsonIgnoreCondition.Always carry no
 * accessors and take no part in the JSON.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Runtime.CompilerServices;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Text.Json.Serialization.Metadata;
using System.Xml;
using TallyConnector.Core.Converters.XMLConverterHelpers;
using TallyConnector.Core.Models;
using TallyConnector.Core.Models.Masters;
using TallyConnector.Core.Models.Masters.CostCenter;
using TallyConnector.Core.Models.Masters.Inventory;
using TallyConnector.Core.Models.Masters.Payroll;
using Action = TallyConnector.Core.Models.Action;


// Auto-generated class. Do not modify.
namespace TallyConnector.Core.Extensions {
    internal partial class JsonContext : JsonSerializerContext, IJsonTypeInfoResolver {
        /// <summary>
        /// Each call builds a new array from scratch, and every entry is created against the
        /// options argument. The metadata therefore carries that instance's settings, such as
        /// naming policy and registered converters.
        /// </summary>
        private static JsonPropertyInfo[] VoucherTypePropInit(JsonSerializerOptions options) {
            // The length must equal the number of slots filled below, indices 0 to 34. Adding a
            // member means enlarging this size, or the extra assignment throws
            // IndexOutOfRangeException; a slot left unfilled would stay null.
            JsonPropertyInfo[] properties = new JsonPropertyInfo[35];
            // OldName is always ignored, so both accessors are null: the serializer neither writes
            // it nor assigns it from incoming JSON.
            JsonPropertyInfoValues<string> info0 = new JsonPropertyInfoValues<string>{IsProperty = true, IsPublic = true, IsVirtual = false, DeclaringType = typeof(VoucherType), Converter = null, Getter = null, Setter = null, IgnoreCondition = JsonIgnoreCondition.Always, HasJsonInclude = false, IsExtensionData = false, NumberHandling = default, PropertyName = "OldName", JsonPropertyName = null};
            // With Converter null, converter choice is left to the options, which resolve one from
            // the property type, here string. With JsonPropertyName null, the JSON key comes from
            // PropertyName, adjusted by any naming policy set on the options.
            JsonPropertyInfo property0 = JsonMetadataServices.CreatePropertyInfo(options, info0);
            properties[0] = property0;
            // The getter and setter are static lambdas, so they capture nothing. Each receives the
            // target as object and casts it, and an instance of an unrelated type would throw
            // InvalidCastException at that cast. Name is both written and read.
            JsonPropertyInfoValues<string> info1 = new JsonPropertyInfoValues<string>{IsProperty = true, IsPublic = true, IsVirtual = false, DeclaringType = typeof(VoucherType), Converter = null, Getter = static (obj) => ((VoucherType)obj).Name, Setter = static (obj, value) => ((VoucherType)obj).Name = value, IgnoreCondition = default, HasJsonInclude = false, IsExtensionData = false, NumberHandling = default, PropertyName = "Name", JsonPropertyName = null};
            JsonPropertyInfo property1 = JsonMetadataServices.CreatePropertyInfo(options, info1);
            properties[1] = property1;
            JsonPropertyInfoValues<string> info2 = new JsonPropertyInfoValues<string>{IsProperty = true, IsPublic = true, IsVirtual = false, DeclaringType = typeof(VoucherType), Converter = null, Getter = static (obj) => ((VoucherType)obj).Alias, Setter = static (obj, value) => ((VoucherType)obj).Alias = value, IgnoreCondition = default, HasJsonInclude = false, IsExtensionData = false, NumberHandling = default, PropertyName = "Alias", JsonPropertyName = null};
            JsonPropertyInfo property2 = JsonMetadataServices.CreatePropertyInfo(options, info2);
            properties[2] = property2;
            // LanguageNameList is also excluded outright. Its List<LanguageNameList> type is still
            // recorded, but with no accessors no list is built or read during JSON work.
            JsonPropertyInfoValues<List<LanguageNameList>> info3 = new JsonPropertyInfoValues<List<LanguageNameList>>{IsProperty = true, IsPublic = true, IsVirtual = false, DeclaringType = typeof(VoucherType), Converter = null, Getter = null, Setter = null, IgnoreCondition = JsonIgnoreCondition.Always, HasJsonInclude = false, IsExtensionData = false, NumberHandling = default, PropertyName = "LanguageNameList", JsonPropertyName = null};
            JsonPropertyInfo property3 = JsonMetadataServices.CreatePropertyInfo(options, info3);
            properties[3] = property3;
            JsonPropertyInfoValues<string> info4 = new JsonPropertyInfoValues<string>{IsProperty = true, IsPublic = true, IsVirtual = false, DeclaringType = typeof(VoucherType), Converter = null, Getter = static (obj) => ((VoucherType)obj).Parent, Setter = static (obj, value) => ((VoucherType)obj).Parent = value, IgnoreCondition = default, HasJsonInclude = false, IsExtensionData = false, NumberHandling = default, PropertyName = "Parent", JsonPropertyName = null};
            JsonPropertyInfo property4 = JsonMetadataServices.CreatePropertyInfo(options, info4);
            properties[4] = property4;
            // ParentId follows the same string pattern as Parent. The two are independent entries,
            // so nothing here keeps them consistent with each other.
            JsonPropertyInfoValues<string> info5 = new JsonPropertyInfoValues<string>{IsProperty = true, IsPublic = true, IsVirtual = false, DeclaringType = typeof(VoucherType), Converter = null, Getter = static (obj) => ((VoucherType)obj).ParentId, Setter = static (obj, value) => ((VoucherType)obj).ParentId = value, IgnoreCondition = default, HasJsonInclude = false, IsExtensionData = false, NumberHandling = default, PropertyName = "ParentId", JsonPropertyName = null};
            JsonPropertyInfo property5 = JsonMetadataServices.CreatePropertyInfo(options, info5);
            properties[5] = property5;
            JsonPropertyInfoValues<string> info6 = new JsonPropertyInfoValues<string>{IsProperty = true, IsPublic = true, IsVirtual = false, DeclaringType = typeof(VoucherType), Converter = null, Getter = static (obj) => ((VoucherType)obj).NumberingMethod, Setter = static (obj, value) => ((VoucherType)obj).NumberingMethod = value, IgnoreCondition = default, HasJsonInclude = false, IsExtensionData = false, NumberHandling = default, PropertyName = "NumberingMethod", JsonPropertyName = null};
            JsonPropertyInfo property6 = JsonMetadataServices.CreatePropertyInfo(options, info6);
            properties[6] = property6;
            // TallyYesNo members such as UseZeroEntries name no converter either, so their JSON
            // form depends on what the options resolve for TallyYesNo. Changing that resolution
            // changes every TallyYesNo entry in this array at once.
            JsonPropertyInfoValues<TallyYesNo> info7 = new JsonPropertyInfoValues<TallyYesNo>{IsProperty = true, IsPublic = true, IsVirtual = false, DeclaringType = typeof(VoucherType), Converter = null, Getter = static (obj) => ((VoucherType)obj).UseZeroEntries, Setter = static (obj, value) => ((VoucherType)obj).UseZeroEntries = value, IgnoreCondition = default, HasJsonInclude = false, IsExtensionData = false, NumberHandling = default, PropertyName = "UseZeroEntries", JsonPropertyName = null};
            JsonPropertyInfo property7 = JsonMetadataServices.CreatePropertyInfo(options, info7);
            properties[7] = property7;
            JsonPropertyInfoValues<TallyYesNo> info8 = new JsonPropertyInfoValues<TallyYesNo>{IsProperty = true, IsPublic = true, IsVirtual = false, DeclaringType = typeof(VoucherType), Converter = null, Getter = static (obj) => ((VoucherType)obj).IsActive, Setter = static (obj, value) => ((VoucherType)obj).IsActive = value, IgnoreCondition = default, HasJsonInclude = false, IsExtensionData = false, NumberHandling = default, PropertyName = "IsActive", JsonPropertyName = null};
            JsonPropertyInfo property8 = JsonMetadataServices.CreatePropertyInfo(options, info8);
            properties[8] = property8;
            JsonPropertyInfoValues<TallyYesNo> info9 = new JsonPropertyInfoValues<TallyYesNo>{IsProperty = true, IsPublic = true, IsVirtual = false, DeclaringType = typeof(VoucherType), Converter = null, Getter = static (obj) => ((VoucherType)obj).PrintAfterSave, Setter = static (obj, value) => ((VoucherType)obj).PrintAfterSave = value, IgnoreCondition = default, HasJsonInclude = false, IsExtensionData = false, NumberHandling = default, PropertyName = "PrintAfterSave", JsonPropertyName = null};
            JsonPropertyInfo property9 = JsonMetadataServices.CreatePropertyInfo(options, info9);
            properties[9] = property9;
            JsonPropertyInfoValues<TallyYesNo> info10 = new JsonPropertyInfoValues<TallyYesNo>{IsProperty = true, IsPublic = true, IsVirtual = false, DeclaringType = typeof(VoucherType), Converter = null, Getter = static (obj) => ((VoucherType)obj).UseforPOSInvoice, Setter = static (obj, value) => ((VoucherType)obj).UseforPOSInvoice = value, IgnoreCondition = default, HasJsonInclude = false, IsExtensionData = false, NumberHandling = default, PropertyName = "UseforPOSInvoice", JsonPropertyName = null};
            JsonPropertyInfo property10 = JsonMetadataServices.CreatePropertyInfo(options, info10);
            properties[10] = property10;
            // The string members from here to VchPrintJurisdiction repeat the Name pattern: they
            // are read and written as plain JSON strings, and null passes through as JSON null
            // unless the options skip null values.
            JsonPropertyInfoValues<string> info11 = new JsonPropertyInfoValues<string>{IsProperty = true, IsPublic = true, IsVirtual = false, DeclaringType = typeof(VoucherType), Converter = null, Getter = static (obj) => ((VoucherType)obj).VchPrintBankName, Setter = static (obj, value) => ((VoucherType)obj).VchPrintBankName = value, IgnoreCondition = default, HasJsonInclude = false, IsExtensionData = false, NumberHandling = default, PropertyName = "VchPrintBankName", JsonPropertyName = null};
            JsonPropertyInfo property11 = JsonMetadataServices.CreatePropertyInfo(options, info11);
            properties[11] = property11;
            JsonPropertyInfoValues<string> info12 = new JsonPropertyInfoValues<string>{IsProperty = true, IsPublic = true, IsVirtual = false, DeclaringType = typeof(VoucherType), Converter = null, Getter = static (obj) => ((VoucherType)obj).VchPrintTitle, Setter = static (obj, value) => ((VoucherType)obj).VchPrintTitle = value, IgnoreCondition = default, HasJsonInclude = false, IsExtensionData = false, NumberHandling = default, PropertyName = "VchPrintTitle", JsonPropertyName = null};
            JsonPropertyInfo property12 = JsonMetadataServices.CreatePropertyInfo(options, info12);
            properties[12] = property12;
            JsonPropertyInfoValues<string> info13 = new JsonPropertyInfoValues<string>{IsProperty = true, IsPublic = true, IsVirtual = false, DeclaringType = typeof(VoucherType), Converter = null, Getter = static (obj) => ((VoucherType)obj).TaxUnitName, Setter = static (obj, value) => ((VoucherType)obj).TaxUnitName = value, IgnoreCondition = default, HasJsonInclude = false, IsExtensionData = false, NumberHandling = default, PropertyName = "TaxUnitName", JsonPropertyName = null};
            JsonPropertyInfo property13 = JsonMetadataServices.CreatePropertyInfo(options, info13);
            properties[13] = property13;
            JsonPropertyInfoValues<string> info14 = new JsonPropertyInfoValues<string>{IsProperty = true, IsPublic = true, IsVirtual = false, DeclaringType = typeof(VoucherType), Converter = null, Getter = static (obj) => ((VoucherType)obj).VchPrintJurisdiction, Setter = static (obj, value) => ((VoucherType)obj).VchPrintJurisdiction = value, IgnoreCondition = default, HasJsonInclude = false, IsExtensionData = false, NumberHandling = default, PropertyName = "VchPrintJurisdiction", JsonPropertyName = null};
            JsonPropertyInfo property14 = JsonMetadataServices.CreatePropertyInfo(options, info14);
            properties[14] = property14;
            JsonPropertyInfoValues<TallyYesNo> info15 = new JsonPropertyInfoValues<TallyYesNo>{IsProperty = true, IsPublic = true, IsVirtual = false, DeclaringType = typeof(VoucherType), Converter = null, Getter = static (obj) => ((VoucherType)obj).IsOptional, Setter = static (obj, value) => ((VoucherType)obj).IsOptional = value, IgnoreCondition = default, HasJsonInclude = false, IsExtensionData = false, NumberHandling = default, PropertyName = "IsOptional", JsonPropertyName = null};
            JsonPropertyInfo property15 = JsonMetadataServices.CreatePropertyInfo(options, info15);
            properties[15] = property15;
            JsonPropertyInfoValues<TallyYesNo> info16 = new JsonPropertyInfoValues<TallyYesNo>{IsProperty = true, IsPublic = true, IsVirtual = false, DeclaringType = typeof(VoucherType), Converter = null, Getter = static (obj) => ((VoucherType)obj).CommonNarration, Setter = static (obj, value) => ((VoucherType)obj).CommonNarration = value, IgnoreCondition = default, HasJsonInclude = false, IsExtensionData = false, NumberHandling = default, PropertyName = "CommonNarration", JsonPropertyName = null};
            JsonPropertyInfo property16 = JsonMetadataServices.CreatePropertyInfo(options, info16);
            properties[16] = property16;
            JsonPropertyInfoValues<TallyYesNo> info17 = new JsonPropertyInfoValues<TallyYesNo>{IsProperty = true, IsPublic = true, IsVirtual = false, DeclaringType = typeof(VoucherType), Converter = null, Getter = static (obj) => ((VoucherType)obj).MultiNarration, Setter = static (obj, value) => ((VoucherType)obj).MultiNarration = value, IgnoreCondition = default, HasJsonInclude = false, IsExtensionData = false, NumberHandling = default, PropertyName = "MultiNarration", JsonPropertyName = null};
            JsonPropertyInfo property17 = JsonMetadataServices.CreatePropertyInfo(options, info17);
            properties[17] = property17;
            // IsDefaultAllocationEnabled through IsforJobworkIn are further TallyYesNo flags
            // sharing the UseZeroEntries pattern. Only the property name and the accessor target
            // differ between them.
            JsonPropertyInfoValues<TallyYesNo> info18 = new JsonPropertyInfoValues<TallyYesNo>{IsProperty = true, IsPublic = true, IsVirtual = false, DeclaringType = typeof(VoucherType), Converter = null, Getter = static (obj) => ((VoucherType)obj).IsDefaultAllocationEnabled, Setter = static (obj, value) => ((VoucherType)obj).IsDefaultAllocationEnabled = value, IgnoreCondition = default, HasJsonInclude = false, IsExtensionData = false, NumberHandling = default, PropertyName = "IsDefaultAllocationEnabled", JsonPropertyName = null};
            JsonPropertyInfo property18 = JsonMetadataServices.CreatePropertyInfo(options, info18);
            properties[18] = property18;
            JsonPropertyInfoValues<TallyYesNo> info19 = new JsonPropertyInfoValues<TallyYesNo>{IsProperty = true, IsPublic = true, IsVirtual = false, DeclaringType = typeof(VoucherType), Converter = null, Getter = static (obj) => ((VoucherType)obj).EffectStock, Setter = static (obj, value) => ((VoucherType)obj).EffectStock = value, IgnoreCondition = default, HasJsonInclude = false, IsExtensionData = false, NumberHandling = default, PropertyName = "EffectStock", JsonPropertyName = null};
            JsonPropertyInfo property19 = JsonMetadataServices.CreatePropertyInfo(options, info19);
            properties[19] = property19;
            JsonPropertyInfoValues<TallyYesNo> info20 = new JsonPropertyInfoValues<TallyYesNo>{IsProperty = true, IsPublic = true, IsVirtual = false, DeclaringType = typeof(VoucherType), Converter = null, Getter = static (obj) => ((VoucherType)obj).AsMfgJrnl, Setter = static (obj, value) => ((VoucherType)obj).AsMfgJrnl = value, IgnoreCondition = default, HasJsonInclude = false, IsExtensionData = false, NumberHandling = default, PropertyName = "AsMfgJrnl", JsonPropertyName = null};
            JsonPropertyInfo property20 = JsonMetadataServices.CreatePropertyInfo(options, info20);
            properties[20] = property20;
            JsonPropertyInfoValues<TallyYesNo> info21 = new JsonPropertyInfoValues<TallyYesNo>{IsProperty = true, IsPublic = true, IsVirtual = false, DeclaringType = typeof(VoucherType), Converter = null, Getter = static (obj) => ((VoucherType)obj).UseforJobwork, Setter = static (obj, value) => ((VoucherType)obj).UseforJobwork = value, IgnoreCondition = default, HasJsonInclude = false, IsExtensionData = false, NumberHandling = default, PropertyName = "UseforJobwork", JsonPropertyName = null};
            JsonPropertyInfo property21 = JsonMetadataServices.CreatePropertyInfo(options, info21);
            properties[21] = property21;
            JsonPropertyInfoValues<TallyYesNo> info22 = new JsonPropertyInfoValues<TallyYesNo>{IsProperty = true, IsPublic = true, IsVirtual = false, DeclaringType = typeof(VoucherType), Converter = null, Getter = static (obj) => ((VoucherType)obj).IsforJobworkIn, Setter = static (obj, value) => ((VoucherType)obj).IsforJobworkIn = value, IgnoreCondition = default, HasJsonInclude = false, IsExtensionData = false, NumberHandling = default, PropertyName = "IsforJobworkIn", JsonPropertyName = null};
            JsonPropertyInfo property22 = JsonMetadataServices.CreatePropertyInfo(options, info22);
            properties[22] = property22;
            // The setter replaces the whole VoucherClasses list with the one built from JSON
            // rather than adding to an existing list. Each VoucherClass element is handled through
            // metadata the options resolve for List<VoucherClass>.
            JsonPropertyInfoValues<List<VoucherClass>> info23 = new JsonPropertyInfoValues<List<VoucherClass>>{IsProperty = true, IsPublic = true, IsVirtual = false, DeclaringType = typeof(VoucherType), Converter = null, Getter = static (obj) => ((VoucherType)obj).VoucherClasses, Setter = static (obj, value) => ((VoucherType)obj).VoucherClasses = value, IgnoreCondition = default, HasJsonInclude = false, IsExtensionData = false, NumberHandling = default, PropertyName = "VoucherClasses", JsonPropertyName = null};
            JsonPropertyInfo property23 = JsonMetadataServices.CreatePropertyInfo(options, info23);
            properties[23] = property23;
            // The type is nullable, so an absent category is carried as null rather than as the
            // enum's zero member. Whether the enum appears in JSON as text or as a number depends
            // on the converter the options supply.
            JsonPropertyInfoValues<DefaultVoucherCategory?> info24 = new JsonPropertyInfoValues<DefaultVoucherCategory?>{IsProperty = true, IsPublic = true, IsVirtual = false, DeclaringType = typeof(VoucherType), Converter = null, Getter = static (obj) => ((VoucherType)obj).DefaultVoucherCategory, Setter = static (obj, value) => ((VoucherType)obj).DefaultVoucherCategory = value, IgnoreCondition = default, HasJsonInclude = false, IsExtensionData = false, NumberHandling = default, PropertyName = "DefaultVoucherCategory", JsonPropertyName = null};
            JsonPropertyInfo property24 = JsonMetadataServices.CreatePropertyInfo(options, info24);
            properties[24] = property24;
            // CoreVoucherType uses the same nullable-enum shape as DefaultVoucherCategory, so the
            // two behave alike when a value is missing.
            JsonPropertyInfoValues<CoreVoucherType?> info25 = new JsonPropertyInfoValues<CoreVoucherType?>{IsProperty = true, IsPublic = true, IsVirtual = false, DeclaringType = typeof(VoucherType), Converter = null, Getter = static (obj) => ((VoucherType)obj).CoreVoucherType, Setter = static (obj, value) => ((VoucherType)obj).CoreVoucherType = value, IgnoreCondition = default, HasJsonInclude = false, IsExtensionData = false, NumberHandling = default, PropertyName = "CoreVoucherType", JsonPropertyName = null};
            JsonPropertyInfo property25 = JsonMetadataServices.CreatePropertyInfo(options, info25);
            properties[25] = property25;
            // CanDelete is the last public property declared on VoucherType in this list. The
            // entry after it is a field, and the entries after that describe members declared on
            // other types.
            JsonPropertyInfoValues<TallyYesNo> info26 = new JsonPropertyInfoValues<TallyYesNo>{IsProperty = true, IsPublic = true, IsVirtual = false, DeclaringType = typeof(VoucherType), Converter = null, Getter = static (obj) => ((VoucherType)obj).CanDelete, Setter = static (obj, value) => ((VoucherType)obj).CanDelete = value, IgnoreCondition = default, HasJsonInclude = false, IsExtensionData = false, NumberHandling = default, PropertyName = "CanDelete", JsonPropertyName = null};
            JsonPropertyInfo property26 = JsonMetadataServices.CreatePropertyInfo(options, info26);
            properties[26] = property26;
            // This entry describes a non-public field named name, not a property, since IsProperty
            // and IsPublic are both false. It carries no getter or setter, so the serializer has
            // no accessor through which to read or write it, even though its ignore condition is
            // default.
            JsonPropertyInfoValues<string> info27 = new JsonPropertyInfoValues<string>{IsProperty = false, IsPublic = false, IsVirtual = false, DeclaringType = typeof(VoucherType), Converter = null, Getter = null, Setter = null, IgnoreCondition = default, HasJsonInclude = false, IsExtensionData = false, NumberHandling = default, PropertyName = "name", JsonPropertyName = null};
            JsonPropertyInfo property27 = JsonMetadataServices.CreatePropertyInfo(options, info27);
            properties[27] = property27;
            // From here the declaring type is BasicTallyObject, and the lambdas cast to that type
            // instead of VoucherType. MasterId is a nullable int, so a missing id stays null in
            // JSON rather than becoming zero.
            JsonPropertyInfoValues<int?> info28 = new JsonPropertyInfoValues<int?>{IsProperty = true, IsPublic = true, IsVirtual = false, DeclaringType = typeof(BasicTallyObject), Converter = null, Getter = static (obj) => ((BasicTallyObject)obj).MasterId, Setter = static (obj, value) => ((BasicTallyObject)obj).MasterId = value, IgnoreCondition = default, HasJsonInclude = false, IsExtensionData = false, NumberHandling = default, PropertyName = "MasterId", JsonPropertyName = null};
            JsonPropertyInfo property28 = JsonMetadataServices.CreatePropertyInfo(options, info28);
            properties[28] = property28;
            // GUID, like RemoteId below, is a plain string member declared on BasicTallyObject and
            // is read and assigned the same way as Name.
            JsonPropertyInfoValues<string> info29 = new JsonPropertyInfoValues<string>{IsProperty = true, IsPublic = true, IsVirtual = false, DeclaringType = typeof(BasicTallyObject), Converter = null, Getter = static (obj) => ((BasicTallyObject)obj).GUID, Setter = static (obj, value) => ((BasicTallyObject)obj).GUID = value, IgnoreCondition = default, HasJsonInclude = false, IsExtensionData = false, NumberHandling = default, PropertyName = "GUID", JsonPropertyName = null};
            JsonPropertyInfo property29 = JsonMetadataServices.CreatePropertyInfo(options, info29);
            properties[29] = property29;
            JsonPropertyInfoValues<string> info30 = new JsonPropertyInfoValues<string>{IsProperty = true, IsPublic = true, IsVirtual = false, DeclaringType = typeof(BasicTallyObject), Converter = null, Getter = static (obj) => ((BasicTallyObject)obj).RemoteId, Setter = static (obj, value) => ((BasicTallyObject)obj).RemoteId = value, IgnoreCondition = default, HasJsonInclude = false, IsExtensionData = false, NumberHandling = default, PropertyName = "RemoteId", JsonPropertyName = null};
            JsonPropertyInfo property30 = JsonMetadataServices.CreatePropertyInfo(options, info30);
            properties[30] = property30;
            // AlterId mirrors MasterId: it is a nullable int declared on BasicTallyObject, and it
            // is both written and read.
            JsonPropertyInfoValues<int?> info31 = new JsonPropertyInfoValues<int?>{IsProperty = true, IsPublic = true, IsVirtual = false, DeclaringType = typeof(BasicTallyObject), Converter = null, Getter = static (obj) => ((BasicTallyObject)obj).AlterId, Setter = static (obj, value) => ((BasicTallyObject)obj).AlterId = value, IgnoreCondition = default, HasJsonInclude = false, IsExtensionData = false, NumberHandling = default, PropertyName = "AlterId", JsonPropertyName = null};
            JsonPropertyInfo property31 = JsonMetadataServices.CreatePropertyInfo(options, info31);
            properties[31] = property31;
            // Action is declared on TallyXmlJson and always ignored, so with no accessors it never
            // appears in JSON. Its type resolves to the model Action through the alias above, not
            // to System.Action.
            JsonPropertyInfoValues<Action> info32 = new JsonPropertyInfoValues<Action>{IsProperty = true, IsPublic = true, IsVirtual = false, DeclaringType = typeof(TallyXmlJson), Converter = null, Getter = null, Setter = null, IgnoreCondition = JsonIgnoreCondition.Always, HasJsonInclude = false, IsExtensionData = false, NumberHandling = default, PropertyName = "Action", JsonPropertyName = null};
            JsonPropertyInfo property32 = JsonMetadataServices.CreatePropertyInfo(options, info32);
            properties[32] = property32;
            // OtherFields, declared on TallyBaseObject, holds XmlElement values. Because it is
            // always ignored and has no accessors, these XML nodes never pass through the JSON
            // serializer.
            JsonPropertyInfoValues<XmlElement[]> info33 = new JsonPropertyInfoValues<XmlElement[]>{IsProperty = true, IsPublic = true, IsVirtual = false, DeclaringType = typeof(TallyBaseObject), Converter = null, Getter = null, Setter = null, IgnoreCondition = JsonIgnoreCondition.Always, HasJsonInclude = false, IsExtensionData = false, NumberHandling = default, PropertyName = "OtherFields", JsonPropertyName = null};
            JsonPropertyInfo property33 = JsonMetadataServices.CreatePropertyInfo(options, info33);
            properties[33] = property33;
            // OtherAttributes is the XmlAttribute counterpart of OtherFields and is excluded the
            // same way. It fills index 34, the last slot the array size allows.
            JsonPropertyInfoValues<XmlAttribute[]> info34 = new JsonPropertyInfoValues<XmlAttribute[]>{IsProperty = true, IsPublic = true, IsVirtual = false, DeclaringType = typeof(TallyBaseObject), Converter = null, Getter = null, Setter = null, IgnoreCondition = JsonIgnoreCondition.Always, HasJsonInclude = false, IsExtensionData = false, NumberHandling = default, PropertyName = "OtherAttributes", JsonPropertyName = null};
            JsonPropertyInfo property34 = JsonMetadataServices.CreatePropertyInfo(options, info34);
            properties[34] = property34;
            // The caller receives the array with every slot filled. Nothing in this method caches
            // it, so repeated calls build fresh JsonPropertyInfo objects each time.
            return properties;
        }
    }
}
