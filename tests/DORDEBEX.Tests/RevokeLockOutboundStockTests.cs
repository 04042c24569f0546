/*
 * Tests that revoking an outbound line's stock lock through the detail service undoes the
 * allocation, and that lines with no allocation, or in a state the service will not touch, are
 * refused with a message. Each test starts from the seeded database of ServiceTestBase, with four
 * stocked pallets and one order.
 */
using DORDEBEX_Core.Enums;
using DORDEBEX_Core.Helper;
using DORDEBEX_IBasicRepository;
using DORDEBEX_IRecordRepository;
using DORDEBEX_IStockRepository;
using DORDEBEX_IOutboundService;

namespace DORDEBEX.Tests
{
    public class RevokeLockOutboundStockTests : ServiceTestBase
    {
        [Fact]
        public void RevokingReleasesTheLineStocksAndLocations()
        {
            // A 10-unit M1 line with one unit of over-out quantity is saved before 8 units of M1
            // on P2 are locked, so the stored line carries that quantity when the lock is placed.
            var line = AddLine("M1", 10);
            line.OverOutQuantity = 1;
            DetailService.Repository.UpdateData(line);
            DetailService.LockOutboundStock(line.Id, Select("P2", "M1", 8));
            // P1 is moved to the warning status before revoking, and the assertions below expect
            // it to keep that status while P2 returns to the ready-for-outbound status.
            var stockRepository = Get<IStockInfoRepository>();
            var warned = stockRepository.GetStockInfosByPalletCodes(new List<string> { "P1" }).Single();
            warned.StockStatus = StockStatusEmun.预警.ObjToInt();
            stockRepository.UpdateData(warned);

            var result = DetailService.RevokeLockOutboundStock(line.Id);

            Assert.True(result.Status, result.Message);
            // After revoking, the stored line is expected to hold a lock quantity of 1, the same
            // as its over-out quantity, and to be back in the unprocessed status.
            Assert.Equal((1m, OrderDetailStatusEnum.未处理.ObjToInt()), (StoredLine(line.Id).LockQuantity, StoredLine(line.Id).OrderDetailStatus));
            var stocks = stockRepository.GetStockInfosByPalletCodes(new List<string> { "P1", "P2" });
            Assert.All(stocks.SelectMany(x => x.Details), x => Assert.Equal(0, x.OutboundQuantity));
            Assert.Equal(new[] { StockStatusEmun.预警.ObjToInt(), StockStatusEmun.可出库.ObjToInt() }, stocks.Select(x => x.StockStatus));
            Assert.All(Get<IOutStockLockInfoService>().GetByOrderDetailId(line.Id), x => Assert.Equal(OutStockStatus.撤销.ObjToInt(), x.Status));
            var outbound = LocationStatusEnum.Outbound.ObjToInt();
            // Every location is expected at the outbound status, and status-change records to that
            // status are expected only for L1 and L2, in that order.
            Assert.All(Get<ILocationInfoRepository>().QueryData(x => true), x => Assert.Equal(outbound, x.LocationStatus));
            Assert.Equal(new[] { "L1", "L2" }, Get<ILocationStatusChangeRecordRepository>().QueryData(x => x.AfterStatus == outbound).Select(x => x.LocationCode));
            Assert.Equal(OutboundStatusEnum.入库.ObjToInt(), Get<IOutboundOrderService>().Repository.QueryFirst(x => x.Id == Order.Id).OrderStatus);
        }

        [Fact]
        public void LinesWithoutAnAllocatedLockAreRefused()
        {
            // Three refusals, each with its own message: an id with no stored line, a fresh line
            // with nothing locked, and a line already in the locking state.
            Assert.Equal("未找到出库单明细信息", DetailService.RevokeLockOutboundStock(999).Message);
            Assert.Equal("未找到已分配的出库信息", DetailService.RevokeLockOutboundStock(AddLine("M1", 4).Id).Message);
            Assert.Equal("该明细不可操作", DetailService.RevokeLockOutboundStock(AddLine("M1", 4, OrderDetailStatusEnum.锁定中).Id).Message);
        }
    }
}
