#pragma warning disable CA1009
#pragma warning disable CA2211
#pragma warning disable CA1852
#pragma warning disable CA1849
#nullable disable
using System.Collections.Generic;
using System.Text.Json.Serialization;
using TallyConnector.Core.Models;

namespace TallyConnector.Core.Extensions
{
    // Only camelCase naming is set here. The context of the same name in the XML converter helpers
    // namespace also sets indented output and skips nulls, but this one keeps the library
    // defaults, so its output is compact and null properties are written. The two classes are
    // distinct types because their namespaces differ. Each model is registered four times: as
    // itself, as an array, as a List and as an IEnumerable. Metadata is generated per closed type,
    // so a List registration does not provide the array or IEnumerable shape of the same model. A
    // collection shape left out of this list has no metadata in this context.
    [JsonSourceGenerationOptions(PropertyNamingPolicy = JsonKnownNamingPolicy.CamelCase)]
    [JsonSerializable(typeof(BaseCompany))]
    [JsonSerializable(typeof(BaseCompany[]))]
    [JsonSerializable(typeof(List<BaseCompany>))]
    [JsonSerializable(typeof(IEnumerable<BaseCompany>))]
    [JsonSerializable(typeof(Company))]
    [JsonSerializable(typeof(Company[]))]
    [JsonSerializable(typeof(List<Company>))]
    [JsonSerializable(typeof(IEnumerable<Company>))]



    [JsonSerializable(typeof(TallyConnector.Core.Models.Masters.Currency))]
    [JsonSerializable(typeof(TallyConnector.Core.Models.Masters.Currency[]))]
    [JsonSerializable(typeof(List<TallyConnector.Core.Models.Masters.Currency>))]
    [JsonSerializable(typeof(IEnumerable<TallyConnector.Core.Models.Masters.Currency>))]
    [JsonSerializable(typeof(TallyConnector.Core.Models.Masters.Group))]
    [JsonSerializable(typeof(TallyConnector.Core.Models.Masters.Group[]))]
    [JsonSerializable(typeof(List<TallyConnector.Core.Models.Masters.Group>))]
    [JsonSerializable(typeof(IEnumerable<TallyConnector.Core.Models.Masters.Group>))]
    [JsonSerializable(typeof(TallyConnector.Core.Models.Masters.Ledger))]
    [JsonSerializable(typeof(TallyConnector.Core.Models.Masters.Ledger[]))]
    [JsonSerializable(typeof(List<TallyConnector.Core.Models.Masters.Ledger>))]
    [JsonSerializable(typeof(IEnumerable<TallyConnector.Core.Models.Masters.Ledger>))]
    [JsonSerializable(typeof(TallyConnector.Core.Models.Masters.CostCenter.CostCategory))]
    [JsonSerializable(typeof(TallyConnector.Core.Models.Masters.CostCenter.CostCategory[]))]
    [JsonSerializable(typeof(List<TallyConnector.Core.Models.Masters.CostCenter.CostCategory>))]
    [JsonSerializable(typeof(IEnumerable<TallyConnector.Core.Models.Masters.CostCenter.CostCategory>))]
    [JsonSerializable(typeof(TallyConnector.Core.Models.Masters.CostCenter.CostCentre))]
    [JsonSerializable(typeof(TallyConnector.Core.Models.Masters.CostCenter.CostCentre[]))]
    [JsonSerializable(typeof(List<TallyConnector.Core.Models.Masters.CostCenter.CostCentre>))]
    [JsonSerializable(typeof(IEnumerable<TallyConnector.Core.Models.Masters.CostCenter.CostCentre>))]
    [JsonSerializable(typeof(TallyConnector.Core.Models.Masters.VoucherType))]
    [JsonSerializable(typeof(TallyConnector.Core.Models.Masters.VoucherType[]))]
    [JsonSerializable(typeof(List<TallyConnector.Core.Models.Masters.VoucherType>))]
    [JsonSerializable(typeof(IEnumerable<TallyConnector.Core.Models.Masters.VoucherType>))]
    [JsonSerializable(typeof(Voucher))]
    [JsonSerializable(typeof(Voucher[]))]
    [JsonSerializable(typeof(List<Voucher>))]
    [JsonSerializable(typeof(IEnumerable<Voucher>))]
    [JsonSerializable(typeof(TallyConnector.Core.Models.Masters.Inventory.Unit))]
    [JsonSerializable(typeof(TallyConnector.Core.Models.Masters.Inventory.Unit[]))]
    [JsonSerializable(typeof(List<TallyConnector.Core.Models.Masters.Inventory.Unit>))]
    [JsonSerializable(typeof(IEnumerable<TallyConnector.Core.Models.Masters.Inventory.Unit>))]
    [JsonSerializable(typeof(TallyConnector.Core.Models.Masters.Inventory.Godown))]
    [JsonSerializable(typeof(TallyConnector.Core.Models.Masters.Inventory.Godown[]))]
    [JsonSerializable(typeof(List<TallyConnector.Core.Models.Masters.Inventory.Godown>))]
    [JsonSerializable(typeof(IEnumerable<TallyConnector.Core.Models.Masters.Inventory.Godown>))]
    [JsonSerializable(typeof(TallyConnector.Core.Models.Masters.Inventory.StockCategory))]
    [JsonSerializable(typeof(TallyConnector.Core.Models.Masters.Inventory.StockCategory[]))]
    [JsonSerializable(typeof(List<TallyConnector.Core.Models.Masters.Inventory.StockCategory>))]
    [JsonSerializable(typeof(IEnumerable<TallyConnector.Core.Models.Masters.Inventory.StockCategory>))]
    [JsonSerializable(typeof(TallyConnector.Core.Models.Masters.Inventory.StockGroup))]
    [JsonSerializable(typeof(TallyConnector.Core.Models.Masters.Inventory.StockGroup[]))]
    [JsonSerializable(typeof(List<TallyConnector.Core.Models.Masters.Inventory.StockGroup>))]
    [JsonSerializable(typeof(IEnumerable<TallyConnector.Core.Models.Masters.Inventory.StockGroup>))]
    [JsonSerializable(typeof(TallyConnector.Core.Models.Masters.Inventory.StockItem))]
    [JsonSerializable(typeof(TallyConnector.Core.Models.Masters.Inventory.StockItem[]))]
    [JsonSerializable(typeof(List<TallyConnector.Core.Models.Masters.Inventory.StockItem>))]
    [JsonSerializable(typeof(IEnumerable<TallyConnector.Core.Models.Masters.Inventory.StockItem>))]
    [JsonSerializable(typeof(TallyConnector.Core.Models.Masters.Payroll.AttendanceType))]
    [JsonSerializable(typeof(TallyConnector.Core.Models.Masters.Payroll.AttendanceType[]))]
    [JsonSerializable(typeof(List<TallyConnector.Core.Models.Masters.Payroll.AttendanceType>))]
    [JsonSerializable(typeof(IEnumerable<TallyConnector.Core.Models.Masters.Payroll.AttendanceType>))]
    [JsonSerializable(typeof(TallyConnector.Core.Models.Masters.Payroll.EmployeeGroup))]
    [JsonSerializable(typeof(TallyConnector.Core.Models.Masters.Payroll.EmployeeGroup[]))]
    [JsonSerializable(typeof(List<TallyConnector.Core.Models.Masters.Payroll.EmployeeGroup>))]
    [JsonSerializable(typeof(IEnumerable<TallyConnector.Core.Models.Masters.Payroll.EmployeeGroup>))]
    [JsonSerializable(typeof(TallyConnector.Core.Models.Masters.Payroll.Employee))]
    [JsonSerializable(typeof(TallyConnector.Core.Models.Masters.Payroll.Employee[]))]
    [JsonSerializable(typeof(List<TallyConnector.Core.Models.Masters.Payroll.Employee>))]
    [JsonSerializable(typeof(IEnumerable<TallyConnector.Core.Models.Masters.Payroll.Employee>))]
    internal partial class JsonContext : JsonSerializerContext
    {

    }
}
