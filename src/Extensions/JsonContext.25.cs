/*
 * Declares a compile-time System.Text.Json serializer context for the connector's company,
 * currency, accounting, cost-centre, inventory and payroll master models and for vouchers. The
 * JsonSerializable attributes tell the System.Text.Json source generator which types to emit
 * serialization metadata for, and the generator fills in the body of the empty partial class. Most
 * models are listed in four shapes: the single object, List, array and IEnumerable. The generated
 * context only resolves types it was given, so each shape a caller serializes needs its own entry.
 * Code holding this context can pass it, or its generated type-info properties, to JsonSerializer
 * so that no runtime reflection is needed.
 */
using System.Collections.Generic;
using System.Text.Json.Serialization;
using TallyConnector.Core.Converters.XMLConverterHelpers;
using TallyConnector.Core.Models;
using TallyConnector.Core.Models.Masters;
using TallyConnector.Core.Models.Masters.CostCenter;
using TallyConnector.Core.Models.Masters.Inventory;
using TallyConnector.Core.Models.Masters.Payroll;

namespace TallyConnector.Core.Extensions
{
    // The camelCase policy renames every property of every listed type on output and matches that
    // form on input, so a property named ParentName is written as parentName. When a new model or
    // collection shape is added, it needs its own JsonSerializable line here. Serializing an
    // unlisted type through this context fails because no metadata was generated for it. The class
    // is internal, so the context can only be used inside this assembly.
    [JsonSourceGenerationOptions(PropertyNamingPolicy = JsonKnownNamingPolicy.CamelCase)]
    [JsonSerializable(typeof(BaseCompany))]
    [JsonSerializable(typeof(List<BaseCompany>))]
    [JsonSerializable(typeof(BaseCompany[]))]
    [JsonSerializable(typeof(IEnumerable<BaseCompany>))]
    [JsonSerializable(typeof(Company))]
    [JsonSerializable(typeof(List<Company>))]
    [JsonSerializable(typeof(Company[]))]
    [JsonSerializable(typeof(IEnumerable<Company>))]
    [JsonSerializable(typeof(Currency))]
    [JsonSerializable(typeof(List<Currency>))]
    [JsonSerializable(typeof(Currency[]))]
    [JsonSerializable(typeof(IEnumerable<Currency>))]
    [JsonSerializable(typeof(Group))]
    [JsonSerializable(typeof(List<Group>))]
    [JsonSerializable(typeof(Group[]))]
    [JsonSerializable(typeof(IEnumerable<Group>))]
    [JsonSerializable(typeof(Ledger))]
    [JsonSerializable(typeof(List<Ledger>))]
    [JsonSerializable(typeof(Ledger[]))]
    [JsonSerializable(typeof(IEnumerable<Ledger>))]
    [JsonSerializable(typeof(CostCategory))]
    [JsonSerializable(typeof(List<CostCategory>))]
    [JsonSerializable(typeof(CostCategory[]))]
    [JsonSerializable(typeof(IEnumerable<CostCategory>))]
    [JsonSerializable(typeof(CostCentre))]
    [JsonSerializable(typeof(List<CostCentre>))]
    [JsonSerializable(typeof(CostCentre[]))]
    [JsonSerializable(typeof(IEnumerable<CostCentre>))]
    [JsonSerializable(typeof(VoucherType))]
    [JsonSerializable(typeof(List<VoucherType>))]
    [JsonSerializable(typeof(VoucherType[]))]
    [JsonSerializable(typeof(IEnumerable<VoucherType>))]
    [JsonSerializable(typeof(Voucher))]
    [JsonSerializable(typeof(Voucher[]))]
    [JsonSerializable(typeof(List<Voucher>))]
    [JsonSerializable(typeof(IEnumerable<Voucher>))]
    [JsonSerializable(typeof(Unit))]
    [JsonSerializable(typeof(List<Unit>))]
    [JsonSerializable(typeof(Unit[]))]
    [JsonSerializable(typeof(IEnumerable<Unit>))]
    [JsonSerializable(typeof(Godown))]
    [JsonSerializable(typeof(List<Godown>))]
    [JsonSerializable(typeof(Godown[]))]
    [JsonSerializable(typeof(IEnumerable<Godown>))]
    [JsonSerializable(typeof(StockCategory))]
    [JsonSerializable(typeof(List<StockCategory>))]
    [JsonSerializable(typeof(StockCategory[]))]
    [JsonSerializable(typeof(IEnumerable<StockCategory>))]
    [JsonSerializable(typeof(StockGroup))]
    [JsonSerializable(typeof(List<StockGroup>))]
    [JsonSerializable(typeof(StockGroup[]))]
    [JsonSerializable(typeof(IEnumerable<StockGroup>))]
    [JsonSerializable(typeof(StockItem))]
    [JsonSerializable(typeof(List<StockItem>))]
    [JsonSerializable(typeof(StockItem[]))]
    [JsonSerializable(typeof(IEnumerable<StockItem>))]
    [JsonSerializable(typeof(AttendanceType))]
    [JsonSerializable(typeof(List<AttendanceType>))]
    [JsonSerializable(typeof(AttendanceType[]))]
    [JsonSerializable(typeof(IEnumerable<AttendanceType>))]
    [JsonSerializable(typeof(EmployeeGroup[]))]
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
