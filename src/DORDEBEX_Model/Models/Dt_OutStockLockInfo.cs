/*
 * One reservation of stock for an order line: order, line and pallet with its location, the
 * material and batch, the quantities, a status and an optional task number.
 */
using SqlSugar;

namespace DORDEBEX_Model.Models
{
    [SugarTable(nameof(Dt_OutStockLockInfo))]
    public class Dt_OutStockLockInfo
    {
        [SugarColumn(IsPrimaryKey = true, IsIdentity = true)]
        public int Id { get; set; }
        public string OrderNo { get; set; }
        public int OrderDetailId { get; set; }
        public int OrderType { get; set; }
        public int StockId { get; set; }
        public string PalletCode { get; set; }
        public string LocationCode { get; set; }
        public string MaterielCode { get; set; }
        public string MaterielName { get; set; }
        public string BatchNo { get; set; }
        public decimal OrderQuantity { get; set; }
        public decimal OriginalQuantity { get; set; }
        public decimal AssignQuantity { get; set; }
        /// <summary>
        /// Holds an OutStockStatus value as an int, which is how Program reads it.
        /// </summary>
        public int Status { get; set; }
        public int? TaskNum { get; set; }
    }
}
