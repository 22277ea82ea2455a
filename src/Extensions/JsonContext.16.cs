#pragma warning disable

namespace TallyConnector.Core.Extensions
{
    using global::System;
    using global::System.Collections;
    using global::System.Collections.Generic;
    using global::System.Text.Json;
    using global::System.Text.Json.Nodes;
    using global::System.Text.Json.Serialization;
    using global::System.Text.Json.Serialization.Converters;
    using global::System.Text.Json.Serialization.Metadata;
    using global::TallyConnector.Core.Converters;
    using global::TallyConnector.Core.Models;
    using global::TallyConnector.Core.Models.Masters;
    using global::TallyConnector.Core.Models.Masters.CostCenter;
    using global::TallyConnector.Core.Models.Masters.Inventory;
    using global::TallyConnector.Core.Models.Masters.Payroll;
    using global::System.CodeDom.Compiler;

    /// <summary>
    /// Source-generated partial extension of <seealso cref="global::System.Text.Json.Serialization.JsonSerializerContext"/>.
    /// </summary>
    [global::System.Text.Json.Serialization.JsonSourceGenerationOptionsAttribute(PropertyNamingPolicy = global::System.Text.Json.Serialization.JsonKnownNamingPolicy.CamelCase)]

    [global::System.Text.Json.Serialization.JsonSerializableAttribute(typeof(global::TallyConnector.Core.Models.BaseCompany))]
    [global::System.Text.Json.Serialization.JsonSerializableAttribute(typeof(global::TallyConnector.Core.Models.BaseCompany[]))]
    [global::System.Text.Json.Serialization.JsonSerializableAttribute(typeof(global::System.Collections.Generic.List<global::TallyConnector.Core.Models.BaseCompany>))]
    [global::System.Text.Json.Serialization.JsonSerializableAttribute(typeof(global::System.Collections.Generic.IEnumerable<global::TallyConnector.Core.Models.BaseCompany>))]
    [global::System.Text.Json.Serialization.JsonSerializableAttribute(typeof(global::TallyConnector.Core.Models.Company))]
    [global::System.Text.Json.Serialization.JsonSerializableAttribute(typeof(global::TallyConnector.Core.Models.Company[]))]
    [global::System.Text.Json.Serialization.JsonSerializableAttribute(typeof(global::System.Collections.Generic.List<global::TallyConnector.Core.Models.Company>))]
    [global::System.Text.Json.Serialization.JsonSerializableAttribute(typeof(global::System.Collections.Generic.IEnumerable<global::TallyConnector.Core.Models.Company>))]
    [global::System.Text.Json.Serialization.JsonSerializableAttribute(typeof(global::TallyConnector.Core.Models.Masters.Currency))]
    [global::System.Text.Json.Serialization.JsonSerializableAttribute(typeof(global::TallyConnector.Core.Models.Masters.Currency[]))]
    [global::System.Text.Json.Serialization.JsonSerializableAttribute(typeof(global::System.Collections.Generic.List<global::TallyConnector.Core.Models.Masters.Currency>))]
    [global::System.Text.Json.Serialization.JsonSerializableAttribute(typeof(global::System.Collections.Generic.IEnumerable<global::TallyConnector.Core.Models.Masters.Currency>))]
    [global::System.Text.Json.Serialization.JsonSerializableAttribute(typeof(global::TallyConnector.Core.Models.Masters.Group))]
    [global::System.Text.Json.Serialization.JsonSerializableAttribute(typeof(global::TallyConnector.Core.Models.Masters.Group[]))]
    [global::System.Text.Json.Serialization.JsonSerializableAttribute(typeof(global::System.Collections.Generic.List<global::TallyConnector.Core.Models.Masters.Group>))]
    [global::System.Text.Json.Serialization.JsonSerializableAttribute(typeof(global::System.Collections.Generic.IEnumerable<global::TallyConnector.Core.Models.Masters.Group>))]
    [global::System.Text.Json.Serialization.JsonSerializableAttribute(typeof(global::TallyConnector.Core.Models.Masters.Ledger))]
    [global::System.Text.Json.Serialization.JsonSerializableAttribute(typeof(global::TallyConnector.Core.Models.Masters.Ledger[]))]
    [global::System.Text.Json.Serialization.JsonSerializableAttribute(typeof(global::System.Collections.Generic.List<global::TallyConnector.Core.Models.Masters.Ledger>))]
    [global::System.Text.Json.Serialization.JsonSerializableAttribute(typeof(global::System.Collections.Generic.IEnumerable<global::TallyConnector.Core.Models.Masters.Ledger>))]
    [global::System.Text.Json.Serialization.JsonSerializableAttribute(typeof(global::TallyConnector.Core.Models.Masters.CostCenter.CostCategory))]
    [global::System.Text.Json.Serialization.JsonSerializableAttribute(typeof(global::TallyConnector.Core.Models.Masters.CostCenter.CostCategory[]))]
    [global::System.Text.Json.Serialization.JsonSerializableAttribute(typeof(global::System.Collections.Generic.List<global::TallyConnector.Core.Models.Masters.CostCenter.CostCategory>))]
    [global::System.Text.Json.Serialization.JsonSerializableAttribute(typeof(global::System.Collections.Generic.IEnumerable<global::TallyConnector.Core.Models.Masters.CostCenter.CostCategory>))]
    [global::System.Text.Json.Serialization.JsonSerializableAttribute(typeof(global::TallyConnector.Core.Models.Masters.CostCenter.CostCentre))]
    [global::System.Text.Json.Serialization.JsonSerializableAttribute(typeof(global::TallyConnector.Core.Models.Masters.CostCenter.CostCentre[]))]
    [global::System.Text.Json.Serialization.JsonSerializableAttribute(typeof(global::System.Collections.Generic.List<global::TallyConnector.Core.Models.Masters.CostCenter.CostCentre>))]
    [global::System.Text.Json.Serialization.JsonSerializableAttribute(typeof(global::System.Collections.Generic.IEnumerable<global::TallyConnector.Core.Models.Masters.CostCenter.CostCentre>))]
    [global::System.Text.Json.Serialization.JsonSerializableAttribute(typeof(global::TallyConnector.Core.Models.Masters.VoucherType))]
    [global::System.Text.Json.Serialization.JsonSerializableAttribute(typeof(global::TallyConnector.Core.Models.Masters.VoucherType[]))]
    [global::System.Text.Json.Serialization.JsonSerializableAttribute(typeof(global::System.Collections.Generic.List<global::TallyConnector.Core.Models.Masters.VoucherType>))]
    [global::System.Text.Json.Serialization.JsonSerializableAttribute(typeof(global::System.Collections.Generic.IEnumerable<global::TallyConnector.Core.Models.Masters.VoucherType>))]
    [global::System.Text.Json.Serialization.JsonSerializableAttribute(typeof(global::TallyConnector.Core.Models.Voucher))]
    [global::System.Text.Json.Serialization.JsonSerializableAttribute(typeof(global::TallyConnector.Core.Models.Voucher[]))]
    [global::System.Text.Json.Serialization.JsonSerializableAttribute(typeof(global::System.Collections.Generic.List<global::TallyConnector.Core.Models.Voucher>))]
    [global::System.Text.Json.Serialization.JsonSerializableAttribute(typeof(global::System.Collections.Generic.IEnumerable<global::TallyConnector.Core.Models.Voucher>))]
    [global::System.Text.Json.Serialization.JsonSerializableAttribute(typeof(global::TallyConnector.Core.Models.Masters.Inventory.Unit))]
    [global::System.Text.Json.Serialization.JsonSerializableAttribute(typeof(global::TallyConnector.Core.Models.Masters.Inventory.Unit[]))]
    [global::System.Text.Json.Serialization.JsonSerializableAttribute(typeof(global::System.Collections.Generic.List<global::TallyConnector.Core.Models.Masters.Inventory.Unit>))]
    [global::System.Text.Json.Serialization.JsonSerializableAttribute(typeof(global::System.Collections.Generic.IEnumerable<global::TallyConnector.Core.Models.Masters.Inventory.Unit>))]
    [global::System.Text.Json.Serialization.JsonSerializableAttribute(typeof(global::TallyConnector.Core.Models.Masters.Inventory.Godown))]
    [global::System.Text.Json.Serialization.JsonSerializableAttribute(typeof(global::TallyConnector.Core.Models.Masters.Inventory.Godown[]))]
    [global::System.Text.Json.Serialization.JsonSerializableAttribute(typeof(global::System.Collections.Generic.List<global::TallyConnector.Core.Models.Masters.Inventory.Godown>))]
    [global::System.Text.Json.Serialization.JsonSerializableAttribute(typeof(global::System.Collections.Generic.IEnumerable<global::TallyConnector.Core.Models.Masters.Inventory.Godown>))]
    [global::System.Text.Json.Serialization.JsonSerializableAttribute(typeof(global::TallyConnector.Core.Models.Masters.Inventory.StockCategory))]
    [global::System.Text.Json.Serialization.JsonSerializableAttribute(typeof(global::TallyConnector.Core.Models.Masters.Inventory.StockCategory[]))]
    [global::System.Text.Json.Serialization.JsonSerializableAttribute(typeof(global::System.Collections.Generic.List<global::TallyConnector.Core.Models.Masters.Inventory.StockCategory>))]
    [global::System.Text.Json.Serialization.JsonSerializableAttribute(typeof(global::System.Collections.Generic.IEnumerable<global::TallyConnector.Core.Models.Masters.Inventory.StockCategory>))]
    [global::System.Text.Json.Serialization.JsonSerializableAttribute(typeof(global::TallyConnector.Core.Models.Masters.Inventory.StockGroup))]
    [global::System.Text.Json.Serialization.JsonSerializableAttribute(typeof(global::TallyConnector.Core.Models.Masters.Inventory.StockGroup[]))]
    [global::System.Text.Json.Serialization.JsonSerializableAttribute(typeof(global::System.Collections.Generic.List<global::TallyConnector.Core.Models.Masters.Inventory.StockGroup>))]
    [global::System.Text.Json.Serialization.JsonSerializableAttribute(typeof(global::System.Collections.Generic.IEnumerable<global::TallyConnector.Core.Models.Masters.Inventory.StockGroup>))]
    [global::System.Text.Json.Serialization.JsonSerializableAttribute(typeof(global::TallyConnector.Core.Models.Masters.Inventory.StockItem))]
    [global::System.Text.Json.Serialization.JsonSerializableAttribute(typeof(global::TallyConnector.Core.Models.Masters.Inventory.StockItem[]))]
    [global::System.Text.Json.Serialization.JsonSerializableAttribute(typeof(global::System.Collections.Generic.List<global::TallyConnector.Core.Models.Masters.Inventory.StockItem>))]
    [global::System.Text.Json.Serialization.JsonSerializableAttribute(typeof(global::System.Collections.Generic.IEnumerable<global::TallyConnector.Core.Models.Masters.Inventory.StockItem>))]
    [global::System.Text.Json.Serialization.JsonSerializableAttribute(typeof(global::TallyConnector.Core.Models.Masters.Payroll.AttendanceType))]
    [global::System.Text.Json.Serialization.JsonSerializableAttribute(typeof(global::TallyConnector.Core.Models.Masters.Payroll.AttendanceType[]))]
    [global::System.Text.Json.Serialization.JsonSerializableAttribute(typeof(global::System.Collections.Generic.List<global::TallyConnector.Core.Models.Masters.Payroll.AttendanceType>))]
    [global::System.Text.Json.Serialization.JsonSerializableAttribute(typeof(global::System.Collections.Generic.IEnumerable<global::TallyConnector.Core.Models.Masters.Payroll.AttendanceType>))]
    [global::System.Text.Json.Serialization.JsonSerializableAttribute(typeof(global::TallyConnector.Core.Models.Masters.Payroll.EmployeeGroup[]))]
    [global::System.Text.Json.Serialization.JsonSerializableAttribute(typeof(global::TallyConnector.Core.Models.Masters.Payroll.EmployeeGroup[]))]
    [global::System.Text.Json.Serialization.JsonSerializableAttribute(typeof(global::System.Collections.Generic.List<global::TallyConnector.Core.Models.Masters.Payroll.EmployeeGroup>))]
    [global::System.Text.Json.Serialization.JsonSerializableAttribute(typeof(global::System.Collections.Generic.IEnumerable<global::TallyConnector.Core.Models.Masters.Payroll.EmployeeGroup>))]
    [global::System.Text.Json.Serialization.JsonSerializableAttribute(typeof(global::TallyConnector.Core.Models.Masters.Payroll.Employee))]
    [global::System.Text.Json.Serialization.JsonSerializableAttribute(typeof(global::TallyConnector.Core.Models.Masters.Payroll.Employee[]))]
    [global::System.Text.Json.Serialization.JsonSerializableAttribute(typeof(global::System.Collections.Generic.List<global::TallyConnector.Core.Models.Masters.Payroll.Employee>))]
    [global::System.Text.Json.Serialization.JsonSerializableAttribute(typeof(global::System.Collections.Generic.IEnumerable<global::TallyConnector.Core.Models.Masters.Payroll.Employee>))]
    [GeneratedCode("System.Text.Json.SourceGeneration", "7.0.8.27404")]
    internal partial class JsonContext : global::System.Text.Json.Serialization.JsonSerializerContext
    {
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<global::TallyConnector.Core.Models.EwayBillDetail>> _ListEwayBillDetail;
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::TallyConnector.Core.Models.BankTransactionType> _BankTransactionType;
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::TallyConnector.Core.Models.BankAllocation> _BankAllocation;

        public global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::TallyConnector.Core.Models.Action> Action
        {
            get;
        }

        public global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::TallyConnector.Core.Models.EwayBillDetail> EwayBillDetail
        {
            get;
        }

        public global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<global::TallyConnector.Core.Models.EwayBillDetail>> ListEwayBillDetail
        {
            get
            {
                return _ListEwayBillDetail ?? (_ListEwayBillDetail = Create_ListEwayBillDetail(Options, makeReadOnly: true));
            }
        }

        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<global::TallyConnector.Core.Models.EwayBillDetail>> Create_ListEwayBillDetail(global::System.Text.Json.JsonSerializerOptions options, bool makeReadOnly)
        {
            global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<global::TallyConnector.Core.Models.EwayBillDetail>> jsonTypeInfo = null;
            global::System.Text.Json.Serialization.JsonConverter converter;
            if (options.Converters.Count > 0 && (converter = GetRuntimeProvidedCustomConverter(options, typeof(global::System.Collections.Generic.List<global::TallyConnector.Core.Models.EwayBillDetail>))) != null)
            {
                jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateValueInfo<global::System.Collections.Generic.List<global::TallyConnector.Core.Models.EwayBillDetail>>(options, converter);
            }
            else
            {
                global::System.Text.Json.Serialization.Metadata.JsonCollectionInfoValues<global::System.Collections.Generic.List<global::TallyConnector.Core.Models.EwayBillDetail>> values = new global::System.Text.Json.Serialization.Metadata.JsonCollectionInfoValues<global::System.Collections.Generic.List<global::TallyConnector.Core.Models.EwayBillDetail>>
                {
                    ObjectCreator = () => new global::System.Collections.Generic.List<global::TallyConnector.Core.Models.EwayBillDetail>(),
                    NumberHandling = global::System.Text.Json.Serialization.JsonNumberHandling.Strict,
                    SerializeHandler = ListEwayBillDetailSerializeHandler
                };
                jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateListInfo<global::System.Collections.Generic.List<global::TallyConnector.Core.Models.EwayBillDetail>, global::TallyConnector.Core.Models.EwayBillDetail>(options, values);
            }

            if (makeReadOnly)
            {
                jsonTypeInfo.MakeReadOnly();
            }

            return jsonTypeInfo;
        }

        private void ListEwayBillDetailSerializeHandler(global::System.Text.Json.Utf8JsonWriter writer, global::System.Collections.Generic.List<global::TallyConnector.Core.Models.EwayBillDetail> value)
        {
            if (value == null)
            {
                writer.WriteNullValue();
                return;
            }

            writer.WriteStartArray();
            for (int i = 0; i < value.Count; i++)
            {
                EwayBillDetailSerializeHandler(writer, value[i]);
            }

            writer.WriteEndArray();
        }

        public global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::TallyConnector.Core.Models.BankTransactionType> BankTransactionType
        {
            get
            {
                return _BankTransactionType ?? (_BankTransactionType = Create_BankTransactionType(Options, makeReadOnly: true));
            }
        }

        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::TallyConnector.Core.Models.BankTransactionType> Create_BankTransactionType(global::System.Text.Json.JsonSerializerOptions options, bool makeReadOnly)
        {
            global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::TallyConnector.Core.Models.BankTransactionType> jsonTypeInfo = null;
            global::System.Text.Json.Serialization.JsonConverter converter;
            if (options.Converters.Count > 0 && (converter = GetRuntimeProvidedCustomConverter(options, typeof(global::TallyConnector.Core.Models.BankTransactionType))) != null)
            {
                jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateValueInfo<global::TallyConnector.Core.Models.BankTransactionType>(options, converter);
            }
            else
            {
                jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateValueInfo<global::TallyConnector.Core.Models.BankTransactionType>(options, global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.GetEnumConverter<global::TallyConnector.Core.Models.BankTransactionType>(options));
            }

            if (makeReadOnly)
            {
                jsonTypeInfo.MakeReadOnly();
            }

            return jsonTypeInfo;
        }

        public global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::TallyConnector.Core.Models.BankAllocation> BankAllocation
        {
            get
            {
                return _BankAllocation ?? (_BankAllocation = Create_BankAllocation(Options, makeReadOnly: true));
            }
        }

        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::TallyConnector.Core.Models.BankAllocation> Create_BankAllocation(global::System.Text.Json.JsonSerializerOptions options, bool makeReadOnly)
        {
            global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::TallyConnector.Core.Models.BankAllocation> jsonTypeInfo = null;
            global::System.Text.Json.Serialization.JsonConverter converter;
            if (options.Converters.Count > 0 && (converter = GetRuntimeProvidedCustomConverter(options, typeof(global::TallyConnector.Core.Models.BankAllocation))) != null)
            {
                jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateValueInfo<global::TallyConnector.Core.Models.BankAllocation>(options, converter);
            }
            else
            {
                global::System.Text.Json.Serialization.Metadata.JsonObjectInfoValues<global::TallyConnector.Core.Models.BankAllocation> objectInfo = new global::System.Text.Json.Serialization.Metadata.JsonObjectInfoValues<global::TallyConnector.Core.Models.BankAllocation>
                {
                    ObjectCreator = () => new global::TallyConnector.Core.Models.BankAllocation(),
                    ObjectWithParameterizedConstructorCreator = null,
                    PropertyMetadataInitializer = (_) => BankAllocationPropInit(options),
                    ConstructorParameterMetadataInitializer = null,
                    NumberHandling = global::System.Text.Json.Serialization.JsonNumberHandling.Strict,
                    SerializeHandler = BankAllocationSerializeHandler
                };
                jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateObjectInfo<global::TallyConnector.Core.Models.BankAllocation>(options, objectInfo);
            }

            if (makeReadOnly)
            {
                jsonTypeInfo.MakeReadOnly();
            }

            return jsonTypeInfo;
        }
    }
}
