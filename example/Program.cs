/*
 * Builds services on a fresh SQLite file, stores two materials and three one-line pallets, then
 * adds, locks and partly revokes an order through the outbound services. Each step's result is
 * printed by Print, and the closing loops read the order lines and lock rows back so the revoke's
 * effect is visible.
 */
using DORDEBEX_Core;
using DORDEBEX_Core.Enums;
using DORDEBEX_Example;
using DORDEBEX_IBasicRepository;
using DORDEBEX_Model.Models;
using DORDEBEX_IOutboundService;
using Microsoft.Extensions.DependencyInjection;

// A caller's part: a new database at each start and a little basic data, then through
// OutboundService an order of two lines added, both lines locked and one line's lock revoked.
var databasePath = Path.Combine(Path.GetTempPath(), "dordebex-example.db");
// File.Delete does nothing when the file is absent, so the first run needs no check.
File.Delete(databasePath);
var services = ExampleServices.Create(databasePath);
services.GetRequiredService<IMaterielInfoRepository>().AddData(new List<Dt_MaterielInfo> { new Dt_MaterielInfo { MaterielCode = "M1" }, new Dt_MaterielInfo { MaterielCode = "M2" } });
ExampleServices.AddStock(services, "P1", "L1", new DateTime(2026, 1, 1), ("M1", 6));
// M1 sits on P1 (6) and P2 (4), so the order's 8 of M1 can't be covered by either pallet alone.
ExampleServices.AddStock(services, "P2", "L2", new DateTime(2026, 1, 2), ("M1", 4));
ExampleServices.AddStock(services, "P3", "L3", new DateTime(2026, 1, 3), ("M2", 10));

var outbound = services.GetRequiredService<IOutboundService>();
// orderType 210 is OutOrderTypeEnum.Sale.
Print("AddData", outbound.OutboundOrderService.AddData(new SaveModel
{
    MainData = new Dictionary<string, object> { ["upperOrderNo"] = "SO-1", ["orderType"] = 210 },
    DetailData = new List<Dictionary<string, object>>
    {
        new Dictionary<string, object> { ["materielCode"] = "M1", ["orderQuantity"] = 8 },
        new Dictionary<string, object> { ["materielCode"] = "M2", ["orderQuantity"] = 5 }
    }
}));
// The order is read back by its upper order number to get its Id, OrderNo and detail lines.
var order = outbound.OutboundOrderService.Repository.GetStockInfos(outbound.OutboundOrderService.Repository.QueryData(x => x.UpperOrderNo == "SO-1").Select(x => x.Id).ToList())[0];
Print("LockOutboundStock", outbound.OutboundOrderDetailService.LockOutboundStock(order.Details.Select(x => x.Id).ToArray()));
// Details[1] is the second line in the order GetStockInfos returned them.
Print("RevokeLockOutboundStock", outbound.OutboundOrderDetailService.RevokeLockOutboundStock(order.Details[1].Id));
foreach (var line in outbound.OutboundOrderDetailService.Repository.QueryData(x => x.OrderId == order.Id))
{
    // A status of 0 prints under one of the names the enum gives that value.
    Console.WriteLine($"line {line.MaterielCode}: ordered {line.OrderQuantity}, locked {line.LockQuantity}, status {(OrderDetailStatusEnum)line.OrderDetailStatus}");
}
foreach (var lockInfo in outbound.OutboundStockLockInfoService.Repository.QueryData(x => x.OrderNo == order.OrderNo))
{
    Console.WriteLine($"lock {lockInfo.PalletCode} for {lockInfo.MaterielCode}: {lockInfo.AssignQuantity}, status {(OutStockStatus)lockInfo.Status}");
}

static void Print(string step, WebResponseContent content) => Console.WriteLine($"{step}: {(content.Status ? "OK" : "Error")} {content.Message}");
