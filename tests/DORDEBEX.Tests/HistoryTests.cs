/*
 * Checks paging on the two history services and on the order line service: each one gets three
 * rows added through SaveModel and is read back in pages of two.
 */
using DORDEBEX_Core;
using DORDEBEX_Core.BaseServices;
using DORDEBEX_IOutboundService;

namespace DORDEBEX.Tests
{
    public class HistoryTests : ServiceTestBase
    {
        [Fact]
        public void OrderHistoryRowsArePaged() => AssertPaged(Get<IOutboundOrderHtyService>(), "OrderNo");

        [Fact]
        public void OrderLineHistoryRowsArePaged() => AssertPaged(Get<IOutboundOrderDetailHtyService>(), "MaterielCode");

        [Fact]
        public void OrderLinesArePaged() => AssertPaged(DetailService, "MaterielCode");

        /// <summary>
        /// Each row is set up with one field only; page 1 must report Total 3 and hold 2 rows, and
        /// pages 1 and 2 together must give A, B, C in insert order.
        /// </summary>
        private static void AssertPaged<T>(IService<T> service, string field) where T : class, new()
        {
            foreach (var value in new[] { "A", "B", "C" })
            {
                Assert.True(service.AddData(new SaveModel { MainData = new Dictionary<string, object> { [field] = value } }).Status);
            }
            var first = service.GetPageData(new PageDataOptions { Page = 1, Rows = 2 });
            var second = service.GetPageData(new PageDataOptions { Page = 2, Rows = 2 });
            Assert.Equal(3, first.Total);
            Assert.Equal(2, first.Rows.Count);
            Assert.Equal(new[] { "A", "B", "C" }, first.Rows.Concat(second.Rows).Select(x => (string)typeof(T).GetProperty(field).GetValue(x)));
        }
    }
}
