/*
 * A stock row with pallet and location codes, an integer status, an inbound time and area codes;
 * StockInfoService picks rows in status 可出库, oldest InDate first.
 */
using SqlSugar;

namespace DORDEBEX_Model.Models
{
    [SugarTable(nameof(Dt_StockInfo))]
    public class Dt_StockInfo
    {
        [SugarColumn(IsPrimaryKey = true, IsIdentity = true)]
        public int Id { get; set; }
        public string PalletCode { get; set; }
        public string LocationCode { get; set; }
        public int StockStatus { get; set; }
        public DateTime InDate { get; set; }
        public string GateCode { get; set; }
        public string Area { get; set; }
        public string Type { get; set; }
        public string WarehouseCode { get; set; }
        public string AreaCode { get; set; }
        public string RoadwayCode { get; set; }

        /// <summary>
        /// Holds the details whose StockId equals this Id; the list stays null unless the query
        /// calls Includes on it.
        /// </summary>
        [Navigate(NavigateType.OneToMany, nameof(Dt_StockInfoDetail.StockId))]
        public List<Dt_StockInfoDetail> Details { get; set; }
    }
}
