/*
 * Builds the System.Text.Json property metadata for the Voucher model, so vouchers can be read and
 * written through fixed delegates rather than reflection. VoucherPropInit creates one
 * JsonPropertyInfo per member. Each one pairs a CLR property name and declared value type with
 * static getter and setter lambdas, and is bound to the JsonSerializerOptions passed in. The 82
 * slots hold 75 members declared on Voucher, four from BasicTallyObject, one from TallyXmlJson and
 * two from TallyBaseObject. Seven are marked always ignored and one has no accessors, so 74 carry
 * delegates that move data. The method keeps no state: every call allocates and fills a new array
 * from its options argument.
 */
#nullable disable
using System.Collections.Generic;
using System.CodeDom.Compiler;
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
    internal partial class JsonContext : global::System.Text.Json.Serialization.JsonSerializerContext, global::System.Text.Json.Serialization.Metadata.IJsonTypeInfoResolver
    {
        /// <summary>
        /// Gets its result by repeating one step 82 times: fill a JsonPropertyInfoValues&lt;T&gt;
        /// with the member's shape, turn it into a JsonPropertyInfo with CreatePropertyInfo, and
        /// store it at the matching index. Nothing is cached, so two calls with the same options
        /// give two separate arrays with equal content. The order of the stores fixes the order of
        /// the returned array.
        /// </summary>
        private static global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo[] VoucherPropInit(global::System.Text.Json.JsonSerializerOptions options)
        {
            // The length must equal the number of entries stored below, with indices 0 to 81. To
            // add a member, raise this to 83 and store the new entry at properties[82]. Storing at
            // 82 without raising the size throws IndexOutOfRangeException. Raising the size
            // without storing leaves that slot null.
            var properties = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo[82];

            // The type argument must be the member's declared type, because Getter returns T and
            // Setter takes T. The serializer also chooses the converter for this member by T, so
            // TallyDate's conversion comes from the options or from the type itself, not from
            // anything here.
            var info0 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<TallyConnector.Core.Converters.XMLConverterHelpers.TallyDate>
            {
                // Marks a public property rather than a field. Compare slot 74, the one entry that
                // sets both flags to false.
                IsProperty = true,
                IsPublic = true,
                Getter = static (obj) => ((global::TallyConnector.Core.Models.Voucher)obj).Date,
                Setter = static (obj, value) => ((global::TallyConnector.Core.Models.Voucher)obj).Date = value,
                DeclaringType = typeof(global::TallyConnector.Core.Models.Voucher),
                PropertyName = "Date",
            };
            // Binds the description to options and stores it at slot 0. Each infoN goes to
            // properties[N], and keeping the suffix and the index in step is what keeps the array
            // free of gaps and overwrites.
            properties[0] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info0);


            // The second of the four TallyDate members (slots 0, 1, 13 and 21). All four go
            // through the same converter for TallyDate, so changing how that type is written
            // changes all of them at once.
            var info1 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<TallyConnector.Core.Converters.XMLConverterHelpers.TallyDate>
            {
                IsProperty = true,
                IsPublic = true,
                Getter = static (obj) => ((global::TallyConnector.Core.Models.Voucher)obj).ReferenceDate,
                Setter = static (obj, value) => ((global::TallyConnector.Core.Models.Voucher)obj).ReferenceDate = value,
                DeclaringType = typeof(global::TallyConnector.Core.Models.Voucher),
                PropertyName = "ReferenceDate",
            };
            // Slot 1 follows Date directly, so in the returned array ReferenceDate comes right
            // after Date.
            properties[1] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info1);


            // The first string member. With nullable annotations disabled in this file, nothing
            // here marks a string as required or non-null. A null Reference is written as JSON
            // null unless options.DefaultIgnoreCondition tells the writer to skip nulls.
            var info2 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                Getter = static (obj) => ((global::TallyConnector.Core.Models.Voucher)obj).Reference,
                Setter = static (obj, value) => ((global::TallyConnector.Core.Models.Voucher)obj).Reference = value,
                DeclaringType = typeof(global::TallyConnector.Core.Models.Voucher),
                PropertyName = "Reference",
            };
            // Slot 2. Of the 82 slots, 55 hold string members, and three of those (71 to 73) are
            // always ignored.
            properties[2] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info2);


            // VoucherType and VoucherTypeId are described as two independent strings. Nothing in
            // this metadata links them or checks that they agree, so JSON can set one without the
            // other.
            var info3 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                Getter = static (obj) => ((global::TallyConnector.Core.Models.Voucher)obj).VoucherType,
                Setter = static (obj, value) => ((global::TallyConnector.Core.Models.Voucher)obj).VoucherType = value,
                DeclaringType = typeof(global::TallyConnector.Core.Models.Voucher),
                PropertyName = "VoucherType",
            };
            // Slot 3. Reading JSON that lacks the VoucherType key never calls this Setter, so the
            // property keeps whatever value the Voucher held when it was created.
            properties[3] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info3);


            // VoucherTypeId, typed string like the other identifiers here. An identifier such as
            // "0012" keeps its leading zeros through a JSON round trip because it is never parsed
            // as a number.
            var info4 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                Getter = static (obj) => ((global::TallyConnector.Core.Models.Voucher)obj).VoucherTypeId,
                Setter = static (obj, value) => ((global::TallyConnector.Core.Models.Voucher)obj).VoucherTypeId = value,
                DeclaringType = typeof(global::TallyConnector.Core.Models.Voucher),
                PropertyName = "VoucherTypeId",
            };
            properties[4] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info4);


            // An enum member. System.Text.Json writes enums as their underlying number by default,
            // so a value whose underlying integer is 2 is written as 2. A string form appears only
            // if a converter is supplied through options or through an attribute on
            // VoucherViewType.
            var info5 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<global::TallyConnector.Core.Models.VoucherViewType>
            {
                IsProperty = true,
                IsPublic = true,
                Getter = static (obj) => ((global::TallyConnector.Core.Models.Voucher)obj).View,
                Setter = static (obj, value) => ((global::TallyConnector.Core.Models.Voucher)obj).View = value,
                DeclaringType = typeof(global::TallyConnector.Core.Models.Voucher),
                PropertyName = "View",
            };
            // Slot 5. Reading a JSON number that does not match a named VoucherViewType value
            // still succeeds with the default enum handling, because enums accept any value of
            // their underlying type.
            properties[5] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info5);


            // A plain string, so any text passes through unchanged. Nothing at this layer checks
            // it against a fixed list of GST classes.
            var info6 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                Getter = static (obj) => ((global::TallyConnector.Core.Models.Voucher)obj).VoucherGSTClass,
                Setter = static (obj, value) => ((global::TallyConnector.Core.Models.Voucher)obj).VoucherGSTClass = value,
                DeclaringType = typeof(global::TallyConnector.Core.Models.Voucher),
                PropertyName = "VoucherGSTClass",
            };
            // Slot 6, the last of the leading run of identification fields before the first
            // TallyYesNo entry.
            properties[6] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info6);


            // The first of five TallyYesNo members (slots 7, 10, 12, 62 and 63). Each resolves the
            // same converter for TallyYesNo from options, so one change to that converter affects
            // all five.
            var info7 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<TallyConnector.Core.Converters.XMLConverterHelpers.TallyYesNo>
            {
                IsProperty = true,
                IsPublic = true,
                Getter = static (obj) => ((global::TallyConnector.Core.Models.Voucher)obj).IsCostCentre,
                Setter = static (obj, value) => ((global::TallyConnector.Core.Models.Voucher)obj).IsCostCentre = value,
                DeclaringType = typeof(global::TallyConnector.Core.Models.Voucher),
                PropertyName = "IsCostCentre",
            };
            // Slot 7. IsCostCentre and CostCentreName are serialized independently, so JSON with a
            // cost-centre name but no flag is accepted as is.
            properties[7] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info7);


            // CostCentreName is held as text only. Nothing here checks that it matches the
            // IsCostCentre flag in slot 7.
            var info8 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                Getter = static (obj) => ((global::TallyConnector.Core.Models.Voucher)obj).CostCentreName,
                Setter = static (obj, value) => ((global::TallyConnector.Core.Models.Voucher)obj).CostCentreName = value,
                DeclaringType = typeof(global::TallyConnector.Core.Models.Voucher),
                PropertyName = "CostCentreName",
            };
            // Slot 8. Setting CostCentreName to null writes JSON null, and reading null back
            // assigns null through the Setter.
            properties[8] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info8);


            // VoucherEntryMode is a free string rather than an enum, so unknown modes read from
            // JSON are kept as they are, not rejected.
            var info9 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                Getter = static (obj) => ((global::TallyConnector.Core.Models.Voucher)obj).VoucherEntryMode,
                Setter = static (obj, value) => ((global::TallyConnector.Core.Models.Voucher)obj).VoucherEntryMode = value,
                DeclaringType = typeof(global::TallyConnector.Core.Models.Voucher),
                PropertyName = "VoucherEntryMode",
            };
            // Slot 9. Like every string entry, the key comes from PropertyName, so renaming the C#
            // property without updating this entry would break the delegates, not just the key.
            properties[9] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info9);


            // The second TallyYesNo member. It goes through the same converter as IsCostCentre.
            var info10 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<TallyConnector.Core.Converters.XMLConverterHelpers.TallyYesNo>
            {
                IsProperty = true,
                IsPublic = true,
                Getter = static (obj) => ((global::TallyConnector.Core.Models.Voucher)obj).IsInvoice,
                Setter = static (obj, value) => ((global::TallyConnector.Core.Models.Voucher)obj).IsInvoice = value,
                DeclaringType = typeof(global::TallyConnector.Core.Models.Voucher),
                PropertyName = "IsInvoice",
            };
            // Slot 10. Together with slots 7 and 12, this is one of three TallyYesNo flags in the
            // header part of the voucher.
            properties[10] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info10);


            // Typed string, so a voucher number such as "001" or "INV/24" round-trips exactly. No
            // numeric parsing or trimming happens at this layer.
            var info11 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                Getter = static (obj) => ((global::TallyConnector.Core.Models.Voucher)obj).VoucherNumber,
                Setter = static (obj, value) => ((global::TallyConnector.Core.Models.Voucher)obj).VoucherNumber = value,
                DeclaringType = typeof(global::TallyConnector.Core.Models.Voucher),
                PropertyName = "VoucherNumber",
            };
            // Slot 11. Two vouchers with the same VoucherNumber are serialized independently,
            // because nothing here enforces uniqueness.
            properties[11] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info11);


            // IsOptional is the third TallyYesNo flag and uses the same converter path as slots 7
            // and 10.
            var info12 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<TallyConnector.Core.Converters.XMLConverterHelpers.TallyYesNo>
            {
                IsProperty = true,
                IsPublic = true,
                Getter = static (obj) => ((global::TallyConnector.Core.Models.Voucher)obj).IsOptional,
                Setter = static (obj, value) => ((global::TallyConnector.Core.Models.Voucher)obj).IsOptional = value,
                DeclaringType = typeof(global::TallyConnector.Core.Models.Voucher),
                PropertyName = "IsOptional",
            };
            // Slot 12, the last TallyYesNo entry before the shipping and tax block. The next two
            // of that type appear at slots 62 and 63.
            properties[12] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info12);


            // The third TallyDate member. EffectiveDate is written and read separately from Date
            // in slot 0, so the two can hold different values.
            var info13 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<TallyConnector.Core.Converters.XMLConverterHelpers.TallyDate>
            {
                IsProperty = true,
                IsPublic = true,
                Getter = static (obj) => ((global::TallyConnector.Core.Models.Voucher)obj).EffectiveDate,
                Setter = static (obj, value) => ((global::TallyConnector.Core.Models.Voucher)obj).EffectiveDate = value,
                DeclaringType = typeof(global::TallyConnector.Core.Models.Voucher),
                PropertyName = "EffectiveDate",
            };
            // Slot 13. A JSON null for a TallyDate is handed to the TallyDate converter or to
            // default handling, depending on that type's converter.
            properties[13] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info13);


            var info14 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                Getter = static (obj) => ((global::TallyConnector.Core.Models.Voucher)obj).Narration,
                Setter = static (obj, value) => ((global::TallyConnector.Core.Models.Voucher)obj).Narration = value,
                DeclaringType = typeof(global::TallyConnector.Core.Models.Voucher),
                PropertyName = "Narration",
            };
            // Slot 14. Long narrations are written as one JSON string, with line breaks escaped as
            // \n.
            properties[14] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info14);


            // PriceLevel is kept as a name string. The price data behind it is not part of this
            // metadata.
            var info15 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                Getter = static (obj) => ((global::TallyConnector.Core.Models.Voucher)obj).PriceLevel,
                Setter = static (obj, value) => ((global::TallyConnector.Core.Models.Voucher)obj).PriceLevel = value,
                DeclaringType = typeof(global::TallyConnector.Core.Models.Voucher),
                PropertyName = "PriceLevel",
            };
            // Slot 15.
            properties[15] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info15);


            // BillToPlace is one of several place strings (see also slots 25, 29 and 33), each
            // serialized under its own key.
            var info16 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                Getter = static (obj) => ((global::TallyConnector.Core.Models.Voucher)obj).BillToPlace,
                Setter = static (obj, value) => ((global::TallyConnector.Core.Models.Voucher)obj).BillToPlace = value,
                DeclaringType = typeof(global::TallyConnector.Core.Models.Voucher),
                PropertyName = "BillToPlace",
            };
            // Slot 16.
            properties[16] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info16);


            // Starts three related strings at slots 17 to 19. Each is read and written on its own,
            // so a JSON object may carry an IRN without its acknowledgement fields.
            var info17 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                Getter = static (obj) => ((global::TallyConnector.Core.Models.Voucher)obj).IRN,
                Setter = static (obj, value) => ((global::TallyConnector.Core.Models.Voucher)obj).IRN = value,
                DeclaringType = typeof(global::TallyConnector.Core.Models.Voucher),
                PropertyName = "IRN",
            };
            // Slot 17.
            properties[17] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info17);


            // IRNAckNo is typed string, so an acknowledgement number too long for a numeric type
            // is still carried without loss.
            var info18 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                Getter = static (obj) => ((global::TallyConnector.Core.Models.Voucher)obj).IRNAckNo,
                Setter = static (obj, value) => ((global::TallyConnector.Core.Models.Voucher)obj).IRNAckNo = value,
                DeclaringType = typeof(global::TallyConnector.Core.Models.Voucher),
                PropertyName = "IRNAckNo",
            };
            // Slot 18.
            properties[18] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info18);


            // IRNAckDate is a string, not a TallyDate, so JSON text such as "2024-01-31" or any
            // other format is stored unchanged with no date validation here. Slots 32, 39 and 41
            // are date-named strings that work the same way.
            var info19 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                Getter = static (obj) => ((global::TallyConnector.Core.Models.Voucher)obj).IRNAckDate,
                Setter = static (obj, value) => ((global::TallyConnector.Core.Models.Voucher)obj).IRNAckDate = value,
                DeclaringType = typeof(global::TallyConnector.Core.Models.Voucher),
                PropertyName = "IRNAckDate",
            };
            // Slot 19, which closes the IRN group.
            properties[19] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info19);


            // DeliveryNoteNo is a single string on Voucher, separate from the DeliveryNotes object
            // at slot 26. That object is always ignored, so only this string reaches JSON.
            var info20 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                Getter = static (obj) => ((global::TallyConnector.Core.Models.Voucher)obj).DeliveryNoteNo,
                Setter = static (obj, value) => ((global::TallyConnector.Core.Models.Voucher)obj).DeliveryNoteNo = value,
                DeclaringType = typeof(global::TallyConnector.Core.Models.Voucher),
                PropertyName = "DeliveryNoteNo",
            };
            // Slot 20.
            properties[20] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info20);


            // The fourth and last TallyDate member. Unlike the date-named strings nearby, its text
            // is shaped by the TallyDate converter rather than passed through.
            var info21 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<TallyConnector.Core.Converters.XMLConverterHelpers.TallyDate>
            {
                IsProperty = true,
                IsPublic = true,
                Getter = static (obj) => ((global::TallyConnector.Core.Models.Voucher)obj).ShippingDate,
                Setter = static (obj, value) => ((global::TallyConnector.Core.Models.Voucher)obj).ShippingDate = value,
                DeclaringType = typeof(global::TallyConnector.Core.Models.Voucher),
                PropertyName = "ShippingDate",
            };
            // Slot 21.
            properties[21] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info21);


            // Starts four dispatch-origin strings at slots 22 to 25. They are independent keys, so
            // a partial address is accepted.
            var info22 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                Getter = static (obj) => ((global::TallyConnector.Core.Models.Voucher)obj).DispatchFromName,
                Setter = static (obj, value) => ((global::TallyConnector.Core.Models.Voucher)obj).DispatchFromName = value,
                DeclaringType = typeof(global::TallyConnector.Core.Models.Voucher),
                PropertyName = "DispatchFromName",
            };
            // Slot 22.
            properties[22] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info22);


            // DispatchFromStateName is free text, with no check against a fixed list of states.
            var info23 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                Getter = static (obj) => ((global::TallyConnector.Core.Models.Voucher)obj).DispatchFromStateName,
                Setter = static (obj, value) => ((global::TallyConnector.Core.Models.Voucher)obj).DispatchFromStateName = value,
                DeclaringType = typeof(global::TallyConnector.Core.Models.Voucher),
                PropertyName = "DispatchFromStateName",
            };
            // Slot 23.
            properties[23] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info23);


            // A PIN code kept as a string keeps any leading zero, so "011001" stays six
            // characters.
            var info24 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                Getter = static (obj) => ((global::TallyConnector.Core.Models.Voucher)obj).DispatchFromPinCode,
                Setter = static (obj, value) => ((global::TallyConnector.Core.Models.Voucher)obj).DispatchFromPinCode = value,
                DeclaringType = typeof(global::TallyConnector.Core.Models.Voucher),
                PropertyName = "DispatchFromPinCode",
            };
            // Slot 24.
            properties[24] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info24);


            // DispatchFromPlace closes the dispatch-origin group.
            var info25 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                Getter = static (obj) => ((global::TallyConnector.Core.Models.Voucher)obj).DispatchFromPlace,
                Setter = static (obj, value) => ((global::TallyConnector.Core.Models.Voucher)obj).DispatchFromPlace = value,
                DeclaringType = typeof(global::TallyConnector.Core.Models.Voucher),
                PropertyName = "DispatchFromPlace",
            };
            // Slot 25.
            properties[25] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info25);


            // IgnoreCondition Always means the writer never emits this member and the reader skips
            // a DeliveryNotes key in incoming JSON. No Getter or Setter is supplied because
            // neither is called. Removing the ignore without adding both delegates would leave
            // this entry with no way to reach the value.
            var info26 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<global::TallyConnector.Core.Models.DeliveryNotes>
            {
                IsProperty = true,
                IsPublic = true,
                IgnoreCondition = global::System.Text.Json.Serialization.JsonIgnoreCondition.Always,
                DeclaringType = typeof(global::TallyConnector.Core.Models.Voucher),
                PropertyName = "DeliveryNotes",
            };
            // Slot 26 stays filled even though the member is ignored. Dropping it would shift
            // every later index and require the array length to change from 82 to 81.
            properties[26] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info26);


            // DispatchDocNo is the first of a run of shipping-document strings at slots 27 to 41.
            var info27 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                Getter = static (obj) => ((global::TallyConnector.Core.Models.Voucher)obj).DispatchDocNo,
                Setter = static (obj, value) => ((global::TallyConnector.Core.Models.Voucher)obj).DispatchDocNo = value,
                DeclaringType = typeof(global::TallyConnector.Core.Models.Voucher),
                PropertyName = "DispatchDocNo",
            };
            // Slot 27.
            properties[27] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info27);


            // BasicShippedBy is free text, kept as given.
            var info28 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                Getter = static (obj) => ((global::TallyConnector.Core.Models.Voucher)obj).BasicShippedBy,
                Setter = static (obj, value) => ((global::TallyConnector.Core.Models.Voucher)obj).BasicShippedBy = value,
                DeclaringType = typeof(global::TallyConnector.Core.Models.Voucher),
                PropertyName = "BasicShippedBy",
            };
            // Slot 28.
            properties[28] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info28);


            // Destination is a place string, independent of DesktinationCountry at slot 37.
            var info29 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                Getter = static (obj) => ((global::TallyConnector.Core.Models.Voucher)obj).Destination,
                Setter = static (obj, value) => ((global::TallyConnector.Core.Models.Voucher)obj).Destination = value,
                DeclaringType = typeof(global::TallyConnector.Core.Models.Voucher),
                PropertyName = "Destination",
            };
            // Slot 29.
            properties[29] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info29);


            // CarrierName.
            var info30 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                Getter = static (obj) => ((global::TallyConnector.Core.Models.Voucher)obj).CarrierName,
                Setter = static (obj, value) => ((global::TallyConnector.Core.Models.Voucher)obj).CarrierName = value,
                DeclaringType = typeof(global::TallyConnector.Core.Models.Voucher),
                PropertyName = "CarrierName",
            };
            // Slot 30.
            properties[30] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info30);


            // BillofLandingNo is a string and pairs by name only with BillofLandingDate in slot
            // 32. Nothing here ties the two together.
            var info31 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                Getter = static (obj) => ((global::TallyConnector.Core.Models.Voucher)obj).BillofLandingNo,
                Setter = static (obj, value) => ((global::TallyConnector.Core.Models.Voucher)obj).BillofLandingNo = value,
                DeclaringType = typeof(global::TallyConnector.Core.Models.Voucher),
                PropertyName = "BillofLandingNo",
            };
            // Slot 31.
            properties[31] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info31);


            // A date kept as plain text. Unlike Date or ShippingDate, no TallyDate converter runs,
            // so the JSON string becomes the property value exactly.
            var info32 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                Getter = static (obj) => ((global::TallyConnector.Core.Models.Voucher)obj).BillofLandingDate,
                Setter = static (obj, value) => ((global::TallyConnector.Core.Models.Voucher)obj).BillofLandingDate = value,
                DeclaringType = typeof(global::TallyConnector.Core.Models.Voucher),
                PropertyName = "BillofLandingDate",
            };
            // Slot 32.
            properties[32] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info32);


            // PlaceOfReceipt.
            var info33 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                Getter = static (obj) => ((global::TallyConnector.Core.Models.Voucher)obj).PlaceOfReceipt,
                Setter = static (obj, value) => ((global::TallyConnector.Core.Models.Voucher)obj).PlaceOfReceipt = value,
                DeclaringType = typeof(global::TallyConnector.Core.Models.Voucher),
                PropertyName = "PlaceOfReceipt",
            };
            // Slot 33.
            properties[33] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info33);


            // ShipOrFlightNo is a string, so mixed values such as "AB 123" are kept.
            var info34 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                Getter = static (obj) => ((global::TallyConnector.Core.Models.Voucher)obj).ShipOrFlightNo,
                Setter = static (obj, value) => ((global::TallyConnector.Core.Models.Voucher)obj).ShipOrFlightNo = value,
                DeclaringType = typeof(global::TallyConnector.Core.Models.Voucher),
                PropertyName = "ShipOrFlightNo",
            };
            // Slot 34.
            properties[34] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info34);


            // LandingPort and DischargePort (slots 35 and 36) are separate keys, each with its own
            // delegates.
            var info35 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                Getter = static (obj) => ((global::TallyConnector.Core.Models.Voucher)obj).LandingPort,
                Setter = static (obj, value) => ((global::TallyConnector.Core.Models.Voucher)obj).LandingPort = value,
                DeclaringType = typeof(global::TallyConnector.Core.Models.Voucher),
                PropertyName = "LandingPort",
            };
            // Slot 35.
            properties[35] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info35);


            // DischargePort.
            var info36 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                Getter = static (obj) => ((global::TallyConnector.Core.Models.Voucher)obj).DischargePort,
                Setter = static (obj, value) => ((global::TallyConnector.Core.Models.Voucher)obj).DischargePort = value,
                DeclaringType = typeof(global::TallyConnector.Core.Models.Voucher),
                PropertyName = "DischargePort",
            };
            // Slot 36.
            properties[36] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info36);


            // PropertyName must match the C# member exactly as spelled, because the getter and
            // setter name that member and the JSON key comes from this string. Changing the
            // spelling here alone would write a different key than existing JSON holds.
            var info37 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                Getter = static (obj) => ((global::TallyConnector.Core.Models.Voucher)obj).DesktinationCountry,
                Setter = static (obj, value) => ((global::TallyConnector.Core.Models.Voucher)obj).DesktinationCountry = value,
                DeclaringType = typeof(global::TallyConnector.Core.Models.Voucher),
                PropertyName = "DesktinationCountry",
            };
            // Slot 37.
            properties[37] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info37);


            // ShippingBillNo.
            var info38 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                Getter = static (obj) => ((global::TallyConnector.Core.Models.Voucher)obj).ShippingBillNo,
                Setter = static (obj, value) => ((global::TallyConnector.Core.Models.Voucher)obj).ShippingBillNo = value,
                DeclaringType = typeof(global::TallyConnector.Core.Models.Voucher),
                PropertyName = "ShippingBillNo",
            };
            // Slot 38.
            properties[38] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info38);


            // ShippingBillDate is a string like BillofLandingDate, so its format is whatever the
            // caller supplies.
            var info39 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                Getter = static (obj) => ((global::TallyConnector.Core.Models.Voucher)obj).ShippingBillDate,
                Setter = static (obj, value) => ((global::TallyConnector.Core.Models.Voucher)obj).ShippingBillDate = value,
                DeclaringType = typeof(global::TallyConnector.Core.Models.Voucher),
                PropertyName = "ShippingBillDate",
            };
            // Slot 39.
            properties[39] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info39);


            // PortCode is kept as text, so codes with letters and digits pass through unchanged.
            var info40 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                Getter = static (obj) => ((global::TallyConnector.Core.Models.Voucher)obj).PortCode,
                Setter = static (obj, value) => ((global::TallyConnector.Core.Models.Voucher)obj).PortCode = value,
                DeclaringType = typeof(global::TallyConnector.Core.Models.Voucher),
                PropertyName = "PortCode",
            };
            // Slot 40.
            properties[40] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info40);


            // BasicDueDateofPayment is a string, so it can hold either a date or descriptive text.
            // Nothing at this layer parses it.
            var info41 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                Getter = static (obj) => ((global::TallyConnector.Core.Models.Voucher)obj).BasicDueDateofPayment,
                Setter = static (obj, value) => ((global::TallyConnector.Core.Models.Voucher)obj).BasicDueDateofPayment = value,
                DeclaringType = typeof(global::TallyConnector.Core.Models.Voucher),
                PropertyName = "BasicDueDateofPayment",
            };
            // Slot 41, the end of the shipping-document run.
            properties[41] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info41);


            // OrderReference starts the party section.
            var info42 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                Getter = static (obj) => ((global::TallyConnector.Core.Models.Voucher)obj).OrderReference,
                Setter = static (obj, value) => ((global::TallyConnector.Core.Models.Voucher)obj).OrderReference = value,
                DeclaringType = typeof(global::TallyConnector.Core.Models.Voucher),
                PropertyName = "OrderReference",
            };
            // Slot 42.
            properties[42] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info42);


            // PartyName and PartyLedgerId (slot 44) are separate strings. Neither is looked up or
            // checked against the other here.
            var info43 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                Getter = static (obj) => ((global::TallyConnector.Core.Models.Voucher)obj).PartyName,
                Setter = static (obj, value) => ((global::TallyConnector.Core.Models.Voucher)obj).PartyName = value,
                DeclaringType = typeof(global::TallyConnector.Core.Models.Voucher),
                PropertyName = "PartyName",
            };
            // Slot 43.
            properties[43] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info43);


            // PartyLedgerId.
            var info44 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                Getter = static (obj) => ((global::TallyConnector.Core.Models.Voucher)obj).PartyLedgerId,
                Setter = static (obj, value) => ((global::TallyConnector.Core.Models.Voucher)obj).PartyLedgerId = value,
                DeclaringType = typeof(global::TallyConnector.Core.Models.Voucher),
                PropertyName = "PartyLedgerId",
            };
            // Slot 44.
            properties[44] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info44);


            // A nested object. Its own members are described by the GSTRegistration metadata that
            // options resolve, not here. A null GSTRegistration is written as JSON null unless
            // options skip nulls.
            var info45 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<global::TallyConnector.Core.Models.GSTRegistration>
            {
                IsProperty = true,
                IsPublic = true,
                Getter = static (obj) => ((global::TallyConnector.Core.Models.Voucher)obj).GSTRegistration,
                Setter = static (obj, value) => ((global::TallyConnector.Core.Models.Voucher)obj).GSTRegistration = value,
                DeclaringType = typeof(global::TallyConnector.Core.Models.Voucher),
                PropertyName = "GSTRegistration",
            };
            // Slot 45. Reading a JSON object under this key builds a GSTRegistration and assigns
            // it through the Setter in one step.
            properties[45] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info45);


            // VoucherNumberSeries is a string separate from VoucherNumber at slot 11.
            var info46 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                Getter = static (obj) => ((global::TallyConnector.Core.Models.Voucher)obj).VoucherNumberSeries,
                Setter = static (obj, value) => ((global::TallyConnector.Core.Models.Voucher)obj).VoucherNumberSeries = value,
                DeclaringType = typeof(global::TallyConnector.Core.Models.Voucher),
                PropertyName = "VoucherNumberSeries",
            };
            // Slot 46.
            properties[46] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info46);


            // PartyMailingName starts the party address block at slots 47 to 53.
            var info47 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                Getter = static (obj) => ((global::TallyConnector.Core.Models.Voucher)obj).PartyMailingName,
                Setter = static (obj, value) => ((global::TallyConnector.Core.Models.Voucher)obj).PartyMailingName = value,
                DeclaringType = typeof(global::TallyConnector.Core.Models.Voucher),
                PropertyName = "PartyMailingName",
            };
            // Slot 47.
            properties[47] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info47);


            // State is free text for the party, distinct from ConsigneeState at slot 56.
            var info48 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                Getter = static (obj) => ((global::TallyConnector.Core.Models.Voucher)obj).State,
                Setter = static (obj, value) => ((global::TallyConnector.Core.Models.Voucher)obj).State = value,
                DeclaringType = typeof(global::TallyConnector.Core.Models.Voucher),
                PropertyName = "State",
            };
            // Slot 48.
            properties[48] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info48);


            // Country, distinct from ConsigneeCountry at slot 57 and DesktinationCountry at slot
            // 37.
            var info49 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                Getter = static (obj) => ((global::TallyConnector.Core.Models.Voucher)obj).Country,
                Setter = static (obj, value) => ((global::TallyConnector.Core.Models.Voucher)obj).Country = value,
                DeclaringType = typeof(global::TallyConnector.Core.Models.Voucher),
                PropertyName = "Country",
            };
            // Slot 49.
            properties[49] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info49);


            // RegistrationType is a string rather than an enum, so any value read from JSON is
            // kept.
            var info50 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                Getter = static (obj) => ((global::TallyConnector.Core.Models.Voucher)obj).RegistrationType,
                Setter = static (obj, value) => ((global::TallyConnector.Core.Models.Voucher)obj).RegistrationType = value,
                DeclaringType = typeof(global::TallyConnector.Core.Models.Voucher),
                PropertyName = "RegistrationType",
            };
            // Slot 50.
            properties[50] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info50);


            // PartyGSTIN is held as text, with no format or checksum check at this layer.
            var info51 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                Getter = static (obj) => ((global::TallyConnector.Core.Models.Voucher)obj).PartyGSTIN,
                Setter = static (obj, value) => ((global::TallyConnector.Core.Models.Voucher)obj).PartyGSTIN = value,
                DeclaringType = typeof(global::TallyConnector.Core.Models.Voucher),
                PropertyName = "PartyGSTIN",
            };
            // Slot 51.
            properties[51] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info51);


            // PlaceOfSupply.
            var info52 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                Getter = static (obj) => ((global::TallyConnector.Core.Models.Voucher)obj).PlaceOfSupply,
                Setter = static (obj, value) => ((global::TallyConnector.Core.Models.Voucher)obj).PlaceOfSupply = value,
                DeclaringType = typeof(global::TallyConnector.Core.Models.Voucher),
                PropertyName = "PlaceOfSupply",
            };
            // Slot 52.
            properties[52] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info52);


            // PINCode as a string keeps leading zeros, as DispatchFromPinCode does.
            var info53 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                Getter = static (obj) => ((global::TallyConnector.Core.Models.Voucher)obj).PINCode,
                Setter = static (obj, value) => ((global::TallyConnector.Core.Models.Voucher)obj).PINCode = value,
                DeclaringType = typeof(global::TallyConnector.Core.Models.Voucher),
                PropertyName = "PINCode",
            };
            // Slot 53, the end of the party block.
            properties[53] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info53);


            // Starts the consignee block at slots 54 to 59, which mirrors the party fields under
            // separate keys.
            var info54 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                Getter = static (obj) => ((global::TallyConnector.Core.Models.Voucher)obj).ConsigneeName,
                Setter = static (obj, value) => ((global::TallyConnector.Core.Models.Voucher)obj).ConsigneeName = value,
                DeclaringType = typeof(global::TallyConnector.Core.Models.Voucher),
                PropertyName = "ConsigneeName",
            };
            // Slot 54.
            properties[54] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info54);


            // ConsigneeMailingName.
            var info55 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                Getter = static (obj) => ((global::TallyConnector.Core.Models.Voucher)obj).ConsigneeMailingName,
                Setter = static (obj, value) => ((global::TallyConnector.Core.Models.Voucher)obj).ConsigneeMailingName = value,
                DeclaringType = typeof(global::TallyConnector.Core.Models.Voucher),
                PropertyName = "ConsigneeMailingName",
            };
            // Slot 55.
            properties[55] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info55);


            // ConsigneeState.
            var info56 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                Getter = static (obj) => ((global::TallyConnector.Core.Models.Voucher)obj).ConsigneeState,
                Setter = static (obj, value) => ((global::TallyConnector.Core.Models.Voucher)obj).ConsigneeState = value,
                DeclaringType = typeof(global::TallyConnector.Core.Models.Voucher),
                PropertyName = "ConsigneeState",
            };
            // Slot 56.
            properties[56] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info56);


            // ConsigneeCountry.
            var info57 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                Getter = static (obj) => ((global::TallyConnector.Core.Models.Voucher)obj).ConsigneeCountry,
                Setter = static (obj, value) => ((global::TallyConnector.Core.Models.Voucher)obj).ConsigneeCountry = value,
                DeclaringType = typeof(global::TallyConnector.Core.Models.Voucher),
                PropertyName = "ConsigneeCountry",
            };
            // Slot 57.
            properties[57] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info57);


            // ConsigneeGSTIN, text only, like PartyGSTIN.
            var info58 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                Getter = static (obj) => ((global::TallyConnector.Core.Models.Voucher)obj).ConsigneeGSTIN,
                Setter = static (obj, value) => ((global::TallyConnector.Core.Models.Voucher)obj).ConsigneeGSTIN = value,
                DeclaringType = typeof(global::TallyConnector.Core.Models.Voucher),
                PropertyName = "ConsigneeGSTIN",
            };
            // Slot 58.
            properties[58] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info58);


            // ConsigneePinCode.
            var info59 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                Getter = static (obj) => ((global::TallyConnector.Core.Models.Voucher)obj).ConsigneePinCode,
                Setter = static (obj, value) => ((global::TallyConnector.Core.Models.Voucher)obj).ConsigneePinCode = value,
                DeclaringType = typeof(global::TallyConnector.Core.Models.Voucher),
                PropertyName = "ConsigneePinCode",
            };
            // Slot 59, the end of the consignee block.
            properties[59] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info59);


            var info60 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<global::System.Collections.Generic.List<string>>
            {
                IsProperty = true,
                IsPublic = true,
                Getter = static (obj) => ((global::TallyConnector.Core.Models.Voucher)obj).Address,
                Setter = static (obj, value) => ((global::TallyConnector.Core.Models.Voucher)obj).Address = value,
                DeclaringType = typeof(global::TallyConnector.Core.Models.Voucher),
                PropertyName = "Address",
            };
            // Slot 60.
            properties[60] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info60);


            // BuyerAddress has the same shape as Address but is a separate key and a separate
            // list.
            var info61 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<global::System.Collections.Generic.List<string>>
            {
                IsProperty = true,
                IsPublic = true,
                Getter = static (obj) => ((global::TallyConnector.Core.Models.Voucher)obj).BuyerAddress,
                Setter = static (obj, value) => ((global::TallyConnector.Core.Models.Voucher)obj).BuyerAddress = value,
                DeclaringType = typeof(global::TallyConnector.Core.Models.Voucher),
                PropertyName = "BuyerAddress",
            };
            // Slot 61.
            properties[61] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info61);


            // The fourth TallyYesNo member, handled by the same converter as slots 7, 10 and 12.
            var info62 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<TallyConnector.Core.Converters.XMLConverterHelpers.TallyYesNo>
            {
                IsProperty = true,
                IsPublic = true,
                Getter = static (obj) => ((global::TallyConnector.Core.Models.Voucher)obj).IsCancelled,
                Setter = static (obj, value) => ((global::TallyConnector.Core.Models.Voucher)obj).IsCancelled = value,
                DeclaringType = typeof(global::TallyConnector.Core.Models.Voucher),
                PropertyName = "IsCancelled",
            };
            // Slot 62.
            properties[62] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info62);


            // The fifth and last TallyYesNo member.
            var info63 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<TallyConnector.Core.Converters.XMLConverterHelpers.TallyYesNo>
            {
                IsProperty = true,
                IsPublic = true,
                Getter = static (obj) => ((global::TallyConnector.Core.Models.Voucher)obj).OverrideEWayBillApplicability,
                Setter = static (obj, value) => ((global::TallyConnector.Core.Models.Voucher)obj).OverrideEWayBillApplicability = value,
                DeclaringType = typeof(global::TallyConnector.Core.Models.Voucher),
                PropertyName = "OverrideEWayBillApplicability",
            };
            // Slot 63.
            properties[63] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info63);


            // A list of nested objects. Each element is written with the metadata for
            // EwayBillDetail that options resolve. A null element inside the list is written as
            // null.
            var info64 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<global::System.Collections.Generic.List<global::TallyConnector.Core.Models.EwayBillDetail>>
            {
                IsProperty = true,
                IsPublic = true,
                Getter = static (obj) => ((global::TallyConnector.Core.Models.Voucher)obj).EWayBillDetails,
                Setter = static (obj, value) => ((global::TallyConnector.Core.Models.Voucher)obj).EWayBillDetails = value,
                DeclaringType = typeof(global::TallyConnector.Core.Models.Voucher),
                PropertyName = "EWayBillDetails",
            };
            // Slot 64.
            properties[64] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info64);


            // Ledgers holds VoucherLedger entries. Their order in the JSON array is the order of
            // the list, and nothing here sorts or balances them.
            var info65 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<global::System.Collections.Generic.List<global::TallyConnector.Core.Models.VoucherLedger>>
            {
                IsProperty = true,
                IsPublic = true,
                Getter = static (obj) => ((global::TallyConnector.Core.Models.Voucher)obj).Ledgers,
                Setter = static (obj, value) => ((global::TallyConnector.Core.Models.Voucher)obj).Ledgers = value,
                DeclaringType = typeof(global::TallyConnector.Core.Models.Voucher),
                PropertyName = "Ledgers",
            };
            // Slot 65.
            properties[65] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info65);


            // The first of three inventory lists (slots 66 to 68), each with its own element type
            // and key. Nothing here merges or cross-checks them.
            var info66 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<global::System.Collections.Generic.List<global::TallyConnector.Core.Models.AllInventoryAllocations>>
            {
                IsProperty = true,
                IsPublic = true,
                Getter = static (obj) => ((global::TallyConnector.Core.Models.Voucher)obj).InventoryAllocations,
                Setter = static (obj, value) => ((global::TallyConnector.Core.Models.Voucher)obj).InventoryAllocations = value,
                DeclaringType = typeof(global::TallyConnector.Core.Models.Voucher),
                PropertyName = "InventoryAllocations",
            };
            // Slot 66.
            properties[66] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info66);


            // InventoriesOut uses InventoryoutAllocations as its element type, a different type
            // from the InventoryAllocations list in slot 66.
            var info67 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<global::System.Collections.Generic.List<global::TallyConnector.Core.Models.InventoryoutAllocations>>
            {
                IsProperty = true,
                IsPublic = true,
                Getter = static (obj) => ((global::TallyConnector.Core.Models.Voucher)obj).InventoriesOut,
                Setter = static (obj, value) => ((global::TallyConnector.Core.Models.Voucher)obj).InventoriesOut = value,
                DeclaringType = typeof(global::TallyConnector.Core.Models.Voucher),
                PropertyName = "InventoriesOut",
            };
            // Slot 67.
            properties[67] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info67);


            // InventoriesIn uses InventoryinAllocations as its element type.
            var info68 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<global::System.Collections.Generic.List<global::TallyConnector.Core.Models.InventoryinAllocations>>
            {
                IsProperty = true,
                IsPublic = true,
                Getter = static (obj) => ((global::TallyConnector.Core.Models.Voucher)obj).InventoriesIn,
                Setter = static (obj, value) => ((global::TallyConnector.Core.Models.Voucher)obj).InventoriesIn = value,
                DeclaringType = typeof(global::TallyConnector.Core.Models.Voucher),
                PropertyName = "InventoriesIn",
            };
            // Slot 68.
            properties[68] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info68);


            // CategoryEntry is a single nested object, not a list, so JSON is expected to hold an
            // object or null under this key.
            var info69 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<global::TallyConnector.Core.Models.CategoryEntry>
            {
                IsProperty = true,
                IsPublic = true,
                Getter = static (obj) => ((global::TallyConnector.Core.Models.Voucher)obj).CategoryEntry,
                Setter = static (obj, value) => ((global::TallyConnector.Core.Models.Voucher)obj).CategoryEntry = value,
                DeclaringType = typeof(global::TallyConnector.Core.Models.Voucher),
                PropertyName = "CategoryEntry",
            };
            // Slot 69.
            properties[69] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info69);


            // AttendanceEntries is a list of AttendanceEntry objects, written as a JSON array like
            // the other lists.
            var info70 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<global::System.Collections.Generic.List<global::TallyConnector.Core.Models.AttendanceEntry>>
            {
                IsProperty = true,
                IsPublic = true,
                Getter = static (obj) => ((global::TallyConnector.Core.Models.Voucher)obj).AttendanceEntries,
                Setter = static (obj, value) => ((global::TallyConnector.Core.Models.Voucher)obj).AttendanceEntries = value,
                DeclaringType = typeof(global::TallyConnector.Core.Models.Voucher),
                PropertyName = "AttendanceEntries",
            };
            // Slot 70, the last Voucher member that is actually serialized.
            properties[70] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info70);


            // Slots 71 to 73 are strings marked Always ignored with no accessors. They take up
            // indices but never appear in written JSON, and matching keys in input are skipped.
            var info71 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IgnoreCondition = global::System.Text.Json.Serialization.JsonIgnoreCondition.Always,
                DeclaringType = typeof(global::TallyConnector.Core.Models.Voucher),
                PropertyName = "Dt",
            };
            // Slot 71.
            properties[71] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info71);


            // VchType is ignored like slot 71. Only VoucherType at slot 3 carries a voucher type
            // into JSON.
            var info72 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IgnoreCondition = global::System.Text.Json.Serialization.JsonIgnoreCondition.Always,
                DeclaringType = typeof(global::TallyConnector.Core.Models.Voucher),
                PropertyName = "VchType",
            };
            // Slot 72.
            properties[72] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info72);


            // _MasterId is ignored, so of the two master-id entries only MasterId at slot 75
            // appears in JSON.
            var info73 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IgnoreCondition = global::System.Text.Json.Serialization.JsonIgnoreCondition.Always,
                DeclaringType = typeof(global::TallyConnector.Core.Models.Voucher),
                PropertyName = "_MasterId",
            };
            // Slot 73.
            properties[73] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info73);


            // The only entry that describes a non-public field (IsProperty and IsPublic are
            // false). It has neither an IgnoreCondition nor a Getter or Setter, and sits beside
            // the ignored DeliveryNotes property at slot 26.
            var info74 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<global::TallyConnector.Core.Models.DeliveryNotes>
            {
                IsProperty = false,
                IsPublic = false,
                DeclaringType = typeof(global::TallyConnector.Core.Models.Voucher),
                PropertyName = "_DeliveryNotes",
            };
            // Slot 74, the last of the 75 entries declared on Voucher.
            properties[74] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info74);


            // Declared on BasicTallyObject, so the delegates cast to that type rather than to
            // Voucher. A nullable int is written as a number, for example 42, or as null when
            // unset, unless options skip nulls.
            var info75 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<int?>
            {
                IsProperty = true,
                IsPublic = true,
                Getter = static (obj) => ((global::TallyConnector.Core.Models.BasicTallyObject)obj).MasterId,
                Setter = static (obj, value) => ((global::TallyConnector.Core.Models.BasicTallyObject)obj).MasterId = value,
                DeclaringType = typeof(global::TallyConnector.Core.Models.BasicTallyObject),
                PropertyName = "MasterId",
            };
            // Slot 75. Reading JSON null sets MasterId to null, and reading 42 sets it to 42.
            properties[75] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info75);


            // GUID is kept as a string, so any text is accepted with no GUID format check here.
            var info76 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                Getter = static (obj) => ((global::TallyConnector.Core.Models.BasicTallyObject)obj).GUID,
                Setter = static (obj, value) => ((global::TallyConnector.Core.Models.BasicTallyObject)obj).GUID = value,
                DeclaringType = typeof(global::TallyConnector.Core.Models.BasicTallyObject),
                PropertyName = "GUID",
            };
            // Slot 76.
            properties[76] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info76);


            // RemoteId, a string on BasicTallyObject.
            var info77 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                Getter = static (obj) => ((global::TallyConnector.Core.Models.BasicTallyObject)obj).RemoteId,
                Setter = static (obj, value) => ((global::TallyConnector.Core.Models.BasicTallyObject)obj).RemoteId = value,
                DeclaringType = typeof(global::TallyConnector.Core.Models.BasicTallyObject),
                PropertyName = "RemoteId",
            };
            // Slot 77.
            properties[77] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info77);


            // A value out of Int32 range, such as 3000000000, or a non-integer such as 1.5 cannot
            // be read into int? and makes deserialization fail with a JsonException.
            var info78 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<int?>
            {
                IsProperty = true,
                IsPublic = true,
                Getter = static (obj) => ((global::TallyConnector.Core.Models.BasicTallyObject)obj).AlterId,
                Setter = static (obj, value) => ((global::TallyConnector.Core.Models.BasicTallyObject)obj).AlterId = value,
                DeclaringType = typeof(global::TallyConnector.Core.Models.BasicTallyObject),
                PropertyName = "AlterId",
            };
            // Slot 78, the last BasicTallyObject member.
            properties[78] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info78);


            // Declared on TallyXmlJson and always ignored, so no Action value crosses into or out
            // of JSON.
            var info79 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<global::TallyConnector.Core.Models.Action>
            {
                IsProperty = true,
                IsPublic = true,
                IgnoreCondition = global::System.Text.Json.Serialization.JsonIgnoreCondition.Always,
                DeclaringType = typeof(global::TallyConnector.Core.Models.TallyXmlJson),
                PropertyName = "Action",
            };
            // Slot 79.
            properties[79] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info79);


            // Declared on TallyBaseObject and always ignored. XML nodes held here stay out of JSON
            // output, and input keys with this name are skipped.
            var info80 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<global::System.Xml.XmlElement[]>
            {
                IsProperty = true,
                IsPublic = true,
                IgnoreCondition = global::System.Text.Json.Serialization.JsonIgnoreCondition.Always,
                DeclaringType = typeof(global::TallyConnector.Core.Models.TallyBaseObject),
                PropertyName = "OtherFields",
            };
            // Slot 80.
            properties[80] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info80);


            // OtherAttributes is always ignored, like OtherFields in slot 80.
            var info81 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<global::System.Xml.XmlAttribute[]>
            {
                IsProperty = true,
                IsPublic = true,
                IgnoreCondition = global::System.Text.Json.Serialization.JsonIgnoreCondition.Always,
                DeclaringType = typeof(global::TallyConnector.Core.Models.TallyBaseObject),
                PropertyName = "OtherAttributes",
            };
            // Slot 81, the last index the 82-length array allows.
            properties[81] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info81);


            // Returns the filled array with every index from 0 to 81 set, in the order the entries
            // were stored above.
            return properties;
        }
    }
}
#pragma warning restore
