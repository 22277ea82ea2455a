/*
 * Builds System.Text.Json serialization metadata at compile time for the connector's company,
 * master, voucher, inventory and payroll models, so they can be read and written without runtime
 * reflection. Most models are registered in four shapes: the single object, an array, a List and
 * an IEnumerable. Callers pass this context, or the static Default instance the generator adds, to
 * JsonSerializer together with one of these shapes. The class body is empty because the source
 * generator fills in the partial class with the type metadata.
 */
using System.Collections.Generic;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace TallyConnector.Core.Extensions
{
    // The camel-case policy applies to every type generated in this context, for both writing and
    // reading. For example, a property named LedgerName is written as ledgerName. No
    // PropertyNameCaseInsensitive option is set, so it keeps its default of false and reading
    // matches names case-sensitively: incoming JSON that uses LedgerName would leave that property
    // unset. Metadata is looked up by the exact declared type. A variable typed IEnumerable of a
    // model therefore needs its own entry, separate from the List and array entries. A type with
    // no attribute below has no metadata here, so serializing it through this context fails
    // instead of falling back to reflection.
    [JsonSourceGenerationOptions(PropertyNamingPolicy = JsonKnownNamingPolicy.CamelCase)]
    [JsonSerializable(typeof(Models.BaseCompany))]
    [JsonSerializable(typeof(Models.BaseCompany[]))]
    [JsonSerializable(typeof(List<Models.BaseCompany>))]
    [JsonSerializable(typeof(IEnumerable<Models.BaseCompany>))]
    [JsonSerializable(typeof(Models.Company))]
    [JsonSerializable(typeof(Models.Company[]))]
    [JsonSerializable(typeof(List<Models.Company>))]
    [JsonSerializable(typeof(IEnumerable<Models.Company>))]
    [JsonSerializable(typeof(Models.Masters.Currency))]
    [JsonSerializable(typeof(Models.Masters.Currency[]))]
    [JsonSerializable(typeof(List<Models.Masters.Currency>))]
    [JsonSerializable(typeof(IEnumerable<Models.Masters.Currency>))]
    [JsonSerializable(typeof(Models.Masters.Group))]
    [JsonSerializable(typeof(Models.Masters.Group[]))]
    [JsonSerializable(typeof(List<Models.Masters.Group>))]
    [JsonSerializable(typeof(IEnumerable<Models.Masters.Group>))]
    [JsonSerializable(typeof(Models.Masters.Ledger))]
    [JsonSerializable(typeof(Models.Masters.Ledger[]))]
    [JsonSerializable(typeof(List<Models.Masters.Ledger>))]
    [JsonSerializable(typeof(IEnumerable<Models.Masters.Ledger>))]
    [JsonSerializable(typeof(Models.Masters.CostCenter.CostCategory))]
    [JsonSerializable(typeof(Models.Masters.CostCenter.CostCategory[]))]
    [JsonSerializable(typeof(List<Models.Masters.CostCenter.CostCategory>))]
    [JsonSerializable(typeof(IEnumerable<Models.Masters.CostCenter.CostCategory>))]
    [JsonSerializable(typeof(Models.Masters.CostCenter.CostCentre))]
    [JsonSerializable(typeof(Models.Masters.CostCenter.CostCentre[]))]
    [JsonSerializable(typeof(List<Models.Masters.CostCenter.CostCentre>))]
    [JsonSerializable(typeof(IEnumerable<Models.Masters.CostCenter.CostCentre>))]
    [JsonSerializable(typeof(Models.Masters.VoucherType))]
    [JsonSerializable(typeof(Models.Masters.VoucherType[]))]
    [JsonSerializable(typeof(List<Models.Masters.VoucherType>))]
    [JsonSerializable(typeof(IEnumerable<Models.Masters.VoucherType>))]
    [JsonSerializable(typeof(Models.Voucher))]
    [JsonSerializable(typeof(Models.Voucher[]))]
    [JsonSerializable(typeof(List<Models.Voucher>))]
    [JsonSerializable(typeof(IEnumerable<Models.Voucher>))]
    [JsonSerializable(typeof(Models.Masters.Inventory.Unit))]
    [JsonSerializable(typeof(Models.Masters.Inventory.Unit[]))]
    [JsonSerializable(typeof(List<Models.Masters.Inventory.Unit>))]
    [JsonSerializable(typeof(IEnumerable<Models.Masters.Inventory.Unit>))]
    [JsonSerializable(typeof(Models.Masters.Inventory.Godown))]
    [JsonSerializable(typeof(Models.Masters.Inventory.Godown[]))]
    [JsonSerializable(typeof(List<Models.Masters.Inventory.Godown>))]
    [JsonSerializable(typeof(IEnumerable<Models.Masters.Inventory.Godown>))]
    [JsonSerializable(typeof(Models.Masters.Inventory.StockCategory))]
    [JsonSerializable(typeof(Models.Masters.Inventory.StockCategory[]))]
    [JsonSerializable(typeof(List<Models.Masters.Inventory.StockCategory>))]
    [JsonSerializable(typeof(IEnumerable<Models.Masters.Inventory.StockCategory>))]
    [JsonSerializable(typeof(Models.Masters.Inventory.StockGroup))]
    [JsonSerializable(typeof(Models.Masters.Inventory.StockGroup[]))]
    [JsonSerializable(typeof(List<Models.Masters.Inventory.StockGroup>))]
    [JsonSerializable(typeof(IEnumerable<Models.Masters.Inventory.StockGroup>))]
    [JsonSerializable(typeof(Models.Masters.Inventory.StockItem))]
    [JsonSerializable(typeof(Models.Masters.Inventory.StockItem[]))]
    [JsonSerializable(typeof(List<Models.Masters.Inventory.StockItem>))]
    [JsonSerializable(typeof(IEnumerable<Models.Masters.Inventory.StockItem>))]
    [JsonSerializable(typeof(Models.Masters.Payroll.AttendanceType))]
    [JsonSerializable(typeof(Models.Masters.Payroll.AttendanceType[]))]
    [JsonSerializable(typeof(List<Models.Masters.Payroll.AttendanceType>))]
    [JsonSerializable(typeof(IEnumerable<Models.Masters.Payroll.AttendanceType>))]
    [JsonSerializable(typeof(Models.Masters.Payroll.EmployeeGroup[]))]
    [JsonSerializable(typeof(Models.Masters.Payroll.EmployeeGroup[]))]
    [JsonSerializable(typeof(List<Models.Masters.Payroll.EmployeeGroup>))]
    [JsonSerializable(typeof(IEnumerable<Models.Masters.Payroll.EmployeeGroup>))]
    [JsonSerializable(typeof(Models.Masters.Payroll.Employee))]
    [JsonSerializable(typeof(Models.Masters.Payroll.Employee[]))]
    [JsonSerializable(typeof(List<Models.Masters.Payroll.Employee>))]
    [JsonSerializable(typeof(IEnumerable<Models.Masters.Payroll.Employee>))]
    internal partial class JsonContext : JsonSerializerContext
    {
    }
}
