/*
 * Outbound order header with its lines.
 */
using SqlSugar;

namespace DORDEBEX_Model.Models
{
    [SugarTable(nameof(Dt_OutboundOrder))]
    public class Dt_OutboundOrder
    {
        [SugarColumn(IsPrimaryKey = true, IsIdentity = true)]
        public int Id { get; set; }
        public string OrderNo { get; set; }
        public string UpperOrderNo { get; set; }
        public int OrderType { get; set; }
        public int OrderStatus { get; set; }

        /// <summary>
        /// OneToMany on OrderId: ServiceBase.UpdateData reads this attribute to write DetailData
        /// lines, setting each line's OrderId to this order's Id.
        /// </summary>
        [Navigate(NavigateType.OneToMany, nameof(Dt_OutboundOrderDetail.OrderId))]
        public List<Dt_OutboundOrderDetail> Details { get; set; }
    }
}
