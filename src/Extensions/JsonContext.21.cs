/*
 * Declares a compile-time System.Text.Json serialization context for the company, accounting,
 * cost-centre, inventory and payroll model types. The System.Text.Json source generator reads the
 * attributes on the partial class and emits the metadata, so the class body stays empty. Most
 * models are registered as a single object, an IEnumerable, a List and an array. Callers can pass
 * the generated type info, such as JsonContext.Default, to JsonSerializer instead of relying on
 * runtime reflection.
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
    // The camelCase policy changes every generated property name, so a property Name is written
    // and read as "name". Each collection shape is listed separately because a call that passes,
    // for example, List<Ledger> as its root type needs metadata for that exact closed type. The
    // single-object entry alone does not provide it. A new model, or a new collection shape,
    // therefore needs its own attribute line before it can be serialized through this context. The
    // class stays internal, so only this assembly can use the generated metadata.
    [JsonSourceGenerationOptions(PropertyNamingPolicy = JsonKnownNamingPolicy.CamelCase)]
    [JsonSerializable(typeof(BaseCompany))]
    [JsonSerializable(typeof(IEnumerable<BaseCompany>))]
    [JsonSerializable(typeof(List<BaseCompany>))]
    [JsonSerializable(typeof(BaseCompany[]))]

    [JsonSerializable(typeof(Company))]
    [JsonSerializable(typeof(IEnumerable<Company>))]
    [JsonSerializable(typeof(List<Company>))]
    [JsonSerializable(typeof(Company[]))]

    [JsonSerializable(typeof(Currency))]
    [JsonSerializable(typeof(IEnumerable<Currency>))]
    [JsonSerializable(typeof(List<Currency>))]
    [JsonSerializable(typeof(Currency[]))]

    [JsonSerializable(typeof(Group))]
    [JsonSerializable(typeof(IEnumerable<Group>))]
    [JsonSerializable(typeof(List<Group>))]
    [JsonSerializable(typeof(Group[]))]

    [JsonSerializable(typeof(Ledger))]
    [JsonSerializable(typeof(IEnumerable<Ledger>))]
    [JsonSerializable(typeof(List<Ledger>))]
    [JsonSerializable(typeof(Ledger[]))]

    [JsonSerializable(typeof(CostCategory))]
    [JsonSerializable(typeof(IEnumerable<CostCategory>))]
    [JsonSerializable(typeof(List<CostCategory>))]
    [JsonSerializable(typeof(CostCategory[]))]

    [JsonSerializable(typeof(CostCentre))]
    [JsonSerializable(typeof(IEnumerable<CostCentre>))]
    [JsonSerializable(typeof(List<CostCentre>))]
    [JsonSerializable(typeof(CostCentre[]))]

    [JsonSerializable(typeof(VoucherType))]
    [JsonSerializable(typeof(IEnumerable<VoucherType>))]
    [JsonSerializable(typeof(List<VoucherType>))]
    [JsonSerializable(typeof(VoucherType[]))]

    [JsonSerializable(typeof(Voucher))]
    [JsonSerializable(typeof(IEnumerable<Voucher>))]
    [JsonSerializable(typeof(List<Voucher>))]
    [JsonSerializable(typeof(Voucher[]))]

    [JsonSerializable(typeof(Unit))]
    [JsonSerializable(typeof(IEnumerable<Unit>))]
    [JsonSerializable(typeof(List<Unit>))]
    [JsonSerializable(typeof(Unit[]))]

    [JsonSerializable(typeof(Godown))]
    [JsonSerializable(typeof(IEnumerable<Godown>))]
    [JsonSerializable(typeof(List<Godown>))]
    [JsonSerializable(typeof(Godown[]))]

    [JsonSerializable(typeof(StockCategory))]
    [JsonSerializable(typeof(IEnumerable<StockCategory>))]
    [JsonSerializable(typeof(List<StockCategory>))]
    [JsonSerializable(typeof(StockCategory[]))]

    [JsonSerializable(typeof(StockGroup))]
    [JsonSerializable(typeof(IEnumerable<StockGroup>))]
    [JsonSerializable(typeof(List<StockGroup>))]
    [JsonSerializable(typeof(StockGroup[]))]

    [JsonSerializable(typeof(StockItem))]
    [JsonSerializable(typeof(IEnumerable<StockItem>))]
    [JsonSerializable(typeof(List<StockItem>))]
    [JsonSerializable(typeof(StockItem[]))]

    [JsonSerializable(typeof(AttendanceType))]
    [JsonSerializable(typeof(IEnumerable<AttendanceType>))]
    [JsonSerializable(typeof(List<AttendanceType>))]
    [JsonSerializable(typeof(AttendanceType[]))]

    [JsonSerializable(typeof(EmployeeGroup[]))]
    [JsonSerializable(typeof(EmployeeGroup[]))]
    [JsonSerializable(typeof(List<EmployeeGroup>))]
    [JsonSerializable(typeof(IEnumerable<EmployeeGroup>))]

    [JsonSerializable(typeof(Employee))]
    [JsonSerializable(typeof(IEnumerable<Employee>))]
    [JsonSerializable(typeof(List<Employee>))]
    [JsonSerializable(typeof(Employee[]))]
    internal partial class JsonContext : JsonSerializerContext
    {
    }
}
