/*
 * Writes and describes JSON for GST detail records, lists of them, a nullable GST registration
 * type and ledger GST registration details, as part of a partial serializer context. Each public
 * metadata property builds its type's contract on first access and caches it. The builders prefer
 * a converter registered at runtime in the options and otherwise describe the type themselves. The
 * list writer calls the single-record writer once per element. The record writer hands nested
 * values to other metadata of this context and hands its state-wise list to a sibling list writer.
 */
using System;
using System.Collections.Generic;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Text.Json.Serialization.Metadata;

#nullable disable

namespace TallyConnector.Core.Extensions
{
    internal partial class JsonContext : global::System.Text.Json.Serialization.JsonSerializerContext, global::System.Text.Json.Serialization.Metadata.IJsonTypeInfoResolver
    {
        /// <summary>
        /// Writes one GSTDetail as a JSON object whose members follow this fixed order, so the
        /// output order changes only if these lines are reordered.
        /// </summary>
        private void GSTDetailSerializeHandler(global::System.Text.Json.Utf8JsonWriter writer, global::TallyConnector.Core.Models.GSTDetail value)
        {
            // A null record becomes a JSON null, which lets the list writer below emit null array
            // slots without its own check.
            if (value == null)
            {
                writer.WriteNullValue();
                return;
            }

            // The start and end object calls must stay paired; an early exit between them would
            // leave the writer in an open object.
            writer.WriteStartObject();
            writer.WritePropertyName(PropName_applicableFrom);
            // The date goes through the context's Default TallyDate metadata, so any converter
            // that metadata carries shapes its JSON instead of a plain string.
            global::System.Text.Json.JsonSerializer.Serialize<global::TallyConnector.Core.Converters.XMLConverterHelpers.TallyDate>(writer, value.ApplicableFrom, Default.TallyDate);
            writer.WriteString(PropName_calculationType, value.CalculationType);
            writer.WriteString(PropName_hsnCode, value.HSNCode);
            writer.WriteString(PropName_hsnDescription, value.HSNDescription);
            writer.WriteString(PropName_hsnMasterName, value.HSNMasterName);
            writer.WritePropertyName(PropName_isNonGSTGoods);
            // The three other yes/no flags below reuse this same TallyYesNo metadata, so they all
            // serialize in one shape.
            global::System.Text.Json.JsonSerializer.Serialize<global::TallyConnector.Core.Converters.XMLConverterHelpers.TallyYesNo>(writer, value.IsNonGSTGoods, Default.TallyYesNo);
            writer.WritePropertyName(PropName_taxability);
            // The taxability enum is written through its own metadata rather than as a raw number
            // or string chosen here.
            global::System.Text.Json.JsonSerializer.Serialize<global::TallyConnector.Core.Models.GSTTaxabilityType>(writer, value.Taxability, Default.GSTTaxabilityType);
            writer.WriteString(PropName_sourceOfGSTDetails, value.SourceOfGSTDetails);
            writer.WritePropertyName(PropName_isReverseChargeApplicable);
            global::System.Text.Json.JsonSerializer.Serialize<global::TallyConnector.Core.Converters.XMLConverterHelpers.TallyYesNo>(writer, value.IsReverseChargeApplicable, Default.TallyYesNo);
            writer.WritePropertyName(PropName_isInEligibleforITC);
            global::System.Text.Json.JsonSerializer.Serialize<global::TallyConnector.Core.Converters.XMLConverterHelpers.TallyYesNo>(writer, value.IsInEligibleforITC, Default.TallyYesNo);
            writer.WritePropertyName(PropName_includeExpForSlabCalc);
            global::System.Text.Json.JsonSerializer.Serialize<global::TallyConnector.Core.Converters.XMLConverterHelpers.TallyYesNo>(writer, value.IncludeExpForSlabCalc, Default.TallyYesNo);
            writer.WritePropertyName(PropName_stateWiseDetails);
            // The property name is already written, so the sibling handler must write exactly one
            // value: an array or null.
            this.ListStateWiseDetailSerializeHandler(writer, value.StateWiseDetails);
            writer.WriteEndObject();
        }

        /// <summary>
        /// Defines the source generated JSON serialization contract metadata for a given type.
        /// </summary>
        public global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<global::TallyConnector.Core.Models.GSTDetail>> ListGSTDetail
        {
            // Built on first read and then reused through the backing field, so later reads skip
            // the converter lookup and setup.
            get => _ListGSTDetail ?? (_ListGSTDetail = Create_ListGSTDetail(Options, makeReadOnly: true)); }

        /// <summary>
        /// Builds list metadata from the given options; when makeReadOnly is true the result is
        /// frozen before it is returned.
        /// </summary>
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<global::TallyConnector.Core.Models.GSTDetail>> Create_ListGSTDetail(global::System.Text.Json.JsonSerializerOptions options, bool makeReadOnly)
        {
            global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<global::TallyConnector.Core.Models.GSTDetail>> info;
            global::System.Text.Json.Serialization.JsonConverter customConverter = null;
            // The converter lookup runs only when the options contain converters, so with an empty
            // collection this step is skipped.
            if (options.Converters.Count > 0)
            {
                customConverter = GetRuntimeProvidedCustomConverter(options, typeof(global::System.Collections.Generic.List<global::TallyConnector.Core.Models.GSTDetail>));
            }

            // A converter found at runtime takes over the whole list, and the element-by-element
            // handler below is not attached.
            if (customConverter != null)
            {
                info = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateValueInfo<global::System.Collections.Generic.List<global::TallyConnector.Core.Models.GSTDetail>>(options, customConverter);
            }
            else
            {
                var listInfo = new global::System.Text.Json.Serialization.Metadata.JsonCollectionInfoValues<global::System.Collections.Generic.List<global::TallyConnector.Core.Models.GSTDetail>>
                {
                    // The static creator gives deserialization an empty list to fill; it captures
                    // no state.
                    ObjectCreator = static () => new global::System.Collections.Generic.List<global::TallyConnector.Core.Models.GSTDetail>(),
                    NumberHandling = default,
                    SerializeHandler = ListGSTDetailSerializeHandler,
                };

                // The list metadata names GSTDetail as its element type, so elements are resolved
                // through that type's own contract.
                info = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateListInfo<global::System.Collections.Generic.List<global::TallyConnector.Core.Models.GSTDetail>, global::TallyConnector.Core.Models.GSTDetail>(options, listInfo);
            }

            // Once frozen, the JsonTypeInfo can no longer be changed; callers that need to adjust
            // it would pass false.
            if (makeReadOnly)
            {
                info.MakeReadOnly();
            }

            return info;
        }

        /// <summary>
        /// Writes the list as a JSON array in index order; for example, a list of two records gives
        /// an array of two objects, and a list holding one null gives an array containing null.
        /// </summary>
        private void ListGSTDetailSerializeHandler(global::System.Text.Json.Utf8JsonWriter writer, global::System.Collections.Generic.List<global::TallyConnector.Core.Models.GSTDetail> value)
        {
            if (value == null)
            {
                writer.WriteNullValue();
                return;
            }

            // An empty list still produces an empty array, while a null list returns before this
            // line and produces null.
            writer.WriteStartArray();

            for (int i = 0; i < value.Count; i++)
            {
                // Each element goes to the record writer, which handles null elements itself.
                GSTDetailSerializeHandler(writer, value[i]);
            }

            writer.WriteEndArray();
        }

        /// <summary>
        /// Defines the source generated JSON serialization contract metadata for a given type.
        /// </summary>
        public global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Nullable<global::TallyConnector.Core.Models.GSTRegistrationType>> NullableGSTRegistrationType
        {
            // Same lazy build-and-cache pattern as the list property above, keyed to its own
            // backing field.
            get => _NullableGSTRegistrationType ?? (_NullableGSTRegistrationType = Create_NullableGSTRegistrationType(Options, makeReadOnly: true)); }

        /// <summary>
        /// Follows the same runtime-converter check as the list builder; only the fallback branch
        /// differs.
        /// </summary>
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Nullable<global::TallyConnector.Core.Models.GSTRegistrationType>> Create_NullableGSTRegistrationType(global::System.Text.Json.JsonSerializerOptions options, bool makeReadOnly)
        {
            global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Nullable<global::TallyConnector.Core.Models.GSTRegistrationType>> info;
            global::System.Text.Json.Serialization.JsonConverter customConverter = null;
            if (options.Converters.Count > 0)
            {
                customConverter = GetRuntimeProvidedCustomConverter(options, typeof(global::System.Nullable<global::TallyConnector.Core.Models.GSTRegistrationType>));
            }

            if (customConverter != null)
            {
                info = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateValueInfo<global::System.Nullable<global::TallyConnector.Core.Models.GSTRegistrationType>>(options, customConverter);
            }
            else
            {
                // Without a runtime converter, the library's nullable converter wraps the
                // converter for the underlying enum, so a missing value reads and writes as JSON
                // null and a present one uses the enum's converter.
                info = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateValueInfo<global::System.Nullable<global::TallyConnector.Core.Models.GSTRegistrationType>>(options, global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.GetNullableConverter<global::TallyConnector.Core.Models.GSTRegistrationType>(options));
            }

            if (makeReadOnly)
            {
                info.MakeReadOnly();
            }

            return info;
        }

        /// <summary>
        /// Defines the source generated JSON serialization contract metadata for a given type.
        /// </summary>
        public global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::TallyConnector.Core.Models.LedgerGSTRegistrationDetails> LedgerGSTRegistrationDetails
        {
            // Built once on first access and stored, so every later caller gets the same frozen
            // instance.
            get => _LedgerGSTRegistrationDetails ?? (_LedgerGSTRegistrationDetails = Create_LedgerGSTRegistrationDetails(Options, makeReadOnly: true)); }

        /// <summary>
        /// Builds object metadata for the ledger registration details, using the same converter
        /// precedence and freeze step as the other builders.
        /// </summary>
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::TallyConnector.Core.Models.LedgerGSTRegistrationDetails> Create_LedgerGSTRegistrationDetails(global::System.Text.Json.JsonSerializerOptions options, bool makeReadOnly)
        {
            global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::TallyConnector.Core.Models.LedgerGSTRegistrationDetails> info;
            global::System.Text.Json.Serialization.JsonConverter customConverter = null;
            if (options.Converters.Count > 0)
            {
                customConverter = GetRuntimeProvidedCustomConverter(options, typeof(global::TallyConnector.Core.Models.LedgerGSTRegistrationDetails));
            }

            if (customConverter != null)
            {
                info = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateValueInfo<global::TallyConnector.Core.Models.LedgerGSTRegistrationDetails>(options, customConverter);
            }
            else
            {
                // Without a runtime converter, the object is described by a parameterless creator,
                // a lazy property list and a direct writer.
                var objectInfo = new global::System.Text.Json.Serialization.Metadata.JsonObjectInfoValues<global::TallyConnector.Core.Models.LedgerGSTRegistrationDetails>
                {
                    ObjectCreator = static () => new global::TallyConnector.Core.Models.LedgerGSTRegistrationDetails(),
                    ObjectWithParameterizedConstructorCreator = null,
                    PropertyMetadataInitializer = _ => LedgerGSTRegistrationDetailsPropInit(options),
                    ConstructorParameterMetadataInitializer = null,
                    NumberHandling = default,
                    SerializeHandler = LedgerGSTRegistrationDetailsSerializeHandler
                };

                // The library combines the options and the values above into the final object
                // contract.
                info = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateObjectInfo<global::TallyConnector.Core.Models.LedgerGSTRegistrationDetails>(options, objectInfo);
            }

            if (makeReadOnly)
            {
                info.MakeReadOnly();
            }

            return info;
        }
    }
}
