/*
 * Builds outbound stock-lock records that tie stock pallets to one outbound order line, and looks
 * up existing locks by order-detail id. GetOutStockLockInfos loads the line's locks once and
 * reuses any that match a stock record; otherwise it creates a new one with quantities summed from
 * that stock's detail rows. GetOutStockLockInfo creates fresh records for whole pallets with
 * quantity 1 and does not check existing locks. Neither method saves anything: both return lists
 * for the caller to persist.
 */
using DORDEBEX_Core.BaseServices;
using DORDEBEX_IOutboundRepository;
using DORDEBEX_Model.Models;
using DORDEBEX_Core.Helper;
using DORDEBEX_Core.Enums;
using DORDEBEX_Common.StockEnum;

namespace DORDEBEX_IOutboundService
{
    public class OutStockLockInfoService : ServiceBase<Dt_OutStockLockInfo, IOutStockLockInfoRepository>, IOutStockLockInfoService
    {
        /// <summary>
        /// Gives the query methods below typed access to the repository passed to the base class.
        /// </summary>
        public IOutStockLockInfoRepository Repository => BaseDal;
        public OutStockLockInfoService(IOutStockLockInfoRepository BaseDal) : base(BaseDal)
        {
        }

        /// <summary>
        /// Returns one record per entry of outStocks, in the same order; an empty list in gives an
        /// empty list out, and a null taskNum marks the records as not yet dispatched.
        /// </summary>
        public List<Dt_OutStockLockInfo> GetOutStockLockInfos(Dt_OutboundOrder outboundOrder, Dt_OutboundOrderDetail outboundOrderDetail, List<Dt_StockInfo> outStocks,int? taskNum=null)
        {
            List<Dt_OutStockLockInfo> outStockLockInfos = new List<Dt_OutStockLockInfo>();

            // Loaded once before the loop, so each stock is matched in memory instead of with one
            // query per pallet.
            var lockInfo= GetByOrderDetailId(outboundOrderDetail.Id);

            foreach (var item in outStocks)
            {
                // The OrderDetailId check repeats the query filter; a reused record keeps its
                // stored quantities.
                var outStockLockInfo = lockInfo.FirstOrDefault(x => x.StockId == item.Id && x.OrderDetailId == outboundOrderDetail.Id);

                // Example: if the pallet has rows for this material with outbound 5/stock 20 and
                // outbound 3/stock 10, plus a row for another material, then AssignQuantity is 8
                // and OriginalQuantity is 30.
                if (outStockLockInfo == null)
                {
                    // Quantities and BatchNo come only from detail rows of this line's material,
                    // so a mixed pallet locks just its matching part.
                    outStockLockInfo = new Dt_OutStockLockInfo
                    {
                        PalletCode = item.PalletCode,
                        AssignQuantity = item.Details.Where(x => x.MaterielCode == outboundOrderDetail.MaterielCode).Sum(x => x.OutboundQuantity),
                        MaterielCode = outboundOrderDetail.MaterielCode,
                        BatchNo = item.Details.Where(x => x.MaterielCode == outboundOrderDetail.MaterielCode).Select(x=>x.BatchNo).FirstOrDefault(),
                        LocationCode = item.LocationCode,
                        MaterielName = outboundOrderDetail.MaterielName,
                        OrderDetailId = outboundOrderDetail.Id,
                        OrderNo = outboundOrder.OrderNo,
                        OrderType = outboundOrder.OrderType,
                        OriginalQuantity = item.Details.Where(x => x.MaterielCode == outboundOrderDetail.MaterielCode).Sum(x => x.StockQuantity),
                        StockId = item.Id,
                        TaskNum = taskNum
                    };
                }

                // Status and task number are set on reused records too, so passing a task number
                // moves an existing lock to awaiting shipment under that task.
                outStockLockInfo.Status = taskNum==null? UtilConvert.ObjToInt(OutStockStatus.未下发): UtilConvert.ObjToInt(OutStockStatus.待出库);
                outStockLockInfo.TaskNum = taskNum;

                outStockLockInfos.Add(outStockLockInfo);

            }

            return outStockLockInfos;




        }


        /// <summary>
        /// Returns every lock on the line, whatever its status.
        /// </summary>
        public List<Dt_OutStockLockInfo> GetByOrderDetailId(int orderDetailId)
        {
            return Repository.QueryData(x => x.OrderDetailId == orderDetailId);
        }


        /// <summary>
        /// The enum is converted to int so that it matches the integer stored in Status.
        /// </summary>
        public List<Dt_OutStockLockInfo> GetByOrderDetailId(int orderDetailId, OutStockStatus outStockStatus)
        {
            return Repository.QueryData(x => x.OrderDetailId == orderDetailId && x.Status == outStockStatus.ObjToInt());
        }


        /// <summary>
        /// 生成出库锁定信息
        /// </summary>
        /// <param name="outboundOrder">出库单头</param>
        /// <param name="item">出库单明细</param>
        /// <param name="dt_StockInfos">WMS库存物料</param>
        /// <param name="taskNum">反馈的作业号</param>
        /// <returns></returns>
        public List<Dt_OutStockLockInfo> GetOutStockLockInfo(Dt_OutboundOrder outboundOrder, Dt_OutboundOrderDetail item,List<Dt_StockInfo> dt_StockInfos, int? taskNum = null,string batchNo=null)
        {
            // No stored locks are read, so every call makes new records even for pallets that are
            // already locked.
            List<Dt_OutStockLockInfo> outStockLockInfos = new List<Dt_OutStockLockInfo>();
            foreach (Dt_StockInfo dt_StockInfo in dt_StockInfos)
            {
                // BatchNo comes from the parameter rather than the stock, OrderQuantity is copied
                // from the order line, and Status uses OutLockStockStatusEnum rather than the
                // OutStockStatus used by GetOutStockLockInfos.
                Dt_OutStockLockInfo outStockLockInfo = new Dt_OutStockLockInfo
                {
                    PalletCode = dt_StockInfo.PalletCode,
                    AssignQuantity = 1,//N1仓库出库锁定是按盘（WAS暂时不需要考虑拆托）
                    MaterielCode = item.MaterielCode,
                    BatchNo = batchNo,
                    LocationCode = dt_StockInfo.LocationCode,
                    MaterielName = item.MaterielName,
                    OrderDetailId = item.Id,
                    OrderNo = outboundOrder.OrderNo,
                    OrderType = outboundOrder.OrderType,
                    OriginalQuantity = 1,
                    Status = taskNum == null ? UtilConvert.ObjToInt(OutLockStockStatusEnum.Not_Assigned) : UtilConvert.ObjToInt(OutLockStockStatusEnum.Unexecuted),//未下发：Not_Assigned 待出库：Unexecuted
                    StockId = dt_StockInfo.Id,
                    TaskNum = taskNum,
                    OrderQuantity=item.OrderQuantity
                };
                outStockLockInfos.Add(outStockLockInfo);
            }

            return outStockLockInfos;
        }


    }
}
