/*
 * Order header row in its own table: an Id assigned on insert, two order-number strings, and
 * integer OrderType and OrderStatus codes.
 */
using SqlSugar;

namespace DORDEBEX_Model.Models
{
    [SugarTable(nameof(Dt_OutboundOrder_Hty))]
    public class Dt_OutboundOrder_Hty
    {
        [SugarColumn(IsPrimaryKey = true, IsIdentity = true)]
        public int Id { get; set; }
        public string OrderNo { get; set; }
        public string UpperOrderNo { get; set; }
        public int OrderType { get; set; }
        public int OrderStatus { get; set; }
    }
}
