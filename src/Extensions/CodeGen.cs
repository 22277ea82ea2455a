/*
 * Sets up a System.Text.Json source-generation context that supplies compile-time serialization
 * metadata for seventeen company, accounting, inventory, cost-centre and payroll model types. Each
 * type is registered in four shapes: the bare type, an array, a List and an IEnumerable. The
 * generator fills in the JsonContext partial class from these attributes. A second partial part of
 * the same class, in a later namespace block, adds a static builder of property metadata for
 * VoucherClass. That builder takes serializer options, wraps each VoucherClass property in a
 * JsonPropertyInfoValues record with typed getter and setter lambdas, turns it into a
 * JsonPropertyInfo through JsonMetadataServices.CreatePropertyInfo, and stores the results in a
 * fixed array whose slot order is the property order.
 */
namespace TallyConnector.Core.Extensions
{
    using TallyConnector.Core.Models;
    using System.Collections.Generic;
    using System.Text.Json.Serialization;
    using TallyConnector.Core.Models.Masters;
    using TallyConnector.Core.Models.Masters.Inventory;
    using TallyConnector.Core.Models.Masters.Payroll;
    using TallyConnector.Core.Models.Masters.CostCenter;

    // The camel-case policy renames every property of the registered types that has no explicit
    // JSON name. It lowercases the leading run of capitals up to the capital that starts the next
    // word, so ClassName becomes className and POSCardLedger becomes posCardLedger. Each root
    // shape that a caller passes through this context must be named in an attribute, which is why
    // every model appears four times: bare, array, List and IEnumerable.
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

    }
}


namespace TallyConnector.Core.Extensions

{
    using System.Collections.Generic;
    using System.Text.Json;
    using System.Text.Json.Serialization;
    using System.Text.Json.Serialization.Metadata;

    using TallyConnector.Core.Models.Masters;
    using TallyConnector.Core.Converters.XMLConverterHelpers;

    internal partial class JsonContext
    {
        /// <summary>
        /// Builds the 28 property descriptors for VoucherClass in a fixed order: five string name
        /// and ledger properties in slots 0 to 4, twenty TallyYesNo flags in slots 5 to 24, and
        /// three lists in slots 25 to 27. Every getter and setter casts the incoming object to
        /// VoucherClass, so passing any other object type fails with InvalidCastException at the
        /// first get or set. Converters, naming and ignore rules are all resolved from the options
        /// argument, so the descriptors reflect whatever those options carry.
        /// </summary>
        private static JsonPropertyInfo[] VoucherClassPropInit(JsonSerializerOptions options)
        {
            // The length must equal the number of slots filled below, and the last slot written is
            // properties[27]. Adding a property without raising 28 throws
            // IndexOutOfRangeException. Raising 28 without filling the new slot leaves a null
            // entry in the returned array.
            JsonPropertyInfo[] properties = new JsonPropertyInfo[28];
            // Local names alternate: each even-numbered infoN holds the raw description, and the
            // next odd-numbered local holds the built JsonPropertyInfo, which goes into slot N/2.
            // For example, info0 builds info1 for slot 0, and info54 builds info55 for slot 27.
            // Converter null lets CreatePropertyInfo choose the converter for string from the
            // options. JsonPropertyName null means the JSON key is derived from PropertyName
            // through the options' naming policy.
            JsonPropertyInfoValues<string> info0 = new()
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(VoucherClass),
                Converter = null,
                Getter = static obj => ((VoucherClass)obj).ClassName,
                Setter = static (obj, value) => ((VoucherClass)obj).ClassName = value!,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "ClassName",
                JsonPropertyName = null
            }; JsonPropertyInfo info1 = JsonMetadataServices.CreatePropertyInfo(options, info0);
            // No entry sets an Order, so the slot position decides the order in which the
            // properties are written out.
            properties[0] = info1;
            // The string setters use value!, which only silences the nullable-reference warning. A
            // JSON null for POSCardLedger still reaches the property as null, because the lambda
            // performs no check.
            JsonPropertyInfoValues<string> info2 = new()
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(VoucherClass),
                Converter = null,
                Getter = static obj => ((VoucherClass)obj).POSCardLedger,
                Setter = static (obj, value) => ((VoucherClass)obj).POSCardLedger = value!,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "POSCardLedger",
                JsonPropertyName = null
            }; JsonPropertyInfo info3 = JsonMetadataServices.CreatePropertyInfo(options, info2);
            properties[1] = info3;
            JsonPropertyInfoValues<string> info4 = new()
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(VoucherClass),
                Converter = null,
                Getter = static obj => ((VoucherClass)obj).POSCashLedger,
                Setter = static (obj, value) => ((VoucherClass)obj).POSCashLedger = value!,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "POSCashLedger",
                JsonPropertyName = null
            }; JsonPropertyInfo info5 = JsonMetadataServices.CreatePropertyInfo(options, info4);
            properties[2] = info5;
            // The four POS ledger strings share one shape. Under camel casing they become
            // posCardLedger, posCashLedger, posGiftLedger and posChequeLedger, because the policy
            // lowercases P, O and S and stops at the capital that begins the next word.
            JsonPropertyInfoValues<string> info6 = new()
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(VoucherClass),
                Converter = null,
                Getter = static obj => ((VoucherClass)obj).POSGiftLedger,
                Setter = static (obj, value) => ((VoucherClass)obj).POSGiftLedger = value!,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "POSGiftLedger",
                JsonPropertyName = null
            }; JsonPropertyInfo info7 = JsonMetadataServices.CreatePropertyInfo(options, info6);
            properties[3] = info7;
            JsonPropertyInfoValues<string> info8 = new()
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(VoucherClass),
                Converter = null,
                Getter = static obj => ((VoucherClass)obj).POSChequeLedger,
                Setter = static (obj, value) => ((VoucherClass)obj).POSChequeLedger = value!,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "POSChequeLedger",
                JsonPropertyName = null
            }; JsonPropertyInfo info9 = JsonMetadataServices.CreatePropertyInfo(options, info8);
            properties[4] = info9;
            // From here through slot 24, every entry is typed TallyYesNo, so reading and writing
            // use whatever converter the options resolve for that type. These setters assign value
            // without the null-forgiving operator, unlike the string setters above.
            JsonPropertyInfoValues<TallyYesNo> info10 = new()
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(VoucherClass),
                Converter = null,
                Getter = static obj => ((VoucherClass)obj).ForJobCosting,
                Setter = static (obj, value) => ((VoucherClass)obj).ForJobCosting = value,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "ForJobCosting",
                JsonPropertyName = null
            }; JsonPropertyInfo info11 = JsonMetadataServices.CreatePropertyInfo(options, info10);
            properties[5] = info11;
            // IgnoreCondition and NumberHandling are nullable, and leaving them at default makes
            // them null. Each entry therefore falls back to the options' DefaultIgnoreCondition
            // and NumberHandling instead of carrying its own setting.
            JsonPropertyInfoValues<TallyYesNo> info12 = new()
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(VoucherClass),
                Converter = null,
                Getter = static obj => ((VoucherClass)obj).UseforInterest,
                Setter = static (obj, value) => ((VoucherClass)obj).UseforInterest = value,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "UseforInterest",
                JsonPropertyName = null
            }; JsonPropertyInfo info13 = JsonMetadataServices.CreatePropertyInfo(options, info12);
            properties[6] = info13;
            // IsProperty true marks a property rather than a field. IsPublic true with
            // HasJsonInclude false treats it as an ordinary public member, and IsExtensionData
            // false keeps it out of overflow-data handling.
            JsonPropertyInfoValues<TallyYesNo> info14 = new()
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(VoucherClass),
                Converter = null,
                Getter = static obj => ((VoucherClass)obj).UseforGainLoss,
                Setter = static (obj, value) => ((VoucherClass)obj).UseforGainLoss = value,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "UseforGainLoss",
                JsonPropertyName = null
            }; JsonPropertyInfo info15 = JsonMetadataServices.CreatePropertyInfo(options, info14);
            properties[7] = info15;
            // The static modifier forbids the lambdas from capturing any state, so each delegate
            // depends only on the object it is handed.
            JsonPropertyInfoValues<TallyYesNo> info16 = new()
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(VoucherClass),
                Converter = null,
                Getter = static obj => ((VoucherClass)obj).UseforGodownTransfer,
                Setter = static (obj, value) => ((VoucherClass)obj).UseforGodownTransfer = value,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "UseforGodownTransfer",
                JsonPropertyName = null
            }; JsonPropertyInfo info17 = JsonMetadataServices.CreatePropertyInfo(options, info16);
            properties[8] = info17;
            JsonPropertyInfoValues<TallyYesNo> info18 = new()
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(VoucherClass),
                Converter = null,
                Getter = static obj => ((VoucherClass)obj).UseforCompound,
                Setter = static (obj, value) => ((VoucherClass)obj).UseforCompound = value,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "UseforCompound",
                JsonPropertyName = null
            }; JsonPropertyInfo info19 = JsonMetadataServices.CreatePropertyInfo(options, info18);
            properties[9] = info19;
            JsonPropertyInfoValues<TallyYesNo> info20 = new()
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(VoucherClass),
                Converter = null,
                Getter = static obj => ((VoucherClass)obj).ClassforVAT,
                Setter = static (obj, value) => ((VoucherClass)obj).ClassforVAT = value,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "ClassforVAT",
                JsonPropertyName = null
            }; JsonPropertyInfo info21 = JsonMetadataServices.CreatePropertyInfo(options, info20);
            properties[10] = info21;
            // Camel casing keeps trailing capitals, because the policy stops at the first letter
            // after the start that is lowercase. UseforFBT becomes useforFBT, and ClassforVAT, one
            // slot earlier, becomes classforVAT.
            JsonPropertyInfoValues<TallyYesNo> info22 = new()
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(VoucherClass),
                Converter = null,
                Getter = static obj => ((VoucherClass)obj).UseforFBT,
                Setter = static (obj, value) => ((VoucherClass)obj).UseforFBT = value,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "UseforFBT",
                JsonPropertyName = null
            }; JsonPropertyInfo info23 = JsonMetadataServices.CreatePropertyInfo(options, info22);
            properties[11] = info23;
            // The POSEnable flags in slots 12 to 15 sit apart from the POS ledger strings in slots
            // 1 to 4. Nothing in these descriptors links a flag to its ledger name; each is read
            // and written on its own.
            JsonPropertyInfoValues<TallyYesNo> info24 = new()
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(VoucherClass),
                Converter = null,
                Getter = static obj => ((VoucherClass)obj).POSEnableCardLedger,
                Setter = static (obj, value) => ((VoucherClass)obj).POSEnableCardLedger = value,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "POSEnableCardLedger",
                JsonPropertyName = null
            }; JsonPropertyInfo info25 = JsonMetadataServices.CreatePropertyInfo(options, info24);
            properties[12] = info25;
            JsonPropertyInfoValues<TallyYesNo> info26 = new()
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(VoucherClass),
                Converter = null,
                Getter = static obj => ((VoucherClass)obj).POSEnableCashLedger,
                Setter = static (obj, value) => ((VoucherClass)obj).POSEnableCashLedger = value,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "POSEnableCashLedger",
                JsonPropertyName = null
            }; JsonPropertyInfo info27 = JsonMetadataServices.CreatePropertyInfo(options, info26);
            properties[13] = info27;
            JsonPropertyInfoValues<TallyYesNo> info28 = new()
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(VoucherClass),
                Converter = null,
                Getter = static obj => ((VoucherClass)obj).POSEnableGiftLedger,
                Setter = static (obj, value) => ((VoucherClass)obj).POSEnableGiftLedger = value,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "POSEnableGiftLedger",
                JsonPropertyName = null
            }; JsonPropertyInfo info29 = JsonMetadataServices.CreatePropertyInfo(options, info28);
            properties[14] = info29;
            // This name starts with Pos where its three siblings start with POS. The camel-case
            // policy still yields posEnableChequeLedger, just as POSEnableCashLedger yields
            // posEnableCashLedger, so the keys match in form only when that policy is in effect.
            JsonPropertyInfoValues<TallyYesNo> info30 = new()
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(VoucherClass),
                Converter = null,
                Getter = static obj => ((VoucherClass)obj).PosEnableChequeLedger,
                Setter = static (obj, value) => ((VoucherClass)obj).PosEnableChequeLedger = value,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "PosEnableChequeLedger",
                JsonPropertyName = null
            }; JsonPropertyInfo info31 = JsonMetadataServices.CreatePropertyInfo(options, info30);
            properties[15] = info31;
            // The JSON key is derived from this PropertyName string, not from the getter. Renaming
            // the member without updating the string keeps the old key, and editing only the
            // string changes the key while leaving the member untouched.
            JsonPropertyInfoValues<TallyYesNo> info32 = new()
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(VoucherClass),
                Converter = null,
                Getter = static obj => ((VoucherClass)obj).UseforExcisECommercialInvoice,
                Setter = static (obj, value) => ((VoucherClass)obj).UseforExcisECommercialInvoice = value,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "UseforExcisECommercialInvoice",
                JsonPropertyName = null
            }; JsonPropertyInfo info33 = JsonMetadataServices.CreatePropertyInfo(options, info32);
            properties[16] = info33;
            JsonPropertyInfoValues<TallyYesNo> info34 = new()
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(VoucherClass),
                Converter = null,
                Getter = static obj => ((VoucherClass)obj).UseforServiceTax,
                Setter = static (obj, value) => ((VoucherClass)obj).UseforServiceTax = value,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "UseforServiceTax",
                JsonPropertyName = null
            }; JsonPropertyInfo info35 = JsonMetadataServices.CreatePropertyInfo(options, info34);
            properties[17] = info35;
            JsonPropertyInfoValues<TallyYesNo> info36 = new()
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(VoucherClass),
                Converter = null,
                Getter = static obj => ((VoucherClass)obj).ClassforExcise,
                Setter = static (obj, value) => ((VoucherClass)obj).ClassforExcise = value,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "ClassforExcise",
                JsonPropertyName = null
            }; JsonPropertyInfo info37 = JsonMetadataServices.CreatePropertyInfo(options, info36);
            properties[18] = info37;
            JsonPropertyInfoValues<TallyYesNo> info38 = new()
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(VoucherClass),
                Converter = null,
                Getter = static obj => ((VoucherClass)obj).ClassforDealerExciseShortage,
                Setter = static (obj, value) => ((VoucherClass)obj).ClassforDealerExciseShortage = value,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "ClassforDealerExciseShortage",
                JsonPropertyName = null
            }; JsonPropertyInfo info39 = JsonMetadataServices.CreatePropertyInfo(options, info38);
            properties[19] = info39;
            JsonPropertyInfoValues<TallyYesNo> info40 = new()
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(VoucherClass),
                Converter = null,
                Getter = static obj => ((VoucherClass)obj).POSEnableOnAccountLedger,
                Setter = static (obj, value) => ((VoucherClass)obj).POSEnableOnAccountLedger = value,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "POSEnableOnAccountLedger",
                JsonPropertyName = null
            }; JsonPropertyInfo info41 = JsonMetadataServices.CreatePropertyInfo(options, info40);
            properties[20] = info41;
            // With the camel-case policy this becomes useBankAllocforcc. Only the leading U is
            // lowercased, because the second letter is already lowercase and the policy stops
            // there.
            JsonPropertyInfoValues<TallyYesNo> info42 = new()
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(VoucherClass),
                Converter = null,
                Getter = static obj => ((VoucherClass)obj).UseBankAllocforcc,
                Setter = static (obj, value) => ((VoucherClass)obj).UseBankAllocforcc = value,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "UseBankAllocforcc",
                JsonPropertyName = null
            }; JsonPropertyInfo info43 = JsonMetadataServices.CreatePropertyInfo(options, info42);
            properties[21] = info43;
            JsonPropertyInfoValues<TallyYesNo> info44 = new()
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(VoucherClass),
                Converter = null,
                Getter = static obj => ((VoucherClass)obj).IsDefaultClass,
                Setter = static (obj, value) => ((VoucherClass)obj).IsDefaultClass = value,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "IsDefaultClass",
                JsonPropertyName = null
            }; JsonPropertyInfo info45 = JsonMetadataServices.CreatePropertyInfo(options, info44);
            properties[22] = info45;
            // AdjDiffinFirstLedger and AdjDiffinFirstLedgerItem differ only by a suffix, and each
            // descriptor must read and write its own member. Swapping their lambdas would still
            // compile, because both are TallyYesNo.
            JsonPropertyInfoValues<TallyYesNo> info46 = new()
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(VoucherClass),
                Converter = null,
                Getter = static obj => ((VoucherClass)obj).AdjDiffinFirstLedger,
                Setter = static (obj, value) => ((VoucherClass)obj).AdjDiffinFirstLedger = value,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "AdjDiffinFirstLedger",
                JsonPropertyName = null
            }; JsonPropertyInfo info47 = JsonMetadataServices.CreatePropertyInfo(options, info46);
            properties[23] = info47;
            JsonPropertyInfoValues<TallyYesNo> info48 = new()
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(VoucherClass),
                Converter = null,
                Getter = static obj => ((VoucherClass)obj).AdjDiffinFirstLedgerItem,
                Setter = static (obj, value) => ((VoucherClass)obj).AdjDiffinFirstLedgerItem = value,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "AdjDiffinFirstLedgerItem",
                JsonPropertyName = null
            }; JsonPropertyInfo info49 = JsonMetadataServices.CreatePropertyInfo(options, info48);
            properties[24] = info49;
            // The last three entries are lists. CreatePropertyInfo resolves a collection converter
            // for the list type from the options. On reading, the setter assigns the list the
            // reader built, and a JSON null arrives as a null list, since nothing here substitutes
            // an empty one.
            JsonPropertyInfoValues<List<VoucherClassLedger>> info50 = new()
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(VoucherClass),
                Converter = null,
                Getter = static obj => ((VoucherClass)obj).LedgersforInventory,
                Setter = static (obj, value) => ((VoucherClass)obj).LedgersforInventory = value,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "LedgersforInventory",
                JsonPropertyName = null
            }; JsonPropertyInfo info51 = JsonMetadataServices.CreatePropertyInfo(options, info50);
            properties[25] = info51;
            // LedgersforInventory and LedgerEntries share the element type VoucherClassLedger but
            // are separate properties with separate keys, ledgersforInventory and ledgerEntries
            // under camel casing. Entries read into one are never placed in the other.
            JsonPropertyInfoValues<List<VoucherClassLedger>> info52 = new()
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(VoucherClass),
                Converter = null,
                Getter = static obj => ((VoucherClass)obj).LedgerEntries,
                Setter = static (obj, value) => ((VoucherClass)obj).LedgerEntries = value,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "LedgerEntries",
                JsonPropertyName = null
            }; JsonPropertyInfo info53 = JsonMetadataServices.CreatePropertyInfo(options, info52);
            properties[26] = info53;
            // StockEntries is the only list of DefaultAllocforItem, and it fills the final slot.
            // Its elements are handled by whatever converter the options supply for that type.
            JsonPropertyInfoValues<List<DefaultAllocforItem>> info54 = new()
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(VoucherClass),
                Converter = null,
                Getter = static obj => ((VoucherClass)obj).StockEntries,
                Setter = static (obj, value) => ((VoucherClass)obj).StockEntries = value,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "StockEntries",
                JsonPropertyName = null
            }; JsonPropertyInfo info55 = JsonMetadataServices.CreatePropertyInfo(options, info54);
            // Slot 27 is the last of the 28 allocated, so every slot holds a descriptor when the
            // array is returned.
            properties[27] = info55;
            // Each call builds a fresh array and fresh descriptors from the options given, and
            // nothing is cached. Calling it with different options yields descriptors tied to
            // those options.
            return properties;
        }
    }
}
