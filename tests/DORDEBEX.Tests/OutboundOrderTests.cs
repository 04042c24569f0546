/*
 * Checks adding and editing outbound orders through IOutboundOrderService: an add stores the order
 * with its lines, an edit changes only unprocessed lines and adds new ones, and every refused add
 * or edit leaves the stored data as it was.
 */
using DORDEBEX_Core;
using DORDEBEX_Core.Enums;
using DORDEBEX_Core.Helper;
using DORDEBEX_Model.Models;
using DORDEBEX_IOutboundService;

namespace DORDEBEX.Tests
{
    public class OutboundOrderTests : ServiceTestBase
    {
        private IOutboundOrderService OrderService => Get<IOutboundOrderService>();

        [Fact]
        public void AddingAnOrderStoresItsLinesUnderIt()
        {
            Assert.True(Add("U1", 200, "M1", "M2").Status);

            var order = StoredOrder("U1");
            // The stored order gets a 15-digit OrderNo and status 入库, and each line has quantity 5
            // from the Add helper.
            Assert.Matches(@"^\d{15}$", order.OrderNo);
            Assert.Equal(OutboundStatusEnum.入库.ObjToInt(), order.OrderStatus);
            Assert.Equal(new[] { "M1", "M2" }, order.Details.Select(x => x.MaterielCode));
            Assert.All(order.Details, x => Assert.Equal(5, x.OrderQuantity));

            Assert.True(Add("U2", 200, "M1").Status);
            // A second order gets a different OrderNo.
            Assert.NotEqual(order.OrderNo, StoredOrder("U2").OrderNo);
        }

        [Fact]
        public void EditingSavesUnprocessedAndNewLinesOnly()
        {
            Add("U1", 200, "M1", "M2");
            var order = StoredOrder("U1");
            var allocated = order.Details[1];
            // Marking the second line 已分配 directly in storage makes the edit below leave that line
            // alone.
            allocated.OrderDetailStatus = OrderDetailStatusEnum.已分配.ObjToInt();
            Get<IOutboundOrderDetailService>().Repository.UpdateData(allocated);

            var result = OrderService.UpdateData(new SaveModel
            {
                MainData = new Dictionary<string, object> { ["id"] = order.Id, ["upperOrderNo"] = "U2" },
                DetailData = new List<Dictionary<string, object>>
                {
                    Line(order.Details[0].Id, "M1", 7, OrderDetailStatusEnum.未处理),
                    Line(allocated.Id, "M2", 9, OrderDetailStatusEnum.已分配),
                    Line(0, "M3", 2, OrderDetailStatusEnum.未处理)
                }
            });

            Assert.True(result.Status, result.Message);
            // The unprocessed M1 line takes 7, the 已分配 M2 line keeps 5 although 9 was sent, and
            // the line with id 0 is added as M3.
            Assert.Equal(new[] { ("M1", 7m), ("M2", 5m), ("M3", 2m) }, StoredOrder("U2").Details.Select(x => (x.MaterielCode, x.OrderQuantity)));
        }

        [Fact]
        public void RefusedOrdersAndEditsStoreNothing()
        {
            Add("U1", 200, "M1");
            // Two orders with an empty upper order number are both accepted; the row count is
            // taken after them.
            Assert.True(Add("", 210, "M1").Status);
            Assert.True(Add("", 210, "M2").Status);
            var count = OrderService.Repository.QueryData(x => true).Count;

            // Unknown type 999, unknown material M9, a reused upper number and an empty material
            // code are each refused, and the row count is unchanged after all four.
            Assert.Equal("未找到该单据类型", Add("U2", 999, "M1").Message);
            Assert.Equal("有物料信息未录入，请录入物料信息", Add("U2", 200, "M1", "M9").Message);
            Assert.Equal("单据已存在", Add("U1", 200, "M1").Message);
            Assert.Equal("物料编号不能为空", Add("U2", 200, "M1", "").Message);
            Assert.Equal(count, OrderService.Repository.QueryData(x => true).Count);

            var order = StoredOrder("U1");
            var edit = OrderService.UpdateData(new SaveModel
            {
                MainData = new Dictionary<string, object> { ["id"] = order.Id },
                DetailData = new List<Dictionary<string, object>> { Line(order.Details[0].Id, "M1", 8, OrderDetailStatusEnum.未处理), Line(0, "M1", 2, OrderDetailStatusEnum.未处理) }
            });
            // Two M1 lines in one edit are refused as 物料重复, and the stored quantity stays at 5.
            Assert.Equal("物料重复", edit.Message);
            Assert.Equal(new[] { 5m }, StoredOrder("U1").Details.Select(x => x.OrderQuantity));
        }

        /// <summary>
        /// Every line this helper sends has orderQuantity 5, keyed by lower-camel field names.
        /// </summary>
        private WebResponseContent Add(string upperOrderNo, int orderType, params string[] materielCodes) => OrderService.AddData(new SaveModel
        {
            MainData = new Dictionary<string, object> { ["upperOrderNo"] = upperOrderNo, ["orderType"] = orderType },
            DetailData = materielCodes.Select(x => new Dictionary<string, object> { ["materielCode"] = x, ["orderQuantity"] = 5 }).ToList()
        });

        /// <summary>
        /// An id of 0 marks a new line in the edit tests.
        /// </summary>
        private static Dictionary<string, object> Line(int id, string materielCode, decimal orderQuantity, OrderDetailStatusEnum status) =>
            new Dictionary<string, object> { ["id"] = id, ["materielCode"] = materielCode, ["orderQuantity"] = orderQuantity, ["orderDetailStatus"] = status.ObjToInt() };

        /// <summary>
        /// Loads the order by its upper order number with its lines filled; Single throws if no
        /// order, or more than one, has that number.
        /// </summary>
        private Dt_OutboundOrder StoredOrder(string upperOrderNo) =>
            OrderService.Repository.GetStockInfos(OrderService.Repository.QueryData(x => x.UpperOrderNo == upperOrderNo).Select(x => x.Id).ToList()).Single();
    }
}
