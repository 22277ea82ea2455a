/*
 * Supplies System.Text.Json type metadata and direct write routines for the Ledger master, for its
 * array, List and IEnumerable forms, and for the CostCategory master, all within the JsonContext
 * serializer context. Each public JsonTypeInfo property builds its metadata once through a
 * matching Create_ method, passing the context's Options, and keeps the result in a backing field.
 * Each Create_ method uses a converter registered on the options when one exists, and otherwise
 * describes the type and registers a serialize handler. The three collection handlers each write a
 * JSON array by calling LedgerSerializeHandler for every element. That method writes every Ledger
 * member in a fixed order and hands typed values to the context's Default type infos.
 */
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
    partial class JsonContext : JsonSerializerContext, IJsonTypeInfoResolver
    {
        /// <summary>
        /// Writes one Ledger as a JSON object whose keys come from the PropName_ values, in exactly
        /// the order listed below, so key order follows this method and not the class layout. Plain
        /// strings go straight to the writer. Every other member is serialized through a
        /// JsonTypeInfo on Default so that its own representation applies. The array, List and
        /// IEnumerable handlers below all call this method for each element.
        /// </summary>
        private void LedgerSerializeHandler(global::System.Text.Json.Utf8JsonWriter writer, global::TallyConnector.Core.Models.Masters.Ledger value)
        {
            // A null ledger becomes the JSON literal null rather than an empty object, so a
            // collection holding a null entry comes out as, for example, [{...}, null].
            if (value == null)
            {
                writer.WriteNullValue();
                return;
            }

            // Every write below must fall between this start and the matching WriteEndObject;
            // leaving the method early after this point would leave the object open on the writer.
            writer.WriteStartObject();

            // WriteString with a null string writes JSON null for that key, so a ledger without a
            // name still produces "name": null rather than dropping the key; every string member
            // below follows the same rule.
            writer.WriteString(PropName_name, value.Name);
            writer.WriteString(PropName_group, value.Group);
            writer.WriteString(PropName_groupId, value.GroupId);
            writer.WriteString(PropName_alias, value.Alias);
            // WritePropertyName leaves the writer expecting exactly one value, which the following
            // Serialize call supplies; moving or removing either line of such a pair breaks the
            // JSON structure for every key after it.
            writer.WritePropertyName(PropName_isDeemedPositive);
            // The TallyYesNo type info decides how this flag is written, and the same info is
            // reused for each flag below, so changing its converter changes all of them together.
            global::System.Text.Json.JsonSerializer.Serialize(writer, value.IsDeemedPositive, Default.TallyYesNo);
            writer.WritePropertyName(PropName_openingBal);
            // OpeningBal goes through the TallyAmount type info rather than a plain number write,
            // so its output form is governed by that info's converter.
            global::System.Text.Json.JsonSerializer.Serialize(writer, value.OpeningBal, Default.TallyAmount);
            writer.WriteString(PropName_currency, value.Currency);
            writer.WriteString(PropName_currencyId, value.CurrencyId);
            writer.WritePropertyName(PropName_taxType);
            global::System.Text.Json.JsonSerializer.Serialize(writer, value.TaxType, Default.TaxType);
            writer.WritePropertyName(PropName_gstTaxType);
            // GSTTaxType, RateofTax, GSTPartyType, MasterId and AlterId use nullable type infos,
            // so a missing value is written as null under its key instead of the key being
            // omitted.
            global::System.Text.Json.JsonSerializer.Serialize(writer, value.GSTTaxType, Default.NullableGSTTaxType);
            writer.WritePropertyName(PropName_rateofTax);
            global::System.Text.Json.JsonSerializer.Serialize(writer, value.RateofTax, Default.NullableDouble);
            writer.WritePropertyName(PropName_isBillwise);
            global::System.Text.Json.JsonSerializer.Serialize(writer, value.IsBillwise, Default.TallyYesNo);
            // CreditPeriod, and CreditLimit a few lines below, are written as JSON strings, not
            // numbers.
            writer.WriteString(PropName_creditPeriod, value.CreditPeriod);
            writer.WritePropertyName(PropName_isCreditCheck);
            global::System.Text.Json.JsonSerializer.Serialize(writer, value.IsCreditCheck, Default.TallyYesNo);
            writer.WriteString(PropName_creditLimit, value.CreditLimit);
            writer.WriteString(PropName_mailingName, value.MailingName);
            writer.WriteString(PropName_address, value.Address);
            writer.WriteString(PropName_country, value.Country);
            writer.WriteString(PropName_state, value.State);
            writer.WriteString(PropName_pinCode, value.PinCode);
            writer.WriteString(PropName_contactPerson, value.ContactPerson);
            writer.WriteString(PropName_landlineNo, value.LandlineNo);
            writer.WriteString(PropName_mobileNo, value.MobileNo);
            writer.WriteString(PropName_faxNo, value.FaxNo);
            writer.WriteString(PropName_email, value.Email);
            writer.WriteString(PropName_emailcc, value.Emailcc);
            writer.WriteString(PropName_website, value.Website);
            writer.WriteString(PropName_panNumber, value.PANNumber);
            writer.WritePropertyName(PropName_gstRegistrationType);
            global::System.Text.Json.JsonSerializer.Serialize(writer, value.GSTRegistrationType, Default.GSTRegistrationType);
            writer.WritePropertyName(PropName_isOtherTerritoryAssessee);
            global::System.Text.Json.JsonSerializer.Serialize(writer, value.IsOtherTerritoryAssessee, Default.TallyYesNo);
            writer.WriteString(PropName_gstin, value.GSTIN);
            writer.WritePropertyName(PropName_isECommerceOperator);
            global::System.Text.Json.JsonSerializer.Serialize(writer, value.IsECommerceOperator, Default.TallyYesNo);
            writer.WritePropertyName(PropName_deemedExport);
            global::System.Text.Json.JsonSerializer.Serialize(writer, value.DeemedExport, Default.TallyYesNo);
            writer.WritePropertyName(PropName_gstPartyType);
            global::System.Text.Json.JsonSerializer.Serialize(writer, value.GSTPartyType, Default.NullableGSTPartyType);
            writer.WritePropertyName(PropName_isTransporter);
            global::System.Text.Json.JsonSerializer.Serialize(writer, value.IsTransporter, Default.TallyYesNo);
            writer.WriteString(PropName_transporterID, value.TransporterID);
            writer.WritePropertyName(PropName_affectStock);
            global::System.Text.Json.JsonSerializer.Serialize(writer, value.AffectStock, Default.TallyYesNo);
            writer.WritePropertyName(PropName_isCostCenter);
            global::System.Text.Json.JsonSerializer.Serialize(writer, value.IsCostCenter, Default.TallyYesNo);
            writer.WritePropertyName(PropName_isRevenue);
            global::System.Text.Json.JsonSerializer.Serialize(writer, value.IsRevenue, Default.TallyYesNo);
            writer.WritePropertyName(PropName_isInterestOn);
            global::System.Text.Json.JsonSerializer.Serialize(writer, value.IsInterestOn, Default.TallyYesNo);
            writer.WritePropertyName(PropName_isInterestOnBillWise);
            global::System.Text.Json.JsonSerializer.Serialize(writer, value.IsInterestOnBillWise, Default.TallyYesNo);
            writer.WritePropertyName(PropName_overrideInterest);
            global::System.Text.Json.JsonSerializer.Serialize(writer, value.OverrideInterest, Default.TallyYesNo);
            writer.WritePropertyName(PropName_overrideAdvanceInterest);
            global::System.Text.Json.JsonSerializer.Serialize(writer, value.OverrideAdvanceInterest, Default.TallyYesNo);
            writer.WritePropertyName(PropName_interestIncludeForAmountsAdded);
            global::System.Text.Json.JsonSerializer.Serialize(writer, value.InterestIncludeForAmountsAdded, Default.TallyYesNo);
            writer.WritePropertyName(PropName_interestIncludeForAmountsDeducted);
            global::System.Text.Json.JsonSerializer.Serialize(writer, value.InterestIncludeForAmountsDeducted, Default.TallyYesNo);
            // Nested collections are written by calling the context's own list handlers directly
            // rather than going through JsonSerializer, so the whole ledger is emitted on one
            // writer path.
            writer.WritePropertyName(PropName_interestList);
            ListInterestListSerializeHandler(writer, value.InterestList);
            writer.WritePropertyName(PropName_forPayroll);
            global::System.Text.Json.JsonSerializer.Serialize(writer, value.ForPayroll, Default.TallyYesNo);
            writer.WriteString(PropName_description, value.Description);
            writer.WriteString(PropName_notes, value.Notes);
            writer.WritePropertyName(PropName_multipleAddresses);
            ListMultiAddressSerializeHandler(writer, value.MultipleAddresses);
            writer.WritePropertyName(PropName_closingBalances);
            ListClosingBalancesSerializeHandler(writer, value.ClosingBalances);
            writer.WritePropertyName(PropName_gstDetails);
            ListGSTDetailSerializeHandler(writer, value.GSTDetails);
            writer.WritePropertyName(PropName_ledgerGSTRegistrationDetails);
            ListLedgerGSTRegistrationDetailsSerializeHandler(writer, value.LedgerGSTRegistrationDetails);
            writer.WritePropertyName(PropName_canDelete);
            global::System.Text.Json.JsonSerializer.Serialize(writer, value.CanDelete, Default.TallyYesNo);
            writer.WritePropertyName(PropName_masterId);
            // With NullableInt32 for both MasterId and AlterId, a ledger with no identifiers yet
            // still carries both keys, each set to null.
            global::System.Text.Json.JsonSerializer.Serialize(writer, value.MasterId, Default.NullableInt32);
            writer.WriteString(PropName_guid, value.GUID);
            writer.WriteString(PropName_remoteId, value.RemoteId);
            writer.WritePropertyName(PropName_alterId);
            global::System.Text.Json.JsonSerializer.Serialize(writer, value.AlterId, Default.NullableInt32);

            // Closes the object opened by WriteStartObject; nothing may be written for this ledger
            // after it.
            writer.WriteEndObject();



        }
        /// <summary>
        /// Metadata for Ledger[] is built lazily: the first read calls Create_LedgerArray with the
        /// context's Options and stores the result in _LedgerArray, and later reads return that
        /// stored instance. The stored object is made read-only, so it cannot be altered after
        /// first use.
        /// </summary>
        public global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::TallyConnector.Core.Models.Masters.Ledger[]> LedgerArray
        {
            get => _LedgerArray ?? (_LedgerArray = Create_LedgerArray(Options, makeReadOnly: true));
        }

        /// <summary>
        /// Chooses between a converter supplied through the options and the built-in array
        /// handling. The options argument is used as given, and makeReadOnly controls whether the
        /// result is frozen before it is returned.
        /// </summary>
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::TallyConnector.Core.Models.Masters.Ledger[]> Create_LedgerArray(global::System.Text.Json.JsonSerializerOptions options, bool makeReadOnly)
        {
            global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::TallyConnector.Core.Models.Masters.Ledger[]> info = null;
            // The converter lookup is skipped when no converters are registered, because it could
            // not find one; in that case the else branch builds the same collection metadata
            // directly.
            if (options.Converters.Count > 0)
            {
                // If a converter registered on the options claims Ledger[], it takes precedence
                // over the handler defined in this file.
                global::System.Text.Json.Serialization.JsonConverter runtimeProvidedConverter = GetRuntimeProvidedCustomConverter(options, typeof(global::TallyConnector.Core.Models.Masters.Ledger[]));
                if (runtimeProvidedConverter != null)
                {
                    // CreateValueInfo treats Ledger[] as an opaque value, so reading and writing
                    // it is left entirely to that converter.
                    info = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateValueInfo<global::TallyConnector.Core.Models.Masters.Ledger[]>(options, runtimeProvidedConverter);
                }
                else
                {
                    // ObjectCreator is null because the library builds arrays itself instead of
                    // filling an empty instance. NumberHandling 0 is JsonNumberHandling.Strict,
                    // the default number handling. SerializeHandler points at the array writer
                    // below.
                    global::System.Text.Json.Serialization.Metadata.JsonCollectionInfoValues<global::TallyConnector.Core.Models.Masters.Ledger[]> collectionInfo = new()
                    {
                        ObjectCreator = null,
                        NumberHandling = (global::System.Text.Json.Serialization.JsonNumberHandling)0,
                        SerializeHandler = LedgerArraySerializeHandler
                    };

                    info = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateArrayInfo<global::TallyConnector.Core.Models.Masters.Ledger>(options, collectionInfo);
                }
            }
            else
            {
                // Same description as the fallback branch above; the two must stay identical, or
                // behavior would depend on whether any converter happens to be registered.
                global::System.Text.Json.Serialization.Metadata.JsonCollectionInfoValues<global::TallyConnector.Core.Models.Masters.Ledger[]> collectionInfo = new()
                {
                    ObjectCreator = null,
                    NumberHandling = (global::System.Text.Json.Serialization.JsonNumberHandling)0,
                    SerializeHandler = LedgerArraySerializeHandler
                };

                info = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateArrayInfo<global::TallyConnector.Core.Models.Masters.Ledger>(options, collectionInfo);
            }

            // Freezing prevents later changes to the metadata; the cached public properties always
            // pass true.
            if (makeReadOnly)
            {
                ((global::System.Text.Json.Serialization.Metadata.JsonTypeInfo)info).MakeReadOnly();
            }
            return info;
        }

        /// <summary>
        /// Writes a Ledger[] as a JSON array with one object per element, in index order, by
        /// calling LedgerSerializeHandler for each. A null array writes null, and an empty array
        /// writes [].
        /// </summary>
        private void LedgerArraySerializeHandler(global::System.Text.Json.Utf8JsonWriter writer, global::TallyConnector.Core.Models.Masters.Ledger[] value)
        {
            if (value == null)
            {
                writer.WriteNullValue();
                return;
            }

            writer.WriteStartArray();
            foreach (global::TallyConnector.Core.Models.Masters.Ledger element in value)
            {
                LedgerSerializeHandler(writer, element);
            }
            writer.WriteEndArray();
        }

        /// <summary>
        /// Metadata for List&lt;Ledger&gt; is built once through Create_ListLedger and held in
        /// _ListLedger, following the same lazy pattern as LedgerArray.
        /// </summary>
        public global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<global::TallyConnector.Core.Models.Masters.Ledger>> ListLedger
        {
            get => _ListLedger ?? (_ListLedger = Create_ListLedger(Options, makeReadOnly: true));
        }

        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<global::TallyConnector.Core.Models.Masters.Ledger>> Create_ListLedger(global::System.Text.Json.JsonSerializerOptions options, bool makeReadOnly)
        {
            global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<global::TallyConnector.Core.Models.Masters.Ledger>> info = null;
            if (options.Converters.Count > 0)
            {
                global::System.Text.Json.Serialization.JsonConverter runtimeProvidedConverter = GetRuntimeProvidedCustomConverter(options, typeof(global::System.Collections.Generic.List<global::TallyConnector.Core.Models.Masters.Ledger>));
                if (runtimeProvidedConverter != null)
                {
                    info = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateValueInfo<global::System.Collections.Generic.List<global::TallyConnector.Core.Models.Masters.Ledger>>(options, runtimeProvidedConverter);
                }
                else
                {
                    // Unlike the array case, ObjectCreator supplies a new empty List<Ledger>,
                    // which gives reading a list to add elements to.
                    global::System.Text.Json.Serialization.Metadata.JsonCollectionInfoValues<global::System.Collections.Generic.List<global::TallyConnector.Core.Models.Masters.Ledger>> collectionInfo = new()
                    {
                        ObjectCreator = () => new global::System.Collections.Generic.List<global::TallyConnector.Core.Models.Masters.Ledger>(),
                        NumberHandling = (global::System.Text.Json.Serialization.JsonNumberHandling)0,
                        SerializeHandler = ListLedgerSerializeHandler
                    };

                    // CreateListInfo takes both the list type and the element type, so the library
                    // knows what each element is.
                    info = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateListInfo<global::System.Collections.Generic.List<global::TallyConnector.Core.Models.Masters.Ledger>, global::TallyConnector.Core.Models.Masters.Ledger>(options, collectionInfo);
                }
            }
            else
            {
                global::System.Text.Json.Serialization.Metadata.JsonCollectionInfoValues<global::System.Collections.Generic.List<global::TallyConnector.Core.Models.Masters.Ledger>> collectionInfo = new()
                {
                    ObjectCreator = () => new global::System.Collections.Generic.List<global::TallyConnector.Core.Models.Masters.Ledger>(),
                    NumberHandling = (global::System.Text.Json.Serialization.JsonNumberHandling)0,
                    SerializeHandler = ListLedgerSerializeHandler
                };

                info = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateListInfo<global::System.Collections.Generic.List<global::TallyConnector.Core.Models.Masters.Ledger>, global::TallyConnector.Core.Models.Masters.Ledger>(options, collectionInfo);
            }

            if (makeReadOnly)
            {
                ((global::System.Text.Json.Serialization.Metadata.JsonTypeInfo)info).MakeReadOnly();
            }
            return info;
        }

        /// <summary>
        /// Produces the same output as the array handler: null gives null, and otherwise the ledger
        /// objects are written between [ and ] in list order.
        /// </summary>
        private void ListLedgerSerializeHandler(global::System.Text.Json.Utf8JsonWriter writer, global::System.Collections.Generic.List<global::TallyConnector.Core.Models.Masters.Ledger> value)
        {
            if (value == null)
            {
                writer.WriteNullValue();
                return;
            }

            writer.WriteStartArray();
            foreach (global::TallyConnector.Core.Models.Masters.Ledger element in value)
            {
                LedgerSerializeHandler(writer, element);
            }
            writer.WriteEndArray();
        }

        /// <summary>
        /// Metadata for IEnumerable&lt;Ledger&gt; is built once through Create_IEnumerableLedger
        /// and held in _IEnumerableLedger.
        /// </summary>
        public global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.IEnumerable<global::TallyConnector.Core.Models.Masters.Ledger>> IEnumerableLedger
        {
            get => _IEnumerableLedger ?? (_IEnumerableLedger = Create_IEnumerableLedger(Options, makeReadOnly: true));
        }

        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.IEnumerable<global::TallyConnector.Core.Models.Masters.Ledger>> Create_IEnumerableLedger(global::System.Text.Json.JsonSerializerOptions options, bool makeReadOnly)
        {
            global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.IEnumerable<global::TallyConnector.Core.Models.Masters.Ledger>> info = null;
            if (options.Converters.Count > 0)
            {
                global::System.Text.Json.Serialization.JsonConverter runtimeProvidedConverter = GetRuntimeProvidedCustomConverter(options, typeof(global::System.Collections.Generic.IEnumerable<global::TallyConnector.Core.Models.Masters.Ledger>));
                if (runtimeProvidedConverter != null)
                {
                    info = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateValueInfo<global::System.Collections.Generic.IEnumerable<global::TallyConnector.Core.Models.Masters.Ledger>>(options, runtimeProvidedConverter);
                }
                else
                {
                    // ObjectCreator is null because an interface type cannot be instantiated
                    // directly; the element type is still passed to CreateIEnumerableInfo below.
                    global::System.Text.Json.Serialization.Metadata.JsonCollectionInfoValues<global::System.Collections.Generic.IEnumerable<global::TallyConnector.Core.Models.Masters.Ledger>> collectionInfo = new()
                    {
                        ObjectCreator = null,
                        NumberHandling = (global::System.Text.Json.Serialization.JsonNumberHandling)0,
                        SerializeHandler = IEnumerableLedgerSerializeHandler
                    };

                    info = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateIEnumerableInfo<global::System.Collections.Generic.IEnumerable<global::TallyConnector.Core.Models.Masters.Ledger>, global::TallyConnector.Core.Models.Masters.Ledger>(options, collectionInfo);
                }
            }
            else
            {
                global::System.Text.Json.Serialization.Metadata.JsonCollectionInfoValues<global::System.Collections.Generic.IEnumerable<global::TallyConnector.Core.Models.Masters.Ledger>> collectionInfo = new()
                {
                    ObjectCreator = null,
                    NumberHandling = (global::System.Text.Json.Serialization.JsonNumberHandling)0,
                    SerializeHandler = IEnumerableLedgerSerializeHandler
                };

                info = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateIEnumerableInfo<global::System.Collections.Generic.IEnumerable<global::TallyConnector.Core.Models.Masters.Ledger>, global::TallyConnector.Core.Models.Masters.Ledger>(options, collectionInfo);
            }

            if (makeReadOnly)
            {
                ((global::System.Text.Json.Serialization.Metadata.JsonTypeInfo)info).MakeReadOnly();
            }
            return info;
        }

        /// <summary>
        /// Enumerates the sequence once and writes each ledger in enumeration order, so a lazily
        /// produced sequence is evaluated here, while the array is being written.
        /// </summary>
        private void IEnumerableLedgerSerializeHandler(global::System.Text.Json.Utf8JsonWriter writer, global::System.Collections.Generic.IEnumerable<global::TallyConnector.Core.Models.Masters.Ledger> value)
        {
            if (value == null)
            {
                writer.WriteNullValue();
                return;
            }

            writer.WriteStartArray();
            foreach (global::TallyConnector.Core.Models.Masters.Ledger element in value)
            {
                LedgerSerializeHandler(writer, element);
            }
            writer.WriteEndArray();
        }

        /// <summary>
        /// Metadata for CostCategory is built on first read through Create_CostCategory and stored
        /// in _CostCategory.
        /// </summary>
        public global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::TallyConnector.Core.Models.Masters.CostCenter.CostCategory> CostCategory
        {
            get => _CostCategory ?? (_CostCategory = Create_CostCategory(Options, makeReadOnly: true));
        }

        /// <summary>
        /// Builds object metadata rather than collection metadata: a creator, property metadata and
        /// a serialize handler. As with the collections, a converter found on the options overrides
        /// all of these.
        /// </summary>
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::TallyConnector.Core.Models.Masters.CostCenter.CostCategory> Create_CostCategory(global::System.Text.Json.JsonSerializerOptions options, bool makeReadOnly)
        {
            global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::TallyConnector.Core.Models.Masters.CostCenter.CostCategory> info = null;
            if (options.Converters.Count > 0)
            {
                global::System.Text.Json.Serialization.JsonConverter runtimeProvidedConverter = GetRuntimeProvidedCustomConverter(options, typeof(global::TallyConnector.Core.Models.Masters.CostCenter.CostCategory));
                if (runtimeProvidedConverter != null)
                {
                    info = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateValueInfo<global::TallyConnector.Core.Models.Masters.CostCenter.CostCategory>(options, runtimeProvidedConverter);
                }
                else
                {
                    // ObjectCreator calls the parameterless constructor, so no
                    // constructor-parameter metadata is needed and both parameterized fields are
                    // null. PropertyMetadataInitializer ignores its argument and calls
                    // CostCategoryPropInit with the options captured from this method, so the
                    // property list is built only when the library asks for it.
                    global::System.Text.Json.Serialization.Metadata.JsonObjectInfoValues<global::TallyConnector.Core.Models.Masters.CostCenter.CostCategory> objectInfo = new()
                    {
                        ObjectCreator = static () => new global::TallyConnector.Core.Models.Masters.CostCenter.CostCategory(),
                        ObjectWithParameterizedConstructorCreator = null,
                        PropertyMetadataInitializer = _ => CostCategoryPropInit(options),
                        ConstructorParameterMetadataInitializer = null,
                        NumberHandling = (global::System.Text.Json.Serialization.JsonNumberHandling)0,
                        SerializeHandler = CostCategorySerializeHandler
                    };

                    info = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateObjectInfo<global::TallyConnector.Core.Models.Masters.CostCenter.CostCategory>(options, objectInfo);
                }
            }
            else
            {
                // Mirrors the object description in the converter branch for options that have no
                // converters; both descriptions must stay in step.
                global::System.Text.Json.Serialization.Metadata.JsonObjectInfoValues<global::TallyConnector.Core.Models.Masters.CostCenter.CostCategory> objectInfo = new()
                {
                    ObjectCreator = static () => new global::TallyConnector.Core.Models.Masters.CostCenter.CostCategory(),
                    ObjectWithParameterizedConstructorCreator = null,
                    PropertyMetadataInitializer = _ => CostCategoryPropInit(options),
                    ConstructorParameterMetadataInitializer = null,
                    NumberHandling = (global::System.Text.Json.Serialization.JsonNumberHandling)0,
                    SerializeHandler = CostCategorySerializeHandler
                };

                // CreateObjectInfo combines these values into the JsonTypeInfo that is frozen,
                // when requested, and then returned.
                info = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateObjectInfo<global::TallyConnector.Core.Models.Masters.CostCenter.CostCategory>(options, objectInfo);
            }

            if (makeReadOnly)
            {
                ((global::System.Text.Json.Serialization.Metadata.JsonTypeInfo)info).MakeReadOnly();
            }
            return info;
        }
    }
}
