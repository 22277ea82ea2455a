/*
 * Registers the company, master and voucher models with the System.Text.Json source generator,
 * which completes the partial JsonContext at compile time with serialization metadata for each
 * listed type. Serializer calls that pass this context use that metadata instead of runtime
 * reflection. Each model is listed in four shapes: the single object, an array, a List and an
 * IEnumerable. The generator only emits metadata for the exact types named in these attributes, so
 * a collection shape left out has no type info in this context even if its element type is listed.
 * The options attribute applies one naming policy to every generated property.
 */
using System.Collections.Generic;
using System.Text.Json.Serialization;
using System.Text.Json;
using TallyConnector.Core.Models;
using Masters = TallyConnector.Core.Models.Masters;

namespace TallyConnector.Core.Extensions
{
    // To add a model, list all four of its shapes here, following the existing pattern, so that
    // callers can serialize a single value, an array, a List or an IEnumerable without a separate
    // entry per call site. Types under the Masters alias, including the nested CostCenter,
    // Inventory and Payroll namespaces, are addressed through that alias. The CamelCase policy
    // lowercases the first letter of each property name on both write and read, so a property
    // named MasterId appears in JSON as masterId. The class is internal, so only code in this
    // assembly can pass this context to the serializer; its body stays empty because the generator
    // supplies the members.
    [JsonSerializable(typeof(BaseCompany))]
    [JsonSerializable(typeof(BaseCompany[]))]
    [JsonSerializable(typeof(List<BaseCompany>))]
    [JsonSerializable(typeof(IEnumerable<BaseCompany>))]
    [JsonSerializable(typeof(Company))]
    [JsonSerializable(typeof(Company[]))]
    [JsonSerializable(typeof(List<Company>))]
    [JsonSerializable(typeof(IEnumerable<Company>))]
    [JsonSerializable(typeof(Masters.Currency))]
    [JsonSerializable(typeof(Masters.Currency[]))]
    [JsonSerializable(typeof(List<Masters.Currency>))]
    [JsonSerializable(typeof(IEnumerable<Masters.Currency>))]
    [JsonSerializable(typeof(Masters.Group))]
    [JsonSerializable(typeof(Masters.Group[]))]
    [JsonSerializable(typeof(List<Masters.Group>))]
    [JsonSerializable(typeof(IEnumerable<Masters.Group>))]
    [JsonSerializable(typeof(Masters.Ledger))]
    [JsonSerializable(typeof(Masters.Ledger[]))]
    [JsonSerializable(typeof(List<Masters.Ledger>))]
    [JsonSerializable(typeof(IEnumerable<Masters.Ledger>))]
    [JsonSerializable(typeof(Masters.CostCenter.CostCategory))]
    [JsonSerializable(typeof(Masters.CostCenter.CostCategory[]))]
    [JsonSerializable(typeof(List<Masters.CostCenter.CostCategory>))]
    [JsonSerializable(typeof(IEnumerable<Masters.CostCenter.CostCategory>))]
    [JsonSerializable(typeof(Masters.CostCenter.CostCentre))]
    [JsonSerializable(typeof(Masters.CostCenter.CostCentre[]))]
    [JsonSerializable(typeof(List<Masters.CostCenter.CostCentre>))]
    [JsonSerializable(typeof(IEnumerable<Masters.CostCenter.CostCentre>))]
    [JsonSerializable(typeof(Masters.VoucherType))]
    [JsonSerializable(typeof(Masters.VoucherType[]))]
    [JsonSerializable(typeof(List<Masters.VoucherType>))]
    [JsonSerializable(typeof(IEnumerable<Masters.VoucherType>))]
    [JsonSerializable(typeof(Voucher))]
    [JsonSerializable(typeof(Voucher[]))]
    [JsonSerializable(typeof(List<Voucher>))]
    [JsonSerializable(typeof(IEnumerable<Voucher>))]
    [JsonSerializable(typeof(Masters.Inventory.Unit))]
    [JsonSerializable(typeof(Masters.Inventory.Unit[]))]
    [JsonSerializable(typeof(List<Masters.Inventory.Unit>))]
    [JsonSerializable(typeof(IEnumerable<Masters.Inventory.Unit>))]
    [JsonSerializable(typeof(Masters.Inventory.Godown))]
    [JsonSerializable(typeof(Masters.Inventory.Godown[]))]
    [JsonSerializable(typeof(List<Masters.Inventory.Godown>))]
    [JsonSerializable(typeof(IEnumerable<Masters.Inventory.Godown>))]
    [JsonSerializable(typeof(Masters.Inventory.StockCategory))]
    [JsonSerializable(typeof(Masters.Inventory.StockCategory[]))]
    [JsonSerializable(typeof(List<Masters.Inventory.StockCategory>))]
    [JsonSerializable(typeof(IEnumerable<Masters.Inventory.StockCategory>))]
    [JsonSerializable(typeof(Masters.Inventory.StockGroup))]
    [JsonSerializable(typeof(Masters.Inventory.StockGroup[]))]
    [JsonSerializable(typeof(List<Masters.Inventory.StockGroup>))]
    [JsonSerializable(typeof(IEnumerable<Masters.Inventory.StockGroup>))]
    [JsonSerializable(typeof(Masters.Inventory.StockItem))]
    [JsonSerializable(typeof(Masters.Inventory.StockItem[]))]
    [JsonSerializable(typeof(List<Masters.Inventory.StockItem>))]
    [JsonSerializable(typeof(IEnumerable<Masters.Inventory.StockItem>))]
    [JsonSerializable(typeof(Masters.Payroll.AttendanceType))]
    [JsonSerializable(typeof(Masters.Payroll.AttendanceType[]))]
    [JsonSerializable(typeof(List<Masters.Payroll.AttendanceType>))]
    [JsonSerializable(typeof(IEnumerable<Masters.Payroll.AttendanceType>))]
    [JsonSerializable(typeof(Masters.Payroll.EmployeeGroup))]
    [JsonSerializable(typeof(Masters.Payroll.EmployeeGroup[]))]
    [JsonSerializable(typeof(List<Masters.Payroll.EmployeeGroup>))]
    [JsonSerializable(typeof(IEnumerable<Masters.Payroll.EmployeeGroup>))]
    [JsonSerializable(typeof(Masters.Payroll.Employee))]
    [JsonSerializable(typeof(Masters.Payroll.Employee[]))]
    [JsonSerializable(typeof(List<Masters.Payroll.Employee>))]
    [JsonSerializable(typeof(IEnumerable<Masters.Payroll.Employee>))]
    [JsonSourceGenerationOptions(PropertyNamingPolicy = JsonKnownNamingPolicy.CamelCase)]
    internal partial class JsonContext : JsonSerializerContext
    {
    }
}
