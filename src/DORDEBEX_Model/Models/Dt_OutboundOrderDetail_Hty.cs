/*
 * Holds the same fields as Dt_OutboundOrderDetail in a table of its own, with its own Id assigned
 * on insert; HistoryTests adds rows of it and pages them by MaterielCode.
 */
using SqlSugar;

namespace DORDEBEX_Model.Models
{
    [SugarTable(nameof(Dt_OutboundOrderDetail_Hty))]
    public class Dt_OutboundOrderDetail_Hty
    {
        [SugarColumn(IsPrimaryKey = true, IsIdentity = true)]
        public int Id { get; set; }
        public int OrderId { get; set; }
        public string MaterielCode { get; set; }
        public string MaterielName { get; set; }
        public decimal OrderQuantity { get; set; }
        public decimal LockQuantity { get; set; }
        public decimal OverOutQuantity { get; set; }
        public int OrderDetailStatus { get; set; }
    }
}
