/*
 * One material line within a stock, linked by StockId; StockQuantity minus OutboundQuantity is its
 * free amount, so 10 held with 4 drawn leaves 6 for outbound.
 */
using SqlSugar;

namespace DORDEBEX_Model.Models
{
    [SugarTable(nameof(Dt_StockInfoDetail))]
    public class Dt_StockInfoDetail
    {
        [SugarColumn(IsPrimaryKey = true, IsIdentity = true)]
        public int Id { get; set; }
        public int StockId { get; set; }
        public string MaterielCode { get; set; }
        public string MaterielName { get; set; }
        public string BatchNo { get; set; }
        public decimal StockQuantity { get; set; }
        public decimal OutboundQuantity { get; set; }
        public int Status { get; set; }
    }
}
