/*
 * Defines a System.Text.Json source-generated serializer context for the connector's company,
 * accounting, inventory, cost centre and payroll models. The JsonSerializable attributes list the
 * exact types, with separate entries for a model alone, as IEnumerable, as List and as an array.
 * At compile time the generator fills in the empty partial class with serialization metadata for
 * those listed types only. Callers pass this context, or one of its generated type-info
 * properties, to JsonSerializer so that conversion uses the generated code instead of runtime
 * reflection.
 */
using System.Collections.Generic;
using System.Text.Json.Serialization;
using TallyConnector.Core.Models;
using TallyConnector.Core.Models.Masters;
using TallyConnector.Core.Models.Masters.CostCenter;
using TallyConnector.Core.Models.Masters.Inventory;
using TallyConnector.Core.Models.Masters.Payroll;

namespace TallyConnector.Core.Extensions
{
    // The camel-case policy changes only the first letter of each JSON property name, so a
    // property named PartyName would be written and read as partyName. Each collection shape needs
    // its own entry because the generator has no metadata for a shape that is not listed. For
    // example, Ledger, List<Ledger> and Ledger[] are all registered, but any other collection of
    // Ledger is not. Serializing an unlisted shape through this context fails at runtime rather
    // than falling back to reflection.
    [JsonSourceGenerationOptions(PropertyNamingPolicy = JsonKnownNamingPolicy.CamelCase)]
    [JsonSerializable(typeof(IEnumerable<BaseCompany>))]
    [JsonSerializable(typeof(IEnumerable<Company>))]
    [JsonSerializable(typeof(IEnumerable<Currency>))]
    [JsonSerializable(typeof(IEnumerable<Group>))]
    [JsonSerializable(typeof(IEnumerable<Ledger>))]
    [JsonSerializable(typeof(IEnumerable<CostCategory>))]
    [JsonSerializable(typeof(IEnumerable<CostCentre>))]
    [JsonSerializable(typeof(IEnumerable<VoucherType>))]
    [JsonSerializable(typeof(IEnumerable<Voucher>))]
    [JsonSerializable(typeof(IEnumerable<Unit>))]
    [JsonSerializable(typeof(IEnumerable<Godown>))]
    [JsonSerializable(typeof(IEnumerable<StockCategory>))]
    [JsonSerializable(typeof(IEnumerable<StockGroup>))]
    [JsonSerializable(typeof(IEnumerable<StockItem>))]
    [JsonSerializable(typeof(IEnumerable<AttendanceType>))]
    [JsonSerializable(typeof(IEnumerable<EmployeeGroup>))]
    [JsonSerializable(typeof(IEnumerable<Employee>))]
    [JsonSerializable(typeof(BaseCompany))]
    [JsonSerializable(typeof(Company))]
    [JsonSerializable(typeof(Currency))]
    [JsonSerializable(typeof(Group))]
    [JsonSerializable(typeof(Ledger))]
    [JsonSerializable(typeof(CostCategory))]
    [JsonSerializable(typeof(CostCentre))]
    [JsonSerializable(typeof(VoucherType))]
    [JsonSerializable(typeof(Voucher))]
    [JsonSerializable(typeof(Unit))]
    [JsonSerializable(typeof(Godown))]
    [JsonSerializable(typeof(StockCategory))]
    [JsonSerializable(typeof(StockGroup))]
    [JsonSerializable(typeof(StockItem))]
    [JsonSerializable(typeof(AttendanceType))]
    [JsonSerializable(typeof(EmployeeGroup[]))]
    [JsonSerializable(typeof(EmployeeGroup[]))]
    [JsonSerializable(typeof(Employee))]
    [JsonSerializable(typeof(BaseCompany[]))]
    [JsonSerializable(typeof(List<BaseCompany>))]
    [JsonSerializable(typeof(List<Company>))]
    [JsonSerializable(typeof(Company[]))]
    [JsonSerializable(typeof(List<Currency>))]
    [JsonSerializable(typeof(Currency[]))]
    [JsonSerializable(typeof(List<Group>))]
    [JsonSerializable(typeof(Group[]))]
    [JsonSerializable(typeof(List<Ledger>))]
    [JsonSerializable(typeof(Ledger[]))]
    [JsonSerializable(typeof(List<CostCategory>))]
    [JsonSerializable(typeof(CostCategory[]))]
    [JsonSerializable(typeof(List<CostCentre>))]
    [JsonSerializable(typeof(CostCentre[]))]
    [JsonSerializable(typeof(List<VoucherType>))]
    [JsonSerializable(typeof(VoucherType[]))]
    [JsonSerializable(typeof(List<Voucher>))]
    [JsonSerializable(typeof(Voucher[]))]
    [JsonSerializable(typeof(List<Unit>))]
    [JsonSerializable(typeof(Unit[]))]
    [JsonSerializable(typeof(List<Godown>))]
    [JsonSerializable(typeof(Godown[]))]
    [JsonSerializable(typeof(List<StockCategory>))]
    [JsonSerializable(typeof(StockCategory[]))]
    [JsonSerializable(typeof(List<StockGroup>))]
    [JsonSerializable(typeof(StockGroup[]))]
    [JsonSerializable(typeof(List<StockItem>))]
    [JsonSerializable(typeof(StockItem[]))]
    [JsonSerializable(typeof(List<AttendanceType>))]
    [JsonSerializable(typeof(AttendanceType[]))]
    [JsonSerializable(typeof(List<EmployeeGroup>))]
    [JsonSerializable(typeof(List<Employee>))]
    [JsonSerializable(typeof(Employee[]))]
    internal partial class JsonContext : JsonSerializerContext
    {
    }
}
