/*
 * Gives each test its own database file under the temp directory, built through ExampleServices
 * and seeded with two materials, four pallets and one outbound order. It also provides helpers
 * that resolve services, add order lines, reload a stored line and build a one-row stock
 * selection. Both fields are set per instance, and xUnit creates a new instance for each test, so
 * no test sees data written by another.
 */
using DORDEBEX_Core.Enums;
using DORDEBEX_Core.Helper;
using DORDEBEX_DTO.Stock;
using DORDEBEX_Example;
using DORDEBEX_IBasicRepository;
using DORDEBEX_IOutboundRepository;
using DORDEBEX_Model.Models;
using DORDEBEX_IOutboundService;
using Microsoft.Extensions.DependencyInjection;

namespace DORDEBEX.Tests
{
    /// <summary>
    /// Each test on a new database file: materials M1 and M2; pallets P1 (M1 4, oldest), P2 (M1 8
    /// and M2 5), P3 (M1 4) and P4 (M2 10) at locations L1 to L4; one outbound order, no lines.
    /// </summary>
    public abstract class ServiceTestBase
    {
        /// <summary>
        /// A new GUID in the file name puts each test class instance on a separate database file.
        /// </summary>
        protected readonly IServiceProvider Services = ExampleServices.Create(Path.Combine(Path.GetTempPath(), $"dordebex-test-{Guid.NewGuid()}.db"));
        /// <summary>
        /// The order starts with no lines, and tests read Order.Id only after the constructor has
        /// added it.
        /// </summary>
        protected readonly Dt_OutboundOrder Order = new Dt_OutboundOrder { OrderNo = "O1", OrderType = OutOrderTypeEnum.Issue.ObjToInt() };

        protected ServiceTestBase()
        {
            Get<IMaterielInfoRepository>().AddData(new List<Dt_MaterielInfo> { new Dt_MaterielInfo { MaterielCode = "M1" }, new Dt_MaterielInfo { MaterielCode = "M2" } });
            // Receipt dates run one day apart from P1 to P4, so P1 is the oldest pallet.
            ExampleServices.AddStock(Services, "P1", "L1", new DateTime(2026, 1, 1), ("M1", 4));
            ExampleServices.AddStock(Services, "P2", "L2", new DateTime(2026, 1, 2), ("M1", 8), ("M2", 5));
            ExampleServices.AddStock(Services, "P3", "L3", new DateTime(2026, 1, 3), ("M1", 4));
            ExampleServices.AddStock(Services, "P4", "L4", new DateTime(2026, 1, 4), ("M2", 10));
            Get<IOutboundOrderRepository>().AddData(Order);
        }

        /// <summary>
        /// Resolves from this instance's provider and throws if the service is not registered.
        /// </summary>
        protected T Get<T>() => Services.GetRequiredService<T>();

        /// <summary>
        /// Resolved again on every access and not cached.
        /// </summary>
        protected IOutboundOrderDetailService DetailService => Get<IOutboundOrderDetailService>();

        /// <summary>
        /// The status defaults to unprocessed, and passing another status lets a test build a line
        /// in the locking state.
        /// </summary>
        protected Dt_OutboundOrderDetail AddLine(string materielCode, decimal orderQuantity, OrderDetailStatusEnum status = OrderDetailStatusEnum.未处理)
        {
            var line = new Dt_OutboundOrderDetail { OrderId = Order.Id, MaterielCode = materielCode, OrderQuantity = orderQuantity, OrderDetailStatus = status.ObjToInt() };
            Get<IOutboundOrderDetailRepository>().AddData(line);
            return line;
        }

        /// <summary>
        /// Reads the line back from the repository, so assertions see stored values and not the
        /// object passed to AddLine.
        /// </summary>
        protected Dt_OutboundOrderDetail StoredLine(int id) => Get<IOutboundOrderDetailRepository>().QueryFirst(x => x.Id == id);

        /// <summary>
        /// BatchNo is set to the pallet code and UseableQuantity carries the amount to lock, so
        /// Select("P2", "M1", 8) asks for 8 units of M1 from P2.
        /// </summary>
        protected static List<StockSelectViewDTO> Select(string palletCode, string materielCode, decimal quantity) =>
            new List<StockSelectViewDTO> { new StockSelectViewDTO { PalletCode = palletCode, BatchNo = palletCode, MaterielCode = materielCode, UseableQuantity = quantity } };
    }
}
