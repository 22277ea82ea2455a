namespace TallyConnector.Core.Extensions
{
    using global::System;
    using global::System.Text.Json;
    using global::System.Text.Json.Serialization;
    using global::System.Text.Json.Serialization.Metadata;
    using global::TallyConnector.Core.Converters.XMLConverterHelpers;
    using global::TallyConnector.Core.Extensions;
    using global::TallyConnector.Core.Models;
    using global::TallyConnector.Core.Models.Masters;
    using global::TallyConnector.Core.Models.Masters.CostCenter;
    using global::TallyConnector.Core.Models.Masters.Inventory;
    using global::TallyConnector.Core.Models.Masters.Payroll;

    internal partial class JsonContext : global::System.Text.Json.Serialization.JsonSerializerContext, IJsonTypeInfoResolver
    {
        private void VoucherLedgerSerializeHandler(global::System.Text.Json.Utf8JsonWriter writer, global::TallyConnector.Core.Models.VoucherLedger value)
        {
            if (value == null)
            {
                writer.WriteNullValue();
                return;
            }
            writer.WriteStartObject();
            writer.WritePropertyName(PropName_adAllocType);
            global::System.Text.Json.JsonSerializer.Serialize(writer, value.AdAllocType, Default.AdAllocType);
            writer.WritePropertyName(PropName_isPartyLedger);
            global::System.Text.Json.JsonSerializer.Serialize(writer, value.IsPartyLedger, Default.TallyYesNo);
            writer.WriteString(PropName_swiftCode, value.SWIFTCode);
            writer.WritePropertyName(PropName_bankAllocations);
            ListBankAllocationSerializeHandler(writer, value.BankAllocations);
            writer.WritePropertyName(PropName_billAllocations);
            ListBillAllocationsSerializeHandler(writer, value.BillAllocations);
            writer.WritePropertyName(PropName_inventoryAllocations);
            ListInventoryAllocationsSerializeHandler(writer, value.InventoryAllocations);
            writer.WriteNumber(PropName_indexNumber, value.IndexNumber);
            writer.WriteString(PropName_ledgerName, value.LedgerName);
            writer.WriteString(PropName_ledgerId, value.LedgerId);
            writer.WriteString(PropName_ledgerTaxType, value.LedgerTaxType);
            writer.WriteString(PropName_ledgerType, value.LedgerType);
            writer.WritePropertyName(PropName_amount);
            global::System.Text.Json.JsonSerializer.Serialize(writer, value.Amount, Default.TallyAmount);
            writer.WritePropertyName(PropName_costCategoryAllocations);
            ListCostCategoryAllocationsSerializeHandler(writer, value.CostCategoryAllocations);
            writer.WriteEndObject();
        }

        public JsonTypeInfo<global::System.Collections.Generic.List<global::TallyConnector.Core.Models.VoucherLedger>> ListVoucherLedger
        {
            get => _ListVoucherLedger ??= Create_ListVoucherLedger(Options, true);
        }

        private JsonTypeInfo<global::System.Collections.Generic.List<global::TallyConnector.Core.Models.VoucherLedger>> Create_ListVoucherLedger(JsonSerializerOptions options, bool makeReadOnly)
        {
            JsonTypeInfo<global::System.Collections.Generic.List<global::TallyConnector.Core.Models.VoucherLedger>> info;
            JsonConverter runtimeCreatedConverter;
            if (options.Converters.Count > 0 && (runtimeCreatedConverter = GetRuntimeProvidedCustomConverter(options, typeof(global::System.Collections.Generic.List<global::TallyConnector.Core.Models.VoucherLedger>))) != null)
            {
                info = JsonMetadataServices.CreateValueInfo<global::System.Collections.Generic.List<global::TallyConnector.Core.Models.VoucherLedger>>(options, runtimeCreatedConverter);
            }
            else
            {
                JsonCollectionInfoValues<global::System.Collections.Generic.List<global::TallyConnector.Core.Models.VoucherLedger>> collectionInfo = new()
                {
                    ObjectCreator = static () => new global::System.Collections.Generic.List<global::TallyConnector.Core.Models.VoucherLedger>(),
                    NumberHandling = default,
                    SerializeHandler = ListVoucherLedgerSerializeHandler
                };
                info = JsonMetadataServices.CreateListInfo<global::System.Collections.Generic.List<global::TallyConnector.Core.Models.VoucherLedger>, global::TallyConnector.Core.Models.VoucherLedger>(options, collectionInfo);
            }

            if (makeReadOnly)
            {
                info.MakeReadOnly();
            }

            return info;
        }
        private void ListVoucherLedgerSerializeHandler(global::System.Text.Json.Utf8JsonWriter writer, global::System.Collections.Generic.List<global::TallyConnector.Core.Models.VoucherLedger> value)
        {
            if (value == null)
            {
                writer.WriteNullValue();
                return;
            }
            writer.WriteStartArray();
            for (int i = 0; i < value.Count; i++)
            {
                VoucherLedgerSerializeHandler(writer, value[i]);
            }

            writer.WriteEndArray();
        }

        public JsonTypeInfo<global::TallyConnector.Core.Models.BaseVoucherLedger> BaseVoucherLedger
        {
            get => _BaseVoucherLedger ??= Create_BaseVoucherLedger(Options, true);
        }

        private JsonTypeInfo<global::TallyConnector.Core.Models.BaseVoucherLedger> Create_BaseVoucherLedger(JsonSerializerOptions options, bool makeReadOnly)
        {
            JsonTypeInfo<global::TallyConnector.Core.Models.BaseVoucherLedger> info;
            JsonConverter runtimeCreatedConverter;
            if (options.Converters.Count > 0 && (runtimeCreatedConverter = GetRuntimeProvidedCustomConverter(options, typeof(global::TallyConnector.Core.Models.BaseVoucherLedger))) != null)
            {
                info = JsonMetadataServices.CreateValueInfo<global::TallyConnector.Core.Models.BaseVoucherLedger>(options, runtimeCreatedConverter);
            }
            else
            {
                JsonObjectInfoValues<global::TallyConnector.Core.Models.BaseVoucherLedger> objectInfo = new()
                {
                    ObjectCreator = () => new global::TallyConnector.Core.Models.BaseVoucherLedger(),
                    ObjectWithParameterizedConstructorCreator = null,
                    PropertyMetadataInitializer = _ => BaseVoucherLedgerPropInit(options),
                    ConstructorParameterMetadataInitializer = null,
                    NumberHandling = default,
                    SerializeHandler = BaseVoucherLedgerSerializeHandler
                };

                info = JsonMetadataServices.CreateObjectInfo<global::TallyConnector.Core.Models.BaseVoucherLedger>(options, objectInfo);
            }

            if (makeReadOnly)
            {
                info.MakeReadOnly();
            }

            return info;
        }
    }
}
