/*
 * Exercises outbound stock locking on order lines through DetailService: automatic assignment,
 * locking of a chosen pallet with the shortfall filled from other stock, refusal of an oversized
 * selection, and all-or-nothing locking of several lines.
 */
using DORDEBEX_Core.Enums;
using DORDEBEX_Core.Helper;
using DORDEBEX_IBasicRepository;
using DORDEBEX_IRecordRepository;
using DORDEBEX_IStockRepository;
using DORDEBEX_Model.Models;
using DORDEBEX_IOutboundService;

namespace DORDEBEX.Tests
{
    public class LockOutboundStockTests : ServiceTestBase
    {
        [Fact]
        public void WholeLocationOfTheLineQuantityIsAssigned()
        {
            var line = AddLine("M1", 4);
            var result = DetailService.AssignStockOutbound(new List<Dt_OutboundOrderDetail> { line, AddLine("M1", 4) });

            // Two M1 lines of 4 each get their own pallet, P1 and then P3, and the LockQuantity of
            // the passed line object becomes 4; a further line of 7 finds nothing to assign and
            // throws.
            Assert.Equal(new[] { "P1", "P3" }, result.stockInfos.Select(x => x.PalletCode));
            Assert.Equal(StockStatusEmun.出库锁定.ObjToInt(), result.stockInfos[0].StockStatus);
            Assert.Equal(4, line.LockQuantity);

            var missing = Assert.Throws<Exception>(() => DetailService.AssignStockOutbound(new List<Dt_OutboundOrderDetail> { AddLine("M1", 7) }));
            Assert.Equal("未找到可分配库存", missing.Message);
        }

        [Fact]
        public void AutomaticLockTakesOldestStockFirstAndSavesNothing()
        {
            var line = AddLine("M1", 10);
            var result = DetailService.LockOutboundStock(line.Id);

            // Data is an anonymous object, so its stockInfos and outboundOrderDetail properties
            // are read by reflection; renaming them breaks these tests.
            var stocks = (List<Dt_StockInfo>)result.Data.GetType().GetProperty("stockInfos").GetValue(result.Data);
            // A need of 10 is drawn oldest first: 4 from the first stock, 6 from the second and
            // none from the third.
            Assert.Equal(new[] { 4m, 6m, 0m }, stocks.Select(x => x.Details.Single(v => v.MaterielCode == "M1").OutboundQuantity));
            Assert.Equal(10, ((Dt_OutboundOrderDetail)result.Data.GetType().GetProperty("outboundOrderDetail").GetValue(result.Data)).LockQuantity);
            // The lock is only computed here: the stored line keeps LockQuantity 0, and no stored
            // detail has its OutboundQuantity raised.
            Assert.Equal(0, StoredLine(line.Id).LockQuantity);
            Assert.All(Get<IStockInfoDetailRepository>().QueryData(x => true), x => Assert.Equal(0, x.OutboundQuantity));

            // M1 is short (16 free) while all materials together would cover 17.
            var shortResult = DetailService.LockOutboundStock(AddLine("M1", 17).Id);
            // A shortfall is not an error: the line locks the 16 M1 available, and the M2 detail
            // stays at 0 because drawing is per material.
            Assert.True(shortResult.Status, shortResult.Message);
            Assert.Equal(16, ((Dt_OutboundOrderDetail)shortResult.Data.GetType().GetProperty("outboundOrderDetail").GetValue(shortResult.Data)).LockQuantity);
            var shortStocks = (List<Dt_StockInfo>)shortResult.Data.GetType().GetProperty("stockInfos").GetValue(shortResult.Data);
            Assert.Equal(0, shortStocks.SelectMany(x => x.Details).Single(x => x.MaterielCode == "M2").OutboundQuantity);
        }

        [Fact]
        public void SelectedPalletIsLockedWholeAndTheShortfallFilled()
        {
            var line = AddLine("M1", 10);
            // Selecting 8 of M1 on P2 for a line of 10 leaves 2, which are taken from P1.
            var result = DetailService.LockOutboundStock(line.Id, Select("P2", "M1", 8));

            Assert.True(result.Status, result.Message);
            Assert.Equal((10m, OrderDetailStatusEnum.已分配.ObjToInt()), (StoredLine(line.Id).LockQuantity, StoredLine(line.Id).OrderDetailStatus));
            var stocks = Get<IStockInfoRepository>().GetStockInfosByPalletCodes(new List<string> { "P1", "P2", "P3" });
            var (locked, free) = (StockStatusEmun.出库锁定.ObjToInt(), StockStatusEmun.可出库.ObjToInt());
            Assert.Equal(new[] { locked, locked, free }, stocks.Select(x => x.StockStatus));
            // Stocks and details come back in stored order; only the two drawn details change, by
            // 2 and by 8.
            Assert.Equal(new[] { 2m, 8m, 0m, 0m }, stocks.SelectMany(x => x.Details).Select(x => x.OutboundQuantity));
            var locks = Get<IOutStockLockInfoService>().GetByOrderDetailId(line.Id);
            // The lock records list the selected pallet before the stock that fills the shortfall,
            // and every record is in status 未下发.
            Assert.Equal(new[] { ("P2", 8m), ("P1", 2m) }, locks.Select(x => (x.PalletCode, x.AssignQuantity)));
            Assert.All(locks, x => Assert.Equal(OutStockStatus.未下发.ObjToInt(), x.Status));
            var locking = LocationStatusEnum.Locking.ObjToInt();
            // The locations of both pallets move to Locking, with one change record each.
            Assert.Equal(new[] { "L1", "L2" }, Get<ILocationInfoRepository>().QueryData(x => x.LocationStatus == locking).Select(x => x.LocationCode));
            Assert.Equal(new[] { "L1", "L2" }, Get<ILocationStatusChangeRecordRepository>().QueryData(x => x.AfterStatus == locking).Select(x => x.LocationCode));
            Assert.Equal(OutboundStatusEnum.收货.ObjToInt(), Get<IOutboundOrderService>().Repository.QueryFirst(x => x.Id == Order.Id).OrderStatus);

            var shortLine = AddLine("M2", 12);
            // A selection of 10 on a line of 12 still succeeds; the line gets LockQuantity 10 and
            // status 分配中.
            Assert.True(DetailService.LockOutboundStock(shortLine.Id, Select("P4", "M2", 10)).Status);
            Assert.Equal((10m, OrderDetailStatusEnum.分配中.ObjToInt()), (StoredLine(shortLine.Id).LockQuantity, StoredLine(shortLine.Id).OrderDetailStatus));
            // For the one stock P4, passing a task number yields a single record with TaskNum 7
            // and status 待出库.
            var issued = Get<IOutStockLockInfoService>().GetOutStockLockInfos(Order, StoredLine(shortLine.Id), Get<IStockInfoRepository>().GetStockInfosByPalletCodes(new List<string> { "P4" }), taskNum: 7);
            Assert.Equal((7, OutStockStatus.待出库.ObjToInt()), (Assert.Single(issued).TaskNum, issued[0].Status));
        }

        [Fact]
        public void SelectionBeyondTheLineIsRefused()
        {
            var line = AddLine("M1", 3);

            // Asking for 4 on a line of 3 is refused with this message, and neither the line nor
            // any lock record is stored.
            Assert.Equal("选择数量超出单据数量", DetailService.LockOutboundStock(line.Id, Select("P3", "M1", 4)).Message);
            Assert.Equal(0, StoredLine(line.Id).LockQuantity);
            Assert.Empty(Get<IOutStockLockInfoService>().GetByOrderDetailId(line.Id));
        }

        [Fact]
        public void SeveralLinesAreLockedInOneCallOrNotAtAll()
        {
            var first = AddLine("M1", 4);
            var second = AddLine("M2", 3);

            // One unknown id, 999, fails the whole call, so the first line stays unlocked and has
            // no lock record.
            Assert.Equal("未找到出库单明细信息", DetailService.LockOutboundStock(new[] { first.Id, 999 }).Message);
            Assert.Equal(0, StoredLine(first.Id).LockQuantity);
            Assert.Empty(Get<IOutStockLockInfoService>().GetByOrderDetailId(first.Id));

            var third = AddLine("M1", 4);
            // With all ids valid, each line is locked in full on one pallet: P1, P2 and P3 in line
            // order.
            Assert.True(DetailService.LockOutboundStock(new[] { first.Id, second.Id, third.Id }).Status);
            Assert.Equal(new[] { 4m, 3m, 4m }, new[] { first, second, third }.Select(x => StoredLine(x.Id).LockQuantity));
            Assert.Equal(new[] { "P1", "P2", "P3" }, new[] { first, second, third }.Select(x => Get<IOutStockLockInfoService>().GetByOrderDetailId(x.Id).Single().PalletCode));
        }
    }
}
