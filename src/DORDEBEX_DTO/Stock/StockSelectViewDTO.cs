/*
 * A flat row of stock data: location, material, pallet, batch, quantity and the warehouse, area
 * and roadway codes. The stockSelectViews parameters of AssignStockOutbound, LockOutboundStock and
 * GetStockInfosByBatchNoCodes take it.
 */
namespace DORDEBEX_DTO.Stock
{
    public class StockSelectViewDTO
    {
        public string LocationCode { get; set; }
        public string MaterielCode { get; set; }
        public string MaterielName { get; set; }
        public string PalletCode { get; set; }
        public decimal UseableQuantity { get; set; }
        public string BatchNo { get; set; }
        public DateTime? InDate { get; set; }
        public string GateCode { get; set; }
        public string Area { get; set; }
        public string Type { get; set; }
        public string WarehouseCode { get; set; }
        public string AreaCode { get; set; }
        public string RoadwayCode { get; set; }
    }
}
