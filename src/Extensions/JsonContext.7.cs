/*
 * Describes to System.Text.Json how a Ledger maps to JSON and back, without using reflection.
 * LedgerPropInit builds one JsonPropertyInfo per member. Each one starts as a
 * JsonPropertyInfoValues record holding the member's CLR type, the class that declares it, static
 * getter and setter delegates and ignore flags. That record goes to
 * JsonMetadataServices.CreatePropertyInfo along with the caller's options. The results fill a
 * 66-slot array whose order is the order in which properties are written: Ledger's own members
 * first (0–58), then members declared on BasicTallyObject (59–62), TallyXmlJson (63) and
 * TallyBaseObject (64–65). Eight slots never carry a value, and no entry sets a converter, number
 * handling or JSON name, so those all come from the options passed in.
 */
namespace TallyConnector.Core.Extensions
{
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
    using Action = TallyConnector.Core.Models.Action;

    internal partial class JsonContext : JsonSerializerContext
    {
        /// <summary>
        /// Builds the property list for Ledger from scratch on every call, creating a new array and
        /// 66 new JsonPropertyInfo objects. Nothing here is cached or kept in static state. The
        /// options argument goes unchanged into every CreatePropertyInfo call, so converters,
        /// naming policy, ignore defaults and number handling all come from that one object.
        /// </summary>
        private static JsonPropertyInfo[] LedgerPropInit(JsonSerializerOptions options)
        {
            // The length must equal the number of entries filled below, indexes 0 through 65.
            // Adding a member means raising this count and writing the new entry at the next free
            // index. A count that is too small makes a later store throw IndexOutOfRangeException,
            // and one that is too large leaves a trailing slot null.
            JsonPropertyInfo[] properties = new JsonPropertyInfo[66];

            // OldName is described but marked JsonIgnoreCondition.Always with no getter or setter.
            // The serializer never writes it, and an "OldName" key in input JSON is not bound to
            // the Ledger. This is the fuller initializer style used for ignored and accessor-less
            // entries, where every field of the record is set inside the braces.
            var info0 = new JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(TallyConnector.Core.Models.Masters.Ledger),
                Converter = null,
                Getter = null,
                Setter = null,
                IgnoreCondition = JsonIgnoreCondition.Always,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "OldName",
                JsonPropertyName = null
            };

            // Ignored entries still go through CreatePropertyInfo so that the slot holds a
            // JsonPropertyInfo rather than null. That keeps all 66 indexes populated and the
            // positions of later entries fixed.
            JsonPropertyInfo propertyInfo0 = JsonMetadataServices.CreatePropertyInfo<string>(options, info0);
            properties[0] = propertyInfo0;

            // From here on, readable and writable entries use a short initializer for the fixed
            // flags and assign the delegates, ignore condition and names afterwards. Both styles
            // fill the same record, and only the final values reach CreatePropertyInfo. IsVirtual
            // false and IsPublic true describe the member itself; they do not change how values
            // are read.
            var info1 = new JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(TallyConnector.Core.Models.Masters.Ledger),
                Converter = null
            };

            // The getter receives the instance typed as object and casts it to Ledger. Because the
            // lambda is static and captures nothing, one delegate serves every Ledger instance.
            // Handing it an object of another type would throw InvalidCastException.
            info1.Getter = static obj => ((TallyConnector.Core.Models.Masters.Ledger)obj).Name;
            // The ! only silences nullable-reference warnings at compile time. At run time a JSON
            // null for this key is still passed in and stored, so Name can end up null after
            // deserializing.
            info1.Setter = static (obj, value) => ((TallyConnector.Core.Models.Masters.Ledger)obj).Name = value!;
            // A null ignore condition means options.DefaultIgnoreCondition decides. For example,
            // under WhenWritingNull a Ledger whose Name is null omits the key, while under the
            // default Never it writes "Name": null.
            info1.IgnoreCondition = null;
            info1.HasJsonInclude = false;
            info1.IsExtensionData = false;
            info1.NumberHandling = null;
            // PropertyName is the CLR member name. With JsonPropertyName left null, the JSON key
            // is this name passed through options.PropertyNamingPolicy: no policy keeps "Name",
            // and JsonNamingPolicy.CamelCase turns it into "name".
            info1.PropertyName = "Name";
            info1.JsonPropertyName = null;

            // The type argument here, the record's type parameter and the member's type have to
            // agree. If a member's type changes, all three places in its entry change together or
            // the code does not compile.
            JsonPropertyInfo propertyInfo1 = JsonMetadataServices.CreatePropertyInfo<string>(options, info1);
            // Name sits in slot 1, right after the ignored OldName. Since slot 0 is never written,
            // "Name" is the first key in a serialized Ledger.
            properties[1] = propertyInfo1;

            var info2 = new JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(TallyConnector.Core.Models.Masters.Ledger),
                Converter = null
            };

            // Group and GroupId (next entry) are independent string members with their own
            // delegates. Supplying only one of them in JSON sets that one and leaves the other as
            // the object was created.
            info2.Getter = static obj => ((TallyConnector.Core.Models.Masters.Ledger)obj).Group;
            info2.Setter = static (obj, value) => ((TallyConnector.Core.Models.Masters.Ledger)obj).Group = value!;
            info2.IgnoreCondition = null;
            info2.HasJsonInclude = false;
            info2.IsExtensionData = false;
            info2.NumberHandling = null;
            info2.PropertyName = "Group";
            info2.JsonPropertyName = null;

            JsonPropertyInfo propertyInfo2 = JsonMetadataServices.CreatePropertyInfo<string>(options, info2);
            properties[2] = propertyInfo2;

            var info3 = new JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(TallyConnector.Core.Models.Masters.Ledger),
                Converter = null
            };

            info3.Getter = static obj => ((TallyConnector.Core.Models.Masters.Ledger)obj).GroupId;
            info3.Setter = static (obj, value) => ((TallyConnector.Core.Models.Masters.Ledger)obj).GroupId = value!;
            info3.IgnoreCondition = null;
            info3.HasJsonInclude = false;
            info3.IsExtensionData = false;
            info3.NumberHandling = null;
            // Keys are matched case-sensitively unless options.PropertyNameCaseInsensitive is
            // true. With default options, an input key "groupid" does not reach this setter, but
            // "GroupId" does.
            info3.PropertyName = "GroupId";
            info3.JsonPropertyName = null;

            JsonPropertyInfo propertyInfo3 = JsonMetadataServices.CreatePropertyInfo<string>(options, info3);
            properties[3] = propertyInfo3;

            var info4 = new JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(TallyConnector.Core.Models.Masters.Ledger),
                Converter = null
            };

            // Alias follows the same plain string pattern as Name: the getter reads the property
            // as is, and the setter stores whatever string or null the JSON holds.
            info4.Getter = static obj => ((TallyConnector.Core.Models.Masters.Ledger)obj).Alias;
            info4.Setter = static (obj, value) => ((TallyConnector.Core.Models.Masters.Ledger)obj).Alias = value!;
            info4.IgnoreCondition = null;
            info4.HasJsonInclude = false;
            info4.IsExtensionData = false;
            info4.NumberHandling = null;
            info4.PropertyName = "Alias";
            info4.JsonPropertyName = null;

            JsonPropertyInfo propertyInfo4 = JsonMetadataServices.CreatePropertyInfo<string>(options, info4);
            properties[4] = propertyInfo4;

            // This is the first TallyYesNo entry. Because Converter is null, how a TallyYesNo is
            // spelled in JSON is settled by the options or by the type itself. The same applies to
            // each TallyYesNo slot: 5, 12, 14, 30, 32, 33, 35, 37 to 45, 47 and 56.
            var info5 = new JsonPropertyInfoValues<TallyYesNo>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(TallyConnector.Core.Models.Masters.Ledger),
                Converter = null
            };

            info5.Getter = static obj => ((TallyConnector.Core.Models.Masters.Ledger)obj).IsDeemedPositive;
            // There is no ! on this setter, unlike the string setters. The deserialized TallyYesNo
            // is assigned exactly as the resolved converter produced it.
            info5.Setter = static (obj, value) => ((TallyConnector.Core.Models.Masters.Ledger)obj).IsDeemedPositive = value;
            info5.IgnoreCondition = null;
            info5.HasJsonInclude = false;
            info5.IsExtensionData = false;
            info5.NumberHandling = null;
            info5.PropertyName = "IsDeemedPositive";
            info5.JsonPropertyName = null;

            JsonPropertyInfo propertyInfo5 = JsonMetadataServices.CreatePropertyInfo<TallyYesNo>(options, info5);
            properties[5] = propertyInfo5;

            // OpeningBal is the only TallyAmount entry in the list. Its JSON form likewise depends
            // on whatever converter the options or the TallyAmount type provide, since none is
            // named here.
            var info6 = new JsonPropertyInfoValues<TallyAmount>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(TallyConnector.Core.Models.Masters.Ledger),
                Converter = null
            };

            info6.Getter = static obj => ((TallyConnector.Core.Models.Masters.Ledger)obj).OpeningBal;
            info6.Setter = static (obj, value) => ((TallyConnector.Core.Models.Masters.Ledger)obj).OpeningBal = value;
            info6.IgnoreCondition = null;
            info6.HasJsonInclude = false;
            info6.IsExtensionData = false;
            info6.NumberHandling = null;
            info6.PropertyName = "OpeningBal";
            info6.JsonPropertyName = null;

            JsonPropertyInfo propertyInfo6 = JsonMetadataServices.CreatePropertyInfo<TallyAmount>(options, info6);
            properties[6] = propertyInfo6;

            var info7 = new JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(TallyConnector.Core.Models.Masters.Ledger),
                Converter = null
            };

            // Currency is a public property, separate from the non-public field _Currency at slot
            // 58. Only this entry has accessors, so a "Currency" key in JSON is read and written
            // through this property alone.
            info7.Getter = static obj => ((TallyConnector.Core.Models.Masters.Ledger)obj).Currency;
            info7.Setter = static (obj, value) => ((TallyConnector.Core.Models.Masters.Ledger)obj).Currency = value!;
            info7.IgnoreCondition = null;
            info7.HasJsonInclude = false;
            info7.IsExtensionData = false;
            info7.NumberHandling = null;
            info7.PropertyName = "Currency";
            info7.JsonPropertyName = null;

            JsonPropertyInfo propertyInfo7 = JsonMetadataServices.CreatePropertyInfo<string>(options, info7);
            properties[7] = propertyInfo7;

            var info8 = new JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(TallyConnector.Core.Models.Masters.Ledger),
                Converter = null
            };

            // CurrencyId is bound on its own. Deserializing a Currency value does not fill
            // CurrencyId, and the reverse is also true.
            info8.Getter = static obj => ((TallyConnector.Core.Models.Masters.Ledger)obj).CurrencyId;
            info8.Setter = static (obj, value) => ((TallyConnector.Core.Models.Masters.Ledger)obj).CurrencyId = value!;
            info8.IgnoreCondition = null;
            info8.HasJsonInclude = false;
            info8.IsExtensionData = false;
            info8.NumberHandling = null;
            info8.PropertyName = "CurrencyId";
            info8.JsonPropertyName = null;

            JsonPropertyInfo propertyInfo8 = JsonMetadataServices.CreatePropertyInfo<string>(options, info8);
            properties[8] = propertyInfo8;

            // TaxType is declared without ?, unlike GSTTaxType in the next slot. Whether a JSON
            // null is accepted here depends on what kind of type TaxType is and on its converter.
            var info9 = new JsonPropertyInfoValues<TaxType>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(TallyConnector.Core.Models.Masters.Ledger),
                Converter = null
            };

            info9.Getter = static obj => ((TallyConnector.Core.Models.Masters.Ledger)obj).TaxType;
            info9.Setter = static (obj, value) => ((TallyConnector.Core.Models.Masters.Ledger)obj).TaxType = value;
            info9.IgnoreCondition = null;
            info9.HasJsonInclude = false;
            info9.IsExtensionData = false;
            info9.NumberHandling = null;
            info9.PropertyName = "TaxType";
            info9.JsonPropertyName = null;

            JsonPropertyInfo propertyInfo9 = JsonMetadataServices.CreatePropertyInfo<TaxType>(options, info9);
            properties[9] = propertyInfo9;

            // The nullable GSTTaxType? accepts a JSON null and stores null. A missing key leaves
            // the property as it was when the Ledger was created. Unless an enum converter comes
            // from the options or the type, a non-null value is read and written as the underlying
            // number.
            var info10 = new JsonPropertyInfoValues<GSTTaxType?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(TallyConnector.Core.Models.Masters.Ledger),
                Converter = null
            };

            info10.Getter = static obj => ((TallyConnector.Core.Models.Masters.Ledger)obj).GSTTaxType;
            info10.Setter = static (obj, value) => ((TallyConnector.Core.Models.Masters.Ledger)obj).GSTTaxType = value;
            info10.IgnoreCondition = null;
            info10.HasJsonInclude = false;
            info10.IsExtensionData = false;
            info10.NumberHandling = null;
            info10.PropertyName = "GSTTaxType";
            info10.JsonPropertyName = null;

            JsonPropertyInfo propertyInfo10 = JsonMetadataServices.CreatePropertyInfo<GSTTaxType?>(options, info10);
            properties[10] = propertyInfo10;

            // NumberHandling is null, so options.NumberHandling applies. With the default setting,
            // JSON 18 stores 18.0, null stores null, and the quoted string "18" is rejected with
            // an exception. The quoted form is accepted only when the options allow reading
            // numbers from strings.
            var info11 = new JsonPropertyInfoValues<double?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(TallyConnector.Core.Models.Masters.Ledger),
                Converter = null
            };

            // The getter returns the stored double? unchanged. A Ledger whose RateofTax was never
            // set writes null under the default ignore setting, not 0.
            info11.Getter = static obj => ((TallyConnector.Core.Models.Masters.Ledger)obj).RateofTax;
            info11.Setter = static (obj, value) => ((TallyConnector.Core.Models.Masters.Ledger)obj).RateofTax = value;
            info11.IgnoreCondition = null;
            info11.HasJsonInclude = false;
            info11.IsExtensionData = false;
            info11.NumberHandling = null;
            info11.PropertyName = "RateofTax";
            info11.JsonPropertyName = null;

            JsonPropertyInfo propertyInfo11 = JsonMetadataServices.CreatePropertyInfo<double?>(options, info11);
            properties[11] = propertyInfo11;

            var info12 = new JsonPropertyInfoValues<TallyYesNo>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(TallyConnector.Core.Models.Masters.Ledger),
                Converter = null
            };

            // IsBillwise uses the same TallyYesNo handling as slot 5, with values resolved by the
            // options or the type.
            info12.Getter = static obj => ((TallyConnector.Core.Models.Masters.Ledger)obj).IsBillwise;
            info12.Setter = static (obj, value) => ((TallyConnector.Core.Models.Masters.Ledger)obj).IsBillwise = value;
            info12.IgnoreCondition = null;
            info12.HasJsonInclude = false;
            info12.IsExtensionData = false;
            info12.NumberHandling = null;
            info12.PropertyName = "IsBillwise";
            info12.JsonPropertyName = null;

            JsonPropertyInfo propertyInfo12 = JsonMetadataServices.CreatePropertyInfo<TallyYesNo>(options, info12);
            properties[12] = propertyInfo12;

            var info13 = new JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(TallyConnector.Core.Models.Masters.Ledger),
                Converter = null
            };

            // CreditPeriod and CreditLimit (slot 15) are strings, so their JSON values must be
            // quoted text. An unquoted number such as 30 is a token the string handling does not
            // accept, and deserialization throws instead of converting it.
            info13.Getter = static obj => ((TallyConnector.Core.Models.Masters.Ledger)obj).CreditPeriod;
            info13.Setter = static (obj, value) => ((TallyConnector.Core.Models.Masters.Ledger)obj).CreditPeriod = value!;
            info13.IgnoreCondition = null;
            info13.HasJsonInclude = false;
            info13.IsExtensionData = false;
            info13.NumberHandling = null;
            info13.PropertyName = "CreditPeriod";
            info13.JsonPropertyName = null;

            JsonPropertyInfo propertyInfo13 = JsonMetadataServices.CreatePropertyInfo<string>(options, info13);
            properties[13] = propertyInfo13;

            var info14 = new JsonPropertyInfoValues<TallyYesNo>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(TallyConnector.Core.Models.Masters.Ledger),
                Converter = null
            };

            // IsCreditCheck is another TallyYesNo flag. Its value is independent of CreditLimit,
            // and neither setter reads or changes the other.
            info14.Getter = static obj => ((TallyConnector.Core.Models.Masters.Ledger)obj).IsCreditCheck;
            info14.Setter = static (obj, value) => ((TallyConnector.Core.Models.Masters.Ledger)obj).IsCreditCheck = value;
            info14.IgnoreCondition = null;
            info14.HasJsonInclude = false;
            info14.IsExtensionData = false;
            info14.NumberHandling = null;
            info14.PropertyName = "IsCreditCheck";
            info14.JsonPropertyName = null;

            JsonPropertyInfo propertyInfo14 = JsonMetadataServices.CreatePropertyInfo<TallyYesNo>(options, info14);
            properties[14] = propertyInfo14;

            var info15 = new JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(TallyConnector.Core.Models.Masters.Ledger),
                Converter = null
            };

            // This setter stores the text exactly as received, for example "5000" stays the string
            // "5000". No parsing or range check happens in this metadata.
            info15.Getter = static obj => ((TallyConnector.Core.Models.Masters.Ledger)obj).CreditLimit;
            info15.Setter = static (obj, value) => ((TallyConnector.Core.Models.Masters.Ledger)obj).CreditLimit = value!;
            info15.IgnoreCondition = null;
            info15.HasJsonInclude = false;
            info15.IsExtensionData = false;
            info15.NumberHandling = null;
            info15.PropertyName = "CreditLimit";
            info15.JsonPropertyName = null;

            JsonPropertyInfo propertyInfo15 = JsonMetadataServices.CreatePropertyInfo<string>(options, info15);
            properties[15] = propertyInfo15;

            // Slots 16 through 28 are all plain string members, MailingName to PANNumber. They are
            // bound identically and differ only in the member they reach and the key they use.
            var info16 = new JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(TallyConnector.Core.Models.Masters.Ledger),
                Converter = null
            };

            info16.Getter = static obj => ((TallyConnector.Core.Models.Masters.Ledger)obj).MailingName;
            info16.Setter = static (obj, value) => ((TallyConnector.Core.Models.Masters.Ledger)obj).MailingName = value!;
            info16.IgnoreCondition = null;
            info16.HasJsonInclude = false;
            info16.IsExtensionData = false;
            info16.NumberHandling = null;
            info16.PropertyName = "MailingName";
            info16.JsonPropertyName = null;

            JsonPropertyInfo propertyInfo16 = JsonMetadataServices.CreatePropertyInfo<string>(options, info16);
            properties[16] = propertyInfo16;

            var info17 = new JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(TallyConnector.Core.Models.Masters.Ledger),
                Converter = null
            };

            // Address here is a single string property. The list-valued MultipleAddresses at slot
            // 52 and the ignored FAddress at slot 50 are separate entries, and neither feeds this
            // one.
            info17.Getter = static obj => ((TallyConnector.Core.Models.Masters.Ledger)obj).Address;
            info17.Setter = static (obj, value) => ((TallyConnector.Core.Models.Masters.Ledger)obj).Address = value!;
            info17.IgnoreCondition = null;
            info17.HasJsonInclude = false;
            info17.IsExtensionData = false;
            info17.NumberHandling = null;
            info17.PropertyName = "Address";
            info17.JsonPropertyName = null;

            JsonPropertyInfo propertyInfo17 = JsonMetadataServices.CreatePropertyInfo<string>(options, info17);
            properties[17] = propertyInfo17;

            var info18 = new JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(TallyConnector.Core.Models.Masters.Ledger),
                Converter = null
            };

            // Country, State and PinCode (the next two slots) are stored exactly as received.
            // Nothing in this metadata checks that they agree with one another.
            info18.Getter = static obj => ((TallyConnector.Core.Models.Masters.Ledger)obj).Country;
            info18.Setter = static (obj, value) => ((TallyConnector.Core.Models.Masters.Ledger)obj).Country = value!;
            info18.IgnoreCondition = null;
            info18.HasJsonInclude = false;
            info18.IsExtensionData = false;
            info18.NumberHandling = null;
            info18.PropertyName = "Country";
            info18.JsonPropertyName = null;

            JsonPropertyInfo propertyInfo18 = JsonMetadataServices.CreatePropertyInfo<string>(options, info18);
            properties[18] = propertyInfo18;

            var info19 = new JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(TallyConnector.Core.Models.Masters.Ledger),
                Converter = null
            };

            info19.Getter = static obj => ((TallyConnector.Core.Models.Masters.Ledger)obj).State;
            info19.Setter = static (obj, value) => ((TallyConnector.Core.Models.Masters.Ledger)obj).State = value!;
            info19.IgnoreCondition = null;
            info19.HasJsonInclude = false;
            info19.IsExtensionData = false;
            info19.NumberHandling = null;
            info19.PropertyName = "State";
            info19.JsonPropertyName = null;

            JsonPropertyInfo propertyInfo19 = JsonMetadataServices.CreatePropertyInfo<string>(options, info19);
            properties[19] = propertyInfo19;

            var info20 = new JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(TallyConnector.Core.Models.Masters.Ledger),
                Converter = null
            };

            // PinCode is typed as string, so input must be quoted: "123456" binds, while a bare
            // 123456 fails as a number token for a string member.
            info20.Getter = static obj => ((TallyConnector.Core.Models.Masters.Ledger)obj).PinCode;
            info20.Setter = static (obj, value) => ((TallyConnector.Core.Models.Masters.Ledger)obj).PinCode = value!;
            info20.IgnoreCondition = null;
            info20.HasJsonInclude = false;
            info20.IsExtensionData = false;
            info20.NumberHandling = null;
            info20.PropertyName = "PinCode";
            info20.JsonPropertyName = null;

            JsonPropertyInfo propertyInfo20 = JsonMetadataServices.CreatePropertyInfo<string>(options, info20);
            properties[20] = propertyInfo20;

            var info21 = new JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(TallyConnector.Core.Models.Masters.Ledger),
                Converter = null
            };

            // ContactPerson uses the usual string pattern: a null getter result is written as null
            // or skipped, depending on the options' ignore setting.
            info21.Getter = static obj => ((TallyConnector.Core.Models.Masters.Ledger)obj).ContactPerson;
            info21.Setter = static (obj, value) => ((TallyConnector.Core.Models.Masters.Ledger)obj).ContactPerson = value!;
            info21.IgnoreCondition = null;
            info21.HasJsonInclude = false;
            info21.IsExtensionData = false;
            info21.NumberHandling = null;
            info21.PropertyName = "ContactPerson";
            info21.JsonPropertyName = null;

            JsonPropertyInfo propertyInfo21 = JsonMetadataServices.CreatePropertyInfo<string>(options, info21);
            properties[21] = propertyInfo21;

            var info22 = new JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(TallyConnector.Core.Models.Masters.Ledger),
                Converter = null
            };

            // LandlineNo, MobileNo and FaxNo are kept as text, so leading zeros and symbols in
            // values such as "+00 0000" pass through unchanged.
            info22.Getter = static obj => ((TallyConnector.Core.Models.Masters.Ledger)obj).LandlineNo;
            info22.Setter = static (obj, value) => ((TallyConnector.Core.Models.Masters.Ledger)obj).LandlineNo = value!;
            info22.IgnoreCondition = null;
            info22.HasJsonInclude = false;
            info22.IsExtensionData = false;
            info22.NumberHandling = null;
            info22.PropertyName = "LandlineNo";
            info22.JsonPropertyName = null;

            JsonPropertyInfo propertyInfo22 = JsonMetadataServices.CreatePropertyInfo<string>(options, info22);
            properties[22] = propertyInfo22;

            var info23 = new JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(TallyConnector.Core.Models.Masters.Ledger),
                Converter = null
            };

            info23.Getter = static obj => ((TallyConnector.Core.Models.Masters.Ledger)obj).MobileNo;
            info23.Setter = static (obj, value) => ((TallyConnector.Core.Models.Masters.Ledger)obj).MobileNo = value!;
            info23.IgnoreCondition = null;
            info23.HasJsonInclude = false;
            info23.IsExtensionData = false;
            info23.NumberHandling = null;
            info23.PropertyName = "MobileNo";
            info23.JsonPropertyName = null;

            JsonPropertyInfo propertyInfo23 = JsonMetadataServices.CreatePropertyInfo<string>(options, info23);
            properties[23] = propertyInfo23;

            var info24 = new JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(TallyConnector.Core.Models.Masters.Ledger),
                Converter = null
            };

            info24.Getter = static obj => ((TallyConnector.Core.Models.Masters.Ledger)obj).FaxNo;
            info24.Setter = static (obj, value) => ((TallyConnector.Core.Models.Masters.Ledger)obj).FaxNo = value!;
            info24.IgnoreCondition = null;
            info24.HasJsonInclude = false;
            info24.IsExtensionData = false;
            info24.NumberHandling = null;
            info24.PropertyName = "FaxNo";
            info24.JsonPropertyName = null;

            JsonPropertyInfo propertyInfo24 = JsonMetadataServices.CreatePropertyInfo<string>(options, info24);
            properties[24] = propertyInfo24;

            var info25 = new JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(TallyConnector.Core.Models.Masters.Ledger),
                Converter = null
            };

            // Email and Emailcc (next slot) are separate members. A JSON value for one never lands
            // in the other.
            info25.Getter = static obj => ((TallyConnector.Core.Models.Masters.Ledger)obj).Email;
            info25.Setter = static (obj, value) => ((TallyConnector.Core.Models.Masters.Ledger)obj).Email = value!;
            info25.IgnoreCondition = null;
            info25.HasJsonInclude = false;
            info25.IsExtensionData = false;
            info25.NumberHandling = null;
            info25.PropertyName = "Email";
            info25.JsonPropertyName = null;

            JsonPropertyInfo propertyInfo25 = JsonMetadataServices.CreatePropertyInfo<string>(options, info25);
            properties[25] = propertyInfo25;

            var info26 = new JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(TallyConnector.Core.Models.Masters.Ledger),
                Converter = null
            };

            // The key follows this exact spelling. With default options, input "EmailCC" does not
            // match "Emailcc" and is skipped, and JsonNamingPolicy.CamelCase would write it as
            // "emailcc".
            info26.Getter = static obj => ((TallyConnector.Core.Models.Masters.Ledger)obj).Emailcc;
            info26.Setter = static (obj, value) => ((TallyConnector.Core.Models.Masters.Ledger)obj).Emailcc = value!;
            info26.IgnoreCondition = null;
            info26.HasJsonInclude = false;
            info26.IsExtensionData = false;
            info26.NumberHandling = null;
            info26.PropertyName = "Emailcc";
            info26.JsonPropertyName = null;

            JsonPropertyInfo propertyInfo26 = JsonMetadataServices.CreatePropertyInfo<string>(options, info26);
            properties[26] = propertyInfo26;

            var info27 = new JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(TallyConnector.Core.Models.Masters.Ledger),
                Converter = null
            };

            info27.Getter = static obj => ((TallyConnector.Core.Models.Masters.Ledger)obj).Website;
            info27.Setter = static (obj, value) => ((TallyConnector.Core.Models.Masters.Ledger)obj).Website = value!;
            info27.IgnoreCondition = null;
            info27.HasJsonInclude = false;
            info27.IsExtensionData = false;
            info27.NumberHandling = null;
            info27.PropertyName = "Website";
            info27.JsonPropertyName = null;

            JsonPropertyInfo propertyInfo27 = JsonMetadataServices.CreatePropertyInfo<string>(options, info27);
            properties[27] = propertyInfo27;

            var info28 = new JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(TallyConnector.Core.Models.Masters.Ledger),
                Converter = null
            };

            // PANNumber is the last of the plain string group. Under JsonNamingPolicy.CamelCase
            // its key becomes "panNumber", because the policy lowercases the leading run of
            // capitals up to the letter before "Number".
            info28.Getter = static obj => ((TallyConnector.Core.Models.Masters.Ledger)obj).PANNumber;
            info28.Setter = static (obj, value) => ((TallyConnector.Core.Models.Masters.Ledger)obj).PANNumber = value!;
            info28.IgnoreCondition = null;
            info28.HasJsonInclude = false;
            info28.IsExtensionData = false;
            info28.NumberHandling = null;
            info28.PropertyName = "PANNumber";
            info28.JsonPropertyName = null;

            JsonPropertyInfo propertyInfo28 = JsonMetadataServices.CreatePropertyInfo<string>(options, info28);
            properties[28] = propertyInfo28;

            var info29 = new JsonPropertyInfoValues<GSTRegistrationType>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(TallyConnector.Core.Models.Masters.Ledger),
                Converter = null
            };

            // GSTRegistrationType is declared without ?, so this entry has no nullable wrapper.
            // Its JSON form is governed by the options or by the type's own converter, since none
            // is set here.
            info29.Getter = static obj => ((TallyConnector.Core.Models.Masters.Ledger)obj).GSTRegistrationType;
            info29.Setter = static (obj, value) => ((TallyConnector.Core.Models.Masters.Ledger)obj).GSTRegistrationType = value;
            info29.IgnoreCondition = null;
            info29.HasJsonInclude = false;
            info29.IsExtensionData = false;
            info29.NumberHandling = null;
            info29.PropertyName = "GSTRegistrationType";
            info29.JsonPropertyName = null;

            JsonPropertyInfo propertyInfo29 = JsonMetadataServices.CreatePropertyInfo<GSTRegistrationType>(options, info29);
            properties[29] = propertyInfo29;

            var info30 = new JsonPropertyInfoValues<TallyYesNo>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(TallyConnector.Core.Models.Masters.Ledger),
                Converter = null
            };

            // IsOtherTerritoryAssessee is a TallyYesNo flag bound like the others. Its setter
            // assigns the converted value directly.
            info30.Getter = static obj => ((TallyConnector.Core.Models.Masters.Ledger)obj).IsOtherTerritoryAssessee;
            info30.Setter = static (obj, value) => ((TallyConnector.Core.Models.Masters.Ledger)obj).IsOtherTerritoryAssessee = value;
            info30.IgnoreCondition = null;
            info30.HasJsonInclude = false;
            info30.IsExtensionData = false;
            info30.NumberHandling = null;
            info30.PropertyName = "IsOtherTerritoryAssessee";
            info30.JsonPropertyName = null;

            JsonPropertyInfo propertyInfo30 = JsonMetadataServices.CreatePropertyInfo<TallyYesNo>(options, info30);
            properties[30] = propertyInfo30;

            var info31 = new JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(TallyConnector.Core.Models.Masters.Ledger),
                Converter = null
            };

            // Under JsonNamingPolicy.CamelCase the all-capitals name GSTIN becomes "gstin",
            // because every letter of a leading capital run that ends the name is lowered. Without
            // a policy the key stays "GSTIN".
            info31.Getter = static obj => ((TallyConnector.Core.Models.Masters.Ledger)obj).GSTIN;
            info31.Setter = static (obj, value) => ((TallyConnector.Core.Models.Masters.Ledger)obj).GSTIN = value!;
            info31.IgnoreCondition = null;
            info31.HasJsonInclude = false;
            info31.IsExtensionData = false;
            info31.NumberHandling = null;
            info31.PropertyName = "GSTIN";
            info31.JsonPropertyName = null;

            JsonPropertyInfo propertyInfo31 = JsonMetadataServices.CreatePropertyInfo<string>(options, info31);
            properties[31] = propertyInfo31;

            var info32 = new JsonPropertyInfoValues<TallyYesNo>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(TallyConnector.Core.Models.Masters.Ledger),
                Converter = null
            };

            // IsECommerceOperator and DeemedExport (next slot) are independent TallyYesNo members.
            // Each is read and written only through its own delegates.
            info32.Getter = static obj => ((TallyConnector.Core.Models.Masters.Ledger)obj).IsECommerceOperator;
            info32.Setter = static (obj, value) => ((TallyConnector.Core.Models.Masters.Ledger)obj).IsECommerceOperator = value;
            info32.IgnoreCondition = null;
            info32.HasJsonInclude = false;
            info32.IsExtensionData = false;
            info32.NumberHandling = null;
            info32.PropertyName = "IsECommerceOperator";
            info32.JsonPropertyName = null;

            JsonPropertyInfo propertyInfo32 = JsonMetadataServices.CreatePropertyInfo<TallyYesNo>(options, info32);
            properties[32] = propertyInfo32;

            var info33 = new JsonPropertyInfoValues<TallyYesNo>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(TallyConnector.Core.Models.Masters.Ledger),
                Converter = null
            };

            info33.Getter = static obj => ((TallyConnector.Core.Models.Masters.Ledger)obj).DeemedExport;
            info33.Setter = static (obj, value) => ((TallyConnector.Core.Models.Masters.Ledger)obj).DeemedExport = value;
            info33.IgnoreCondition = null;
            info33.HasJsonInclude = false;
            info33.IsExtensionData = false;
            info33.NumberHandling = null;
            info33.PropertyName = "DeemedExport";
            info33.JsonPropertyName = null;

            JsonPropertyInfo propertyInfo33 = JsonMetadataServices.CreatePropertyInfo<TallyYesNo>(options, info33);
            properties[33] = propertyInfo33;

            var info34 = new JsonPropertyInfoValues<GSTPartyType?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(TallyConnector.Core.Models.Masters.Ledger),
                Converter = null
            };

            // GSTPartyType? is nullable like GSTTaxType at slot 10. A JSON null stores null, and a
            // missing key leaves the value the Ledger had when it was created.
            info34.Getter = static obj => ((TallyConnector.Core.Models.Masters.Ledger)obj).GSTPartyType;
            info34.Setter = static (obj, value) => ((TallyConnector.Core.Models.Masters.Ledger)obj).GSTPartyType = value;
            info34.IgnoreCondition = null;
            info34.HasJsonInclude = false;
            info34.IsExtensionData = false;
            info34.NumberHandling = null;
            info34.PropertyName = "GSTPartyType";
            info34.JsonPropertyName = null;

            JsonPropertyInfo propertyInfo34 = JsonMetadataServices.CreatePropertyInfo<GSTPartyType?>(options, info34);
            properties[34] = propertyInfo34;

            var info35 = new JsonPropertyInfoValues<TallyYesNo>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(TallyConnector.Core.Models.Masters.Ledger),
                Converter = null
            };

            // IsTransporter and TransporterID (next slot) are bound separately. JSON can carry a
            // TransporterID while IsTransporter is absent, and this metadata does not link them.
            info35.Getter = static obj => ((TallyConnector.Core.Models.Masters.Ledger)obj).IsTransporter;
            info35.Setter = static (obj, value) => ((TallyConnector.Core.Models.Masters.Ledger)obj).IsTransporter = value;
            info35.IgnoreCondition = null;
            info35.HasJsonInclude = false;
            info35.IsExtensionData = false;
            info35.NumberHandling = null;
            info35.PropertyName = "IsTransporter";
            info35.JsonPropertyName = null;

            JsonPropertyInfo propertyInfo35 = JsonMetadataServices.CreatePropertyInfo<TallyYesNo>(options, info35);
            properties[35] = propertyInfo35;

            var info36 = new JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(TallyConnector.Core.Models.Masters.Ledger),
                Converter = null
            };

            // Under JsonNamingPolicy.CamelCase, TransporterID becomes "transporterID": only the
            // first letter is lowered, because the second letter is already lowercase.
            info36.Getter = static obj => ((TallyConnector.Core.Models.Masters.Ledger)obj).TransporterID;
            info36.Setter = static (obj, value) => ((TallyConnector.Core.Models.Masters.Ledger)obj).TransporterID = value!;
            info36.IgnoreCondition = null;
            info36.HasJsonInclude = false;
            info36.IsExtensionData = false;
            info36.NumberHandling = null;
            info36.PropertyName = "TransporterID";
            info36.JsonPropertyName = null;

            JsonPropertyInfo propertyInfo36 = JsonMetadataServices.CreatePropertyInfo<string>(options, info36);
            properties[36] = propertyInfo36;

            var info37 = new JsonPropertyInfoValues<TallyYesNo>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(TallyConnector.Core.Models.Masters.Ledger),
                Converter = null
            };

            // AffectStock begins a run of TallyYesNo entries through slot 45, each with the same
            // shape and differing only in member and key.
            info37.Getter = static obj => ((TallyConnector.Core.Models.Masters.Ledger)obj).AffectStock;
            info37.Setter = static (obj, value) => ((TallyConnector.Core.Models.Masters.Ledger)obj).AffectStock = value;
            info37.IgnoreCondition = null;
            info37.HasJsonInclude = false;
            info37.IsExtensionData = false;
            info37.NumberHandling = null;
            info37.PropertyName = "AffectStock";
            info37.JsonPropertyName = null;

            JsonPropertyInfo propertyInfo37 = JsonMetadataServices.CreatePropertyInfo<TallyYesNo>(options, info37);
            properties[37] = propertyInfo37;

            var info38 = new JsonPropertyInfoValues<TallyYesNo>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(TallyConnector.Core.Models.Masters.Ledger),
                Converter = null
            };

            // IsCostCenter is a plain flag entry. Its getter and setter reach only this one member
            // of Ledger.
            info38.Getter = static obj => ((TallyConnector.Core.Models.Masters.Ledger)obj).IsCostCenter;
            info38.Setter = static (obj, value) => ((TallyConnector.Core.Models.Masters.Ledger)obj).IsCostCenter = value;
            info38.IgnoreCondition = null;
            info38.HasJsonInclude = false;
            info38.IsExtensionData = false;
            info38.NumberHandling = null;
            info38.PropertyName = "IsCostCenter";
            info38.JsonPropertyName = null;

            JsonPropertyInfo propertyInfo38 = JsonMetadataServices.CreatePropertyInfo<TallyYesNo>(options, info38);
            properties[38] = propertyInfo38;

            var info39 = new JsonPropertyInfoValues<TallyYesNo>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(TallyConnector.Core.Models.Masters.Ledger),
                Converter = null
            };

            info39.Getter = static obj => ((TallyConnector.Core.Models.Masters.Ledger)obj).IsRevenue;
            info39.Setter = static (obj, value) => ((TallyConnector.Core.Models.Masters.Ledger)obj).IsRevenue = value;
            info39.IgnoreCondition = null;
            info39.HasJsonInclude = false;
            info39.IsExtensionData = false;
            info39.NumberHandling = null;
            info39.PropertyName = "IsRevenue";
            info39.JsonPropertyName = null;

            JsonPropertyInfo propertyInfo39 = JsonMetadataServices.CreatePropertyInfo<TallyYesNo>(options, info39);
            properties[39] = propertyInfo39;

            // Slots 40 to 45 are the interest-related TallyYesNo flags. The list of detail records
            // for the same area is InterestList at slot 46, which has its own entry and list type.
            var info40 = new JsonPropertyInfoValues<TallyYesNo>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(TallyConnector.Core.Models.Masters.Ledger),
                Converter = null
            };

            info40.Getter = static obj => ((TallyConnector.Core.Models.Masters.Ledger)obj).IsInterestOn;
            info40.Setter = static (obj, value) => ((TallyConnector.Core.Models.Masters.Ledger)obj).IsInterestOn = value;
            info40.IgnoreCondition = null;
            info40.HasJsonInclude = false;
            info40.IsExtensionData = false;
            info40.NumberHandling = null;
            info40.PropertyName = "IsInterestOn";
            info40.JsonPropertyName = null;

            JsonPropertyInfo propertyInfo40 = JsonMetadataServices.CreatePropertyInfo<TallyYesNo>(options, info40);
            properties[40] = propertyInfo40;

            var info41 = new JsonPropertyInfoValues<TallyYesNo>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(TallyConnector.Core.Models.Masters.Ledger),
                Converter = null
            };

            // IsInterestOnBillWise is set independently of IsBillwise at slot 12. Deserialization
            // never copies one into the other.
            info41.Getter = static obj => ((TallyConnector.Core.Models.Masters.Ledger)obj).IsInterestOnBillWise;
            info41.Setter = static (obj, value) => ((TallyConnector.Core.Models.Masters.Ledger)obj).IsInterestOnBillWise = value;
            info41.IgnoreCondition = null;
            info41.HasJsonInclude = false;
            info41.IsExtensionData = false;
            info41.NumberHandling = null;
            info41.PropertyName = "IsInterestOnBillWise";
            info41.JsonPropertyName = null;

            JsonPropertyInfo propertyInfo41 = JsonMetadataServices.CreatePropertyInfo<TallyYesNo>(options, info41);
            properties[41] = propertyInfo41;

            var info42 = new JsonPropertyInfoValues<TallyYesNo>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(TallyConnector.Core.Models.Masters.Ledger),
                Converter = null
            };

            info42.Getter = static obj => ((TallyConnector.Core.Models.Masters.Ledger)obj).OverrideInterest;
            info42.Setter = static (obj, value) => ((TallyConnector.Core.Models.Masters.Ledger)obj).OverrideInterest = value;
            info42.IgnoreCondition = null;
            info42.HasJsonInclude = false;
            info42.IsExtensionData = false;
            info42.NumberHandling = null;
            info42.PropertyName = "OverrideInterest";
            info42.JsonPropertyName = null;

            JsonPropertyInfo propertyInfo42 = JsonMetadataServices.CreatePropertyInfo<TallyYesNo>(options, info42);
            properties[42] = propertyInfo42;

            var info43 = new JsonPropertyInfoValues<TallyYesNo>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(TallyConnector.Core.Models.Masters.Ledger),
                Converter = null
            };

            info43.Getter = static obj => ((TallyConnector.Core.Models.Masters.Ledger)obj).OverrideAdvanceInterest;
            info43.Setter = static (obj, value) => ((TallyConnector.Core.Models.Masters.Ledger)obj).OverrideAdvanceInterest = value;
            info43.IgnoreCondition = null;
            info43.HasJsonInclude = false;
            info43.IsExtensionData = false;
            info43.NumberHandling = null;
            info43.PropertyName = "OverrideAdvanceInterest";
            info43.JsonPropertyName = null;

            JsonPropertyInfo propertyInfo43 = JsonMetadataServices.CreatePropertyInfo<TallyYesNo>(options, info43);
            properties[43] = propertyInfo43;

            var info44 = new JsonPropertyInfoValues<TallyYesNo>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(TallyConnector.Core.Models.Masters.Ledger),
                Converter = null
            };

            // InterestIncludeForAmountsAdded and InterestIncludeForAmountsDeducted (next slot) are
            // two separate flags with their own keys.
            info44.Getter = static obj => ((TallyConnector.Core.Models.Masters.Ledger)obj).InterestIncludeForAmountsAdded;
            info44.Setter = static (obj, value) => ((TallyConnector.Core.Models.Masters.Ledger)obj).InterestIncludeForAmountsAdded = value;
            info44.IgnoreCondition = null;
            info44.HasJsonInclude = false;
            info44.IsExtensionData = false;
            info44.NumberHandling = null;
            info44.PropertyName = "InterestIncludeForAmountsAdded";
            info44.JsonPropertyName = null;

            JsonPropertyInfo propertyInfo44 = JsonMetadataServices.CreatePropertyInfo<TallyYesNo>(options, info44);
            properties[44] = propertyInfo44;

            var info45 = new JsonPropertyInfoValues<TallyYesNo>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(TallyConnector.Core.Models.Masters.Ledger),
                Converter = null
            };

            info45.Getter = static obj => ((TallyConnector.Core.Models.Masters.Ledger)obj).InterestIncludeForAmountsDeducted;
            info45.Setter = static (obj, value) => ((TallyConnector.Core.Models.Masters.Ledger)obj).InterestIncludeForAmountsDeducted = value;
            info45.IgnoreCondition = null;
            info45.HasJsonInclude = false;
            info45.IsExtensionData = false;
            info45.NumberHandling = null;
            info45.PropertyName = "InterestIncludeForAmountsDeducted";
            info45.JsonPropertyName = null;

            JsonPropertyInfo propertyInfo45 = JsonMetadataServices.CreatePropertyInfo<TallyYesNo>(options, info45);
            properties[45] = propertyInfo45;

            // InterestList is the first list-valued member. Its record is typed
            // List<InterestList>, so the JSON value must be an array whose elements are handled by
            // the metadata for InterestList.
            var info46 = new JsonPropertyInfoValues<List<InterestList>>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(TallyConnector.Core.Models.Masters.Ledger),
                Converter = null
            };

            // The getter returns the list reference itself. Serialization walks whatever items the
            // Ledger's list holds at that moment, and a null list is written as null or skipped
            // according to the ignore setting.
            info46.Getter = static obj => ((TallyConnector.Core.Models.Masters.Ledger)obj).InterestList;

            // This block-bodied setter, with its trailing return, does the same as the one-line
            // setters: it replaces the whole list reference with the newly deserialized list.
            // Items already in the old list are not merged in. An empty JSON array yields an empty
            // list, and JSON null stores null.
            info46.Setter = static (obj, value) =>
            {
                ((TallyConnector.Core.Models.Masters.Ledger)obj).InterestList = value!;

                return;
            };

            info46.IgnoreCondition = null;
            info46.HasJsonInclude = false;
            info46.IsExtensionData = false;
            info46.NumberHandling = null;
            info46.PropertyName = "InterestList";
            info46.JsonPropertyName = null;

            // Creating metadata for List<InterestList> relies on the options being able to supply
            // type information for both the list and its element type, because no converter is
            // given here.
            JsonPropertyInfo propertyInfo46 = JsonMetadataServices.CreatePropertyInfo<List<InterestList>>(options, info46);
            properties[46] = propertyInfo46;

            var info47 = new JsonPropertyInfoValues<TallyYesNo>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(TallyConnector.Core.Models.Masters.Ledger),
                Converter = null
            };

            // ForPayroll is another TallyYesNo entry, handled the same way as slot 5.
            info47.Getter = static obj => ((TallyConnector.Core.Models.Masters.Ledger)obj).ForPayroll;
            info47.Setter = static (obj, value) => ((TallyConnector.Core.Models.Masters.Ledger)obj).ForPayroll = value;
            info47.IgnoreCondition = null;
            info47.HasJsonInclude = false;
            info47.IsExtensionData = false;
            info47.NumberHandling = null;
            info47.PropertyName = "ForPayroll";
            info47.JsonPropertyName = null;

            JsonPropertyInfo propertyInfo47 = JsonMetadataServices.CreatePropertyInfo<TallyYesNo>(options, info47);
            properties[47] = propertyInfo47;

            var info48 = new JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(TallyConnector.Core.Models.Masters.Ledger),
                Converter = null
            };

            // Description and Notes (next slot) are free-text strings stored exactly as received,
            // including empty strings.
            info48.Getter = static obj => ((TallyConnector.Core.Models.Masters.Ledger)obj).Description;
            info48.Setter = static (obj, value) => ((TallyConnector.Core.Models.Masters.Ledger)obj).Description = value!;
            info48.IgnoreCondition = null;
            info48.HasJsonInclude = false;
            info48.IsExtensionData = false;
            info48.NumberHandling = null;
            info48.PropertyName = "Description";
            info48.JsonPropertyName = null;

            JsonPropertyInfo propertyInfo48 = JsonMetadataServices.CreatePropertyInfo<string>(options, info48);
            properties[48] = propertyInfo48;

            var info49 = new JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(TallyConnector.Core.Models.Masters.Ledger),
                Converter = null
            };

            info49.Getter = static obj => ((TallyConnector.Core.Models.Masters.Ledger)obj).Notes;
            info49.Setter = static (obj, value) => ((TallyConnector.Core.Models.Masters.Ledger)obj).Notes = value!;
            info49.IgnoreCondition = null;
            info49.HasJsonInclude = false;
            info49.IsExtensionData = false;
            info49.NumberHandling = null;
            info49.PropertyName = "Notes";
            info49.JsonPropertyName = null;

            JsonPropertyInfo propertyInfo49 = JsonMetadataServices.CreatePropertyInfo<string>(options, info49);
            properties[49] = propertyInfo49;

            // FAddress, of type HAddress, is always ignored and has no accessors. No address
            // object is ever written under this key, and an "FAddress" key in input JSON is not
            // bound.
            var info50 = new JsonPropertyInfoValues<HAddress>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(TallyConnector.Core.Models.Masters.Ledger),
                Converter = null,
                Getter = null,
                Setter = null,
                IgnoreCondition = JsonIgnoreCondition.Always,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "FAddress",
                JsonPropertyName = null
            };

            JsonPropertyInfo propertyInfo50 = JsonMetadataServices.CreatePropertyInfo<HAddress>(options, info50);
            properties[50] = propertyInfo50;

            // LanguageNameList is always ignored as well. Its list type is described only so that
            // the slot is filled; no list is read or written through it.
            var info51 = new JsonPropertyInfoValues<List<LanguageNameList>>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(TallyConnector.Core.Models.Masters.Ledger),
                Converter = null,
                Getter = null,
                Setter = null,
                IgnoreCondition = JsonIgnoreCondition.Always,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "LanguageNameList",
                JsonPropertyName = null
            };

            JsonPropertyInfo propertyInfo51 = JsonMetadataServices.CreatePropertyInfo<List<LanguageNameList>>(options, info51);
            properties[51] = propertyInfo51;

            var info52 = new JsonPropertyInfoValues<List<MultiAddress>>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(TallyConnector.Core.Models.Masters.Ledger),
                Converter = null
            };

            // MultipleAddresses is the JSON-visible address list. Unlike FAddress at slot 50, it
            // has a getter and setter, so it appears in output and is filled from input.
            info52.Getter = static obj => ((TallyConnector.Core.Models.Masters.Ledger)obj).MultipleAddresses;

            // As with InterestList, the incoming list replaces the existing one outright.
            // Deserializing an array of two MultiAddress items leaves exactly those two in the
            // property, whatever was there before.
            info52.Setter = static (obj, value) =>
            {
                ((TallyConnector.Core.Models.Masters.Ledger)obj).MultipleAddresses = value!;

                return;
            };

            info52.IgnoreCondition = null;
            info52.HasJsonInclude = false;
            info52.IsExtensionData = false;
            info52.NumberHandling = null;
            info52.PropertyName = "MultipleAddresses";
            info52.JsonPropertyName = null;

            JsonPropertyInfo propertyInfo52 = JsonMetadataServices.CreatePropertyInfo<List<MultiAddress>>(options, info52);
            properties[52] = propertyInfo52;

            // The element type shares its name with the Ledger property it fills. Writing the full
            // namespace makes it clear the type is meant, both here and in the matching
            // CreatePropertyInfo call.
            var info53 = new JsonPropertyInfoValues<List<TallyConnector.Core.Models.Masters.ClosingBalances>>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(TallyConnector.Core.Models.Masters.Ledger),
                Converter = null
            };

            // The getter hands back the Ledger's own ClosingBalances list. Serialization writes
            // its current items in list order.
            info53.Getter = static obj => ((TallyConnector.Core.Models.Masters.Ledger)obj).ClosingBalances;

            // The setter stores the deserialized list reference. An empty JSON array gives an
            // empty list rather than null.
            info53.Setter = static (obj, value) =>
            {
                ((TallyConnector.Core.Models.Masters.Ledger)obj).ClosingBalances = value!;

                return;
            };

            info53.IgnoreCondition = null;
            info53.HasJsonInclude = false;
            info53.IsExtensionData = false;
            info53.NumberHandling = null;
            info53.PropertyName = "ClosingBalances";
            info53.JsonPropertyName = null;

            // The full namespace is repeated on the type argument so that it matches the record's
            // type parameter exactly.
            JsonPropertyInfo propertyInfo53 = JsonMetadataServices.CreatePropertyInfo<List<TallyConnector.Core.Models.Masters.ClosingBalances>>(options, info53);
            properties[53] = propertyInfo53;

            var info54 = new JsonPropertyInfoValues<List<GSTDetail>>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(TallyConnector.Core.Models.Masters.Ledger),
                Converter = null
            };

            // GSTDetails takes a JSON array of GSTDetail objects. Each element is converted with
            // the GSTDetail metadata that the options resolve.
            info54.Getter = static obj => ((TallyConnector.Core.Models.Masters.Ledger)obj).GSTDetails;

            info54.Setter = static (obj, value) =>
            {
                ((TallyConnector.Core.Models.Masters.Ledger)obj).GSTDetails = value!;

                return;
            };

            info54.IgnoreCondition = null;
            info54.HasJsonInclude = false;
            info54.IsExtensionData = false;
            info54.NumberHandling = null;
            info54.PropertyName = "GSTDetails";
            info54.JsonPropertyName = null;

            JsonPropertyInfo propertyInfo54 = JsonMetadataServices.CreatePropertyInfo<List<GSTDetail>>(options, info54);
            properties[54] = propertyInfo54;

            var info55 = new JsonPropertyInfoValues<List<LedgerGSTRegistrationDetails>>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(TallyConnector.Core.Models.Masters.Ledger),
                Converter = null
            };

            info55.Getter = static obj => ((TallyConnector.Core.Models.Masters.Ledger)obj).LedgerGSTRegistrationDetails;

            // The property and its element type both carry the name LedgerGSTRegistrationDetails.
            // Here the property receives the whole deserialized
            // List<LedgerGSTRegistrationDetails>, replacing any earlier list.
            info55.Setter = static (obj, value) =>
            {
                ((TallyConnector.Core.Models.Masters.Ledger)obj).LedgerGSTRegistrationDetails = value!;

                return;
            };

            info55.IgnoreCondition = null;
            info55.HasJsonInclude = false;
            info55.IsExtensionData = false;
            info55.NumberHandling = null;
            info55.PropertyName = "LedgerGSTRegistrationDetails";
            info55.JsonPropertyName = null;

            JsonPropertyInfo propertyInfo55 = JsonMetadataServices.CreatePropertyInfo<List<LedgerGSTRegistrationDetails>>(options, info55);
            properties[55] = propertyInfo55;

            var info56 = new JsonPropertyInfoValues<TallyYesNo>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(TallyConnector.Core.Models.Masters.Ledger),
                Converter = null
            };

            // CanDelete is the last of Ledger's own public members and the last TallyYesNo entry
            // in the list.
            info56.Getter = static obj => ((TallyConnector.Core.Models.Masters.Ledger)obj).CanDelete;
            info56.Setter = static (obj, value) => ((TallyConnector.Core.Models.Masters.Ledger)obj).CanDelete = value;
            info56.IgnoreCondition = null;
            info56.HasJsonInclude = false;
            info56.IsExtensionData = false;
            info56.NumberHandling = null;
            info56.PropertyName = "CanDelete";
            info56.JsonPropertyName = null;

            JsonPropertyInfo propertyInfo56 = JsonMetadataServices.CreatePropertyInfo<TallyYesNo>(options, info56);
            properties[56] = propertyInfo56;

            // The name member is a non-public field (IsProperty and IsPublic are both false). With
            // no getter and no setter, nothing is written from it and no JSON value is stored into
            // it, even though IgnoreCondition is null. It is a separate member from the public
            // Name at slot 1.
            var info57 = new JsonPropertyInfoValues<string>
            {
                IsProperty = false,
                IsPublic = false,
                IsVirtual = false,
                DeclaringType = typeof(TallyConnector.Core.Models.Masters.Ledger),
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

            // Although it carries no value, the field still gets a JsonPropertyInfo so that slot
            // 57 is filled and the array keeps its fixed layout.
            JsonPropertyInfo propertyInfo57 = JsonMetadataServices.CreatePropertyInfo<string>(options, info57);
            properties[57] = propertyInfo57;

            // _Currency is the non-public field that sits beside the public Currency property at
            // slot 7. Like slot 57 it has no accessors, so JSON values for currency flow only
            // through Currency.
            var info58 = new JsonPropertyInfoValues<string>
            {
                IsProperty = false,
                IsPublic = false,
                IsVirtual = false,
                DeclaringType = typeof(TallyConnector.Core.Models.Masters.Ledger),
                Converter = null,
                Getter = null,
                Setter = null,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "_Currency",
                JsonPropertyName = null
            };

            JsonPropertyInfo propertyInfo58 = JsonMetadataServices.CreatePropertyInfo<string>(options, info58);
            properties[58] = propertyInfo58;

            // From here on the declaring type is BasicTallyObject, not Ledger. These entries
            // belong to Ledger's list yet cast the instance to BasicTallyObject, so they serve
            // members a Ledger carries from that class.
            var info59 = new JsonPropertyInfoValues<int?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(TallyConnector.Core.Models.BasicTallyObject),
                Converter = null
            };

            // MasterId is an int?. For example, JSON 42 stores 42 and null stores null, while
            // 3000000000 (beyond int's range) or 1.5 fails with an exception rather than being cut
            // down to fit.
            info59.Getter = static obj => ((BasicTallyObject)obj).MasterId;
            info59.Setter = static (obj, value) => ((BasicTallyObject)obj).MasterId = value;
            info59.IgnoreCondition = null;
            info59.HasJsonInclude = false;
            info59.IsExtensionData = false;
            info59.NumberHandling = null;
            info59.PropertyName = "MasterId";
            info59.JsonPropertyName = null;

            JsonPropertyInfo propertyInfo59 = JsonMetadataServices.CreatePropertyInfo<int?>(options, info59);
            properties[59] = propertyInfo59;

            var info60 = new JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(TallyConnector.Core.Models.BasicTallyObject),
                Converter = null
            };

            // GUID is handled as a plain string, so any quoted text is stored as is. Nothing in
            // this metadata checks the value's format.
            info60.Getter = static obj => ((BasicTallyObject)obj).GUID;
            info60.Setter = static (obj, value) => ((BasicTallyObject)obj).GUID = value!;
            info60.IgnoreCondition = null;
            info60.HasJsonInclude = false;
            info60.IsExtensionData = false;
            info60.NumberHandling = null;
            info60.PropertyName = "GUID";
            info60.JsonPropertyName = null;

            JsonPropertyInfo propertyInfo60 = JsonMetadataServices.CreatePropertyInfo<string>(options, info60);
            properties[60] = propertyInfo60;

            var info61 = new JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(TallyConnector.Core.Models.BasicTallyObject),
                Converter = null
            };

            // RemoteId follows the same string pattern and is independent of GUID and MasterId.
            info61.Getter = static obj => ((BasicTallyObject)obj).RemoteId;
            info61.Setter = static (obj, value) => ((BasicTallyObject)obj).RemoteId = value!;
            info61.IgnoreCondition = null;
            info61.HasJsonInclude = false;
            info61.IsExtensionData = false;
            info61.NumberHandling = null;
            info61.PropertyName = "RemoteId";
            info61.JsonPropertyName = null;

            JsonPropertyInfo propertyInfo61 = JsonMetadataServices.CreatePropertyInfo<string>(options, info61);
            properties[61] = propertyInfo61;

            var info62 = new JsonPropertyInfoValues<int?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(TallyConnector.Core.Models.BasicTallyObject),
                Converter = null
            };

            // AlterId is an int? under the same rules as MasterId: whole numbers within int's
            // range, or null, with quoted numbers accepted only if options.NumberHandling allows
            // it.
            info62.Getter = static obj => ((BasicTallyObject)obj).AlterId;
            info62.Setter = static (obj, value) => ((BasicTallyObject)obj).AlterId = value;
            info62.IgnoreCondition = null;
            info62.HasJsonInclude = false;
            info62.IsExtensionData = false;
            info62.NumberHandling = null;
            info62.PropertyName = "AlterId";
            info62.JsonPropertyName = null;

            JsonPropertyInfo propertyInfo62 = JsonMetadataServices.CreatePropertyInfo<int?>(options, info62);
            properties[62] = propertyInfo62;

            // Action here is the model type from TallyConnector.Core.Models, chosen by the alias
            // among the file's using directives, not System.Action. It is declared on TallyXmlJson
            // and always ignored, so no action value appears in JSON.
            var info63 = new JsonPropertyInfoValues<Action>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(TallyConnector.Core.Models.TallyXmlJson),
                Converter = null,
                Getter = null,
                Setter = null,
                IgnoreCondition = JsonIgnoreCondition.Always,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "Action",
                JsonPropertyName = null
            };

            JsonPropertyInfo propertyInfo63 = JsonMetadataServices.CreatePropertyInfo<Action>(options, info63);
            properties[63] = propertyInfo63;

            // OtherFields, declared on TallyBaseObject as an XmlElement array, is always ignored.
            // XML nodes held by a Ledger are neither written to JSON nor filled from it.
            var info64 = new JsonPropertyInfoValues<System.Xml.XmlElement[]>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(TallyConnector.Core.Models.TallyBaseObject),
                Converter = null,
                Getter = null,
                Setter = null,
                IgnoreCondition = JsonIgnoreCondition.Always,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "OtherFields",
                JsonPropertyName = null
            };

            JsonPropertyInfo propertyInfo64 = JsonMetadataServices.CreatePropertyInfo<System.Xml.XmlElement[]>(options, info64);
            properties[64] = propertyInfo64;

            // OtherAttributes, an XmlAttribute array, is always ignored in the same way. Together
            // with slot 64 it is the last of the eight entries that carry no value.
            var info65 = new JsonPropertyInfoValues<System.Xml.XmlAttribute[]>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(TallyConnector.Core.Models.TallyBaseObject),
                Converter = null,
                Getter = null,
                Setter = null,
                IgnoreCondition = JsonIgnoreCondition.Always,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "OtherAttributes",
                JsonPropertyName = null
            };

            JsonPropertyInfo propertyInfo65 = JsonMetadataServices.CreatePropertyInfo<System.Xml.XmlAttribute[]>(options, info65);
            properties[65] = propertyInfo65;

            // Every index from 0 to 65 has been assigned by this point. The array goes back to the
            // caller in the fixed order above, which sets the order of keys in a serialized
            // Ledger.
            return properties;
        }
    }
}
