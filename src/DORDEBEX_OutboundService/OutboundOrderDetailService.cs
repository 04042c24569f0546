/*
 * Allocates stock to outbound order lines and releases it again. There are three ways to fill a
 * line: take a location whose total equals the order quantity exactly, walk the usable stocks
 * until the open quantity is covered, or take a user selection and top it up automatically. The
 * allocating methods change entities in memory and return them. LockOutboundStockDataUpdate
 * persists stocks, details, order status, lock records, location-change records and location
 * status, and the public entry points commit or roll back a unit-of-work transaction according to
 * its Status. Revocation passes its reset entities through the same writer with Outbound status.
 */
using AutoMapper;
using Newtonsoft.Json.Linq;
using SqlSugar;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using DORDEBEX_Common.CommonEnum;
using DORDEBEX_Core;
using DORDEBEX_Core.BaseRepository;
using DORDEBEX_Core.BaseServices;
using DORDEBEX_Core.Enums;
using DORDEBEX_Core.Helper;
using DORDEBEX_DTO;
using DORDEBEX_DTO.Outbound;
using DORDEBEX_DTO.Stock;
using DORDEBEX_IBasicRepository;
using DORDEBEX_IBasicService;
using DORDEBEX_IOutboundRepository;
using DORDEBEX_IOutboundService;
using DORDEBEX_IRecordService;
using DORDEBEX_IStockRepository;
using DORDEBEX_IStockService;
using DORDEBEX_Model.Models;

namespace DORDEBEX_OutboundService
{
    /// <summary>
    /// 出库单明细表服务实现
    /// </summary>
    public class OutboundOrderDetailService : ServiceBase<Dt_OutboundOrderDetail, IOutboundOrderDetailRepository>, IOutboundOrderDetailService
    {
        /// <summary>
        /// Shared by every entry point below: BeginTran, CommitTran and RollbackTran frame the
        /// writes made through the other services.
        /// </summary>
        private readonly IUnitOfWorkManage _unitOfWorkManage;
        private readonly IStockService _stockService;
        private readonly IBasicService _basicService;
        private readonly IRecordService _recordService;
        private readonly IOutboundRepository _outboundRepository;
        private readonly IOutStockLockInfoService _outStockLockInfoService;

        /// <summary>
        /// Exposes the base-class data access object under the service interface.
        /// </summary>
        public IOutboundOrderDetailRepository Repository => BaseDal;

        public OutboundOrderDetailService(IOutboundOrderDetailRepository BaseDal,
            IUnitOfWorkManage unitOfWorkManage,
            IStockService stockService,
            IBasicService basicService,
            IRecordService recordService,
            IOutboundRepository outboundRepository,
            IOutStockLockInfoService outStockLockInfoService) : base(BaseDal)
        {

            _unitOfWorkManage = unitOfWorkManage;
            _stockService = stockService;
            _basicService = basicService;
            _recordService = recordService;
            _outboundRepository = outboundRepository;
            _outStockLockInfoService = outStockLockInfoService;
        }


        /// <summary>
        /// 智能选择出库库存
        /// </summary>
        /// <param name="outboundOrderDetails"></param>
        /// <returns></returns>
        /// <exception cref="Exception"></exception>
        public (List<Dt_StockInfo> stockInfos, List<Dt_OutboundOrderDetail> outboundOrderDetails, List<Dt_OutStockLockInfo> outStockLockInfos, List<Dt_LocationInfo> locationInfos, Dt_OutboundOrder outboundOrder) AssignStockOutbound(List<Dt_OutboundOrderDetail> outboundOrderDetails)
        {
            // All lines must belong to one order, because a single order is loaded from the first
            // line and its status is set for all of them.
            if (outboundOrderDetails.GroupBy(x => x.OrderId).Count() > 1)
            {
                throw new Exception("请勿同时操作多个单据明细");
            }
            // The order from the first line is loaded once and changed inside the loop, then
            // returned with the rest.
            var outboundOrder = _outboundRepository.OutboundOrderRepository.QueryFirst(x => x.Id == outboundOrderDetails.FirstOrDefault().OrderId);
            var stockInfos = new List<Dt_StockInfo>();
            // Collects the locations already taken in this call, so a later line cannot pick the
            // same location.
            var locationCodes = new List<string>();
            var outStockLockInfo = new List<Dt_OutStockLockInfo>();
            var locationInfo = new List<Dt_LocationInfo>();
            foreach (var item in outboundOrderDetails)
            {

                // Joins each stock to its details on StockId and keeps only rows where both the
                // stock and the detail have status 可出库 and the detail's material matches this
                // line. It then groups the rows by location, so each view describes one location.
                var stockSelectViews = QueryTabs<Dt_StockInfo, Dt_StockInfoDetail, StockSelectViewDTO>((a, b) => a.Id == b.StockId, (a, b) => new StockSelectViewDTO
                {
                    LocationCode = a.LocationCode,
                    MaterielCode = b.MaterielCode,
                    MaterielName = b.MaterielName,
                    PalletCode = a.PalletCode,
                    UseableQuantity = b.StockQuantity,
                    BatchNo = b.BatchNo,
                    InDate = a.InDate,
                    GateCode = a.GateCode,
                    Area = a.Area,
                    Type=a.Type,
                    WarehouseCode=a.WarehouseCode,
                    AreaCode=a.AreaCode,
                    RoadwayCode=a.RoadwayCode,
                }, a => a.StockStatus == StockStatusEmun.可出库.ObjToInt(), b => b.Status == StockStatusEmun.可出库.ObjToInt() && b.MaterielCode == item.MaterielCode, x => true).GroupBy(x => x.LocationCode)
               .Select(x => new StockSelectViewDTO
               {
                   LocationCode = x.FirstOrDefault()?.LocationCode ?? "",
                   MaterielCode = x.FirstOrDefault()?.MaterielCode ?? "",
                   MaterielName = x.FirstOrDefault()?.MaterielName ?? "",
                   PalletCode = x.Select(v => v.PalletCode).ToList().Aggregate((i, j) => i + "," + j),
                   UseableQuantity = x.Sum(v => v.UseableQuantity),
                   BatchNo = x.FirstOrDefault()?.BatchNo ?? "",
                   InDate = x.FirstOrDefault()?.InDate,
                   GateCode = x.FirstOrDefault()?.GateCode,
                   Area = x.FirstOrDefault()?.Area,
                   Type=x.FirstOrDefault()?.Type,
                   WarehouseCode=x.FirstOrDefault()?.WarehouseCode,
                   AreaCode=x.FirstOrDefault()?.AreaCode,
                   RoadwayCode=x.FirstOrDefault()?.RoadwayCode,
               }).ToList();

                // This throws when nothing of this material is outbound-ready at all, before the
                // exact-match search. The later throw covers stock that exists but matches no
                // quantity.
                if (stockSelectViews.Count < 1) throw new Exception("未找到可分配库存");
                // Only a location whose summed quantity equals the order quantity exactly, and that
                // no earlier line of this call took, is taken, oldest InDate first; none matching
                // leaves null for the check below.
                var stockSelectView = stockSelectViews.Where(x => x.UseableQuantity == item.OrderQuantity && !locationCodes.Contains(x.LocationCode)).OrderBy(x => x.InDate).FirstOrDefault();
                //库存不足
                if (stockSelectView == null)
                {
                    throw new Exception("未找到可分配库存");
                }

                // The lock quantity is set, not added, to the location total, which here always
                // equals the order quantity.
                item.LockQuantity = stockSelectView.UseableQuantity;
                item.OrderDetailStatus = OrderDetailStatusEnum.锁定中.ObjToInt();
                // Every stock at the chosen location is reloaded and marked 出库锁定 in memory; this
                // method does not write them.
                var curStockInfos = _stockService.StockInfoService.Repository.QueryData(x => x.LocationCode == stockSelectView.LocationCode);
                curStockInfos.ForEach(x => x.StockStatus = StockStatusEmun.出库锁定.ObjToInt());
                // Each allocated line sets the same order status on the shared order object.
                outboundOrder.OrderStatus = OutboundStatusEnum.收货.ObjToInt();
                outStockLockInfo.AddRange(_outStockLockInfoService.GetOutStockLockInfo(outboundOrder, item, curStockInfos, batchNo: stockSelectView.BatchNo));
                stockInfos.AddRange(curStockInfos);
                locationCodes.Add(stockSelectView.LocationCode);
            }
            // Locations are loaded once for all chosen codes after the loop and marked Locking in
            // memory for the caller to save.
            locationInfo.AddRange(_basicService.LocationInfoService.Repository.GetLocationInfos(locationCodes));
            locationInfo.ForEach(x => x.LocationStatus = LocationStatusEnum.Locking.ObjToInt());
            return (stockInfos, outboundOrderDetails, outStockLockInfo, locationInfo, outboundOrder);
        }
        /// <summary>
        /// This override only forwards to the base paging query.
        /// </summary>
        public override PageGridData<Dt_OutboundOrderDetail> GetPageData(PageDataOptions options)
        {
            return base.GetPageData(options);
        }

        /// <summary>
        /// 锁定出库库存
        /// </summary>
        /// <param name="orderDetailId"></param>
        /// <returns></returns>
        /// <exception cref="Exception"></exception>
        public WebResponseContent LockOutboundStock(int orderDetailId)
        {
            // The line is read fresh, and CheckDeital rejects a missing line or any status other
            // than 未处理.
            var outboundOrderDetail = BaseDal.QueryFirst(x => x.Id == orderDetailId);
            var check = CheckDeital(outboundOrderDetail);
            if (!check.success) return WebResponseContent.Instance.Error(check.msg);
            // The open quantity is what is ordered minus what is already locked. For example,
            // order 10 with 3 locked gives 7.
            var needQuantity = outboundOrderDetail.OrderQuantity - outboundOrderDetail.LockQuantity;
            // Each stock's free quantity is counted as StockQuantity minus OutboundQuantity,
            // summed over the details of the line's material.
            var useableStocks = _stockService.StockInfoService.GetUseableStocks(outboundOrderDetail.MaterielCode);
            // The line's material free on all usable stocks decides whether the loop below can stop
            // at the need or must take every stock.
            var useableQuantity = useableStocks.Select(x => x.Details.Where(v => v.MaterielCode == outboundOrderDetail.MaterielCode).Sum(v => v.StockQuantity - v.OutboundQuantity)).Sum(x => x);
            //可用数量足够时分配到需求数量为止，否则分配全部可用库存
            var enough = useableQuantity >= needQuantity;
            // When stock is enough, the loop stops once the need reaches 0, which always happens
            // by the last stock because the total covers it. When it is not enough, each stock's
            // free quantity is below the remaining need, so every stock goes through the
            // take-whole branch. Example: need 10, stocks free 4 then 8. The first stock gives 4
            // and the need becomes 6; the second gives 6 through the partial branch.
            for (int index = 0; enough ? needQuantity > 0 : index < useableStocks.Count; index++)
            {
                var stockInfo = useableStocks[index];
                var stockQuantity = stockInfo.Details.Where(x => x.MaterielCode == outboundOrderDetail.MaterielCode).Sum(x => x.StockQuantity - x.OutboundQuantity);
                // A stock holding less than what is still needed is taken whole: every detail of
                // this material has its OutboundQuantity raised to its StockQuantity and the
                // remainder carries on to the next stock.
                if (stockQuantity < needQuantity)
                {
                    outboundOrderDetail.LockQuantity += stockQuantity;
                    stockInfo.Details.Where(x => x.MaterielCode == outboundOrderDetail.MaterielCode).ToList().ForEach(x => x.OutboundQuantity = x.StockQuantity);
                    needQuantity -= stockQuantity;
                }
                else
                {
                    // The whole remaining need is added to LockQuantity first, and then spread
                    // over this stock's details.
                    outboundOrderDetail.LockQuantity += needQuantity;
                    // Details are filled in order until the need is used up. Example: need 4,
                    // details free 2 and 5. The first detail is filled completely and the need
                    // becomes 2; the second gets +2 and the need becomes 0. The remaining details
                    // are left unchanged.
                    stockInfo.Details.ForEach(x =>
                    {
                        if (x.StockQuantity > x.OutboundQuantity && x.MaterielCode == outboundOrderDetail.MaterielCode)
                        {
                            if (x.StockQuantity - x.OutboundQuantity >= needQuantity)
                            {
                                x.OutboundQuantity += needQuantity;
                                needQuantity = 0;
                            }
                            else
                            {
                                needQuantity -= x.StockQuantity - x.OutboundQuantity;
                                x.OutboundQuantity = x.StockQuantity;
                            }
                        }
                    });
                }
            }
            // The adjusted stocks and line are returned in the response data. Nothing in this
            // method writes them.
            return WebResponseContent.Instance.OK(data: new { stockInfos = useableStocks, outboundOrderDetail });
  
        }
        /// <summary>
        /// Used only by LockOutboundStock(int), which allows only lines still at 未处理.
        /// </summary>
        private (bool success, string msg) CheckDeital(Dt_OutboundOrderDetail outboundOrderDetail)
        {
            if (outboundOrderDetail == null)
            {
               return (false, "未找到出库单明细信息");
            }
            //只有待处理状态可进行锁定操作
            if (outboundOrderDetail.OrderDetailStatus != OrderDetailStatusEnum.未处理.ObjToInt())
            {
                return (false, "该明细不可操作");
            }
            return (true, "成功");
        }

        /// <summary>
        /// 锁定出库库存
        /// </summary>
        /// <param name="outboundOrderDetail">出库单明细</param>
        /// <param name="stockSelectViews">库存选择数据</param>
        /// <returns></returns>
        /// <exception cref="Exception"></exception>
        public (List<Dt_StockInfo> stockInfos, Dt_OutboundOrderDetail outboundOrderDetail, List<Dt_OutStockLockInfo> outStockLockInfos, List<Dt_LocationInfo> locationInfos) AssignStockOutbound(Dt_OutboundOrderDetail outboundOrderDetail, List<StockSelectViewDTO> stockSelectViews)
        {
            // This check also runs in LockOutboundStock(int, list) before the call. Failure here
            // throws, so the caller's catch turns it into an error response.
            var check = CheckSelectStockDeital(outboundOrderDetail, stockSelectViews);
            if (!check.success) throw new Exception(check.msg);
            var outboundOrder= _outboundRepository.OutboundOrderRepository.QueryFirst(x => x.Id == outboundOrderDetail.OrderId);
            var needQuantity = (outboundOrderDetail.OrderQuantity - outboundOrderDetail.LockQuantity);
            // surplusQuantity tracks the part of the need not yet covered by the selection, and it
            // is what the automatic top-up is asked for.
            var surplusQuantity = needQuantity;
            // The selected batch/material views are turned into detail rows, and their StockIds
            // load the full stocks with all their details.
            var outStocks = _stockService.StockInfoService.Repository.GetStockInfosByIds(_stockService.StockInfoDetailService.GetStockInfosByBatchNoCodes(stockSelectViews).Select(x => x.StockId).ToList());
            // The added lock quantity is the line's material free on the selected stocks, taken
            // before that material on each of them is fully reserved by setting OutboundQuantity
            // to StockQuantity.
            var lockQuantity = outStocks.Sum(x => x.Details.Where(v => v.MaterielCode == outboundOrderDetail.MaterielCode).Sum(v => v.StockQuantity - v.OutboundQuantity));
            outboundOrderDetail.LockQuantity += lockQuantity;
            outStocks.ForEach(x =>
            {
                x.Details.Where(v => v.MaterielCode == outboundOrderDetail.MaterielCode).ToList().ForEach(v =>
                {
                    v.OutboundQuantity = v.StockQuantity;
                });
            });
            surplusQuantity -= lockQuantity;
            // The top-up runs only while the line is still short after the selection.
            if (outboundOrderDetail.OrderQuantity > outboundOrderDetail.LockQuantity)
            {
                var useableStocks = _stockService.StockInfoService.GetUseableStocks(outboundOrderDetail.MaterielCode);
                // Stocks already taken by the selection are excluded, so the top-up cannot count
                // the same stock twice.
                useableStocks = useableStocks.Where(x => !outStocks.Select(v => v.Id).Contains(x.Id)).ToList();
                var assigntStocks = _stockService.StockInfoService.GetOutboundStocks(useableStocks, outboundOrderDetail.MaterielCode, surplusQuantity, out decimal residueQuantity);
                // residueQuantity is what GetOutboundStocks could not cover, so only the covered
                // difference is added. Example: need 5, 2 left over gives +3.
                outboundOrderDetail.LockQuantity += surplusQuantity - residueQuantity;
                // Stocks from the top-up join the selected ones, so lock records and locations
                // cover both.
                outStocks.AddRange(assigntStocks);
            }
            // A line still short of its order quantity stays 分配中 so it can be allocated again
            // later. Once covered, it becomes 已分配.
            outboundOrderDetail.OrderDetailStatus = outboundOrderDetail.OrderQuantity > outboundOrderDetail.LockQuantity ? OrderDetailStatusEnum.分配中.ObjToInt() : OrderDetailStatusEnum.已分配.ObjToInt();
            // Lock records are built from the order, the updated line and all stocks drawn on.
            var outStockLockInfo = _outStockLockInfoService.GetOutStockLockInfos(outboundOrder, outboundOrderDetail, outStocks);
            var locationInfo = _basicService.LocationInfoService.Repository.GetLocationInfos(outStocks.Select(x => x.LocationCode).ToList());
            return (outStocks, outboundOrderDetail, outStockLockInfo, locationInfo);
        }
        /// <summary>
        /// Allocation runs before the transaction starts. Only the writes made through
        /// LockOutboundStockDataUpdate are inside it.
        /// </summary>
        public WebResponseContent LockOutboundStock(int orderDetailId, List<StockSelectViewDTO> stockSelectViews)
        {
            try
            {
                var outboundOrderDetail = BaseDal.QueryFirst(x => x.Id == orderDetailId);
                var check = CheckSelectStockDeital(outboundOrderDetail, stockSelectViews);
                if (!check.success) throw new Exception(check.msg);
                var result = AssignStockOutbound(outboundOrderDetail, stockSelectViews);
                _unitOfWorkManage.BeginTran();
                // The single line is wrapped in a list because the shared writer handles any
                // number of lines.
                var returnResult= LockOutboundStockDataUpdate(result.stockInfos, new List<Dt_OutboundOrderDetail>() { result.outboundOrderDetail }, result.outStockLockInfos, result.locationInfos);
                if (returnResult.Status)
                {

                    _unitOfWorkManage.CommitTran();
                }
                else
                {
                    _unitOfWorkManage.RollbackTran();
                }
                // The writer's response is returned whether the transaction was committed or
                // rolled back, so its error message reaches the caller.
                return returnResult;
            }
            catch (Exception ex)
            {
                // Any failure in the check, the allocation or the writer ends here with a rollback
                // and an error response carrying the exception message.
                _unitOfWorkManage.RollbackTran();
                return WebResponseContent.Instance.Error(ex.Message);
            }

        }
        public WebResponseContent LockOutboundStock(int[] keys)
        {
            try
            {
                var stockSelectViews = new List<StockSelectViewDTO>();
                var outStocks = new List<Dt_StockInfo>();
                var outboundOrderDetails = new List<Dt_OutboundOrderDetail>();
                var outStockLockInfos = new List<Dt_OutStockLockInfo>();
                var locationInfos = new List<Dt_LocationInfo>();
                // Every key is validated and allocated first; any failing key throws and the
                // transaction is rolled back, so nothing is written. The selection list stays
                // empty, so every line is filled through automatic allocation only.
                _unitOfWorkManage.BeginTran();
                foreach (var item in keys)
                {
                    var outboundOrderDetail = BaseDal.QueryFirst(x => x.Id == item);
                    var check = CheckSelectStockDeital(outboundOrderDetail, stockSelectViews);
                    if (!check.success) throw new Exception(check.msg);
                    var result = AssignStockOutbound(outboundOrderDetail, stockSelectViews);
                    // The stocks drawn on are stored as locked at once, so the next line's
                    // allocation, which reloads the usable stocks, does not draw on them again.
                    result.stockInfos.ForEach(x => x.StockStatus = StockStatusEmun.出库锁定.ObjToInt());
                    _stockService.StockInfoService.Repository.UpdateData(result.stockInfos);
                    // A line that drew on no stock is left out of the batch write, so its changed
                    // lock quantity and status are not saved.
                    if (result.stockInfos.Count>0)
                    {
                        outStocks.AddRange(result.stockInfos);
                        outboundOrderDetails.Add(result.outboundOrderDetail);
                        outStockLockInfos.AddRange(result.outStockLockInfos);
                        locationInfos.AddRange(result.locationInfos);
                    }
                }
                // All lines are written together once every key has been allocated. The commit
                // depends on this single result.
                var returnResult= LockOutboundStockDataUpdate(outStocks, outboundOrderDetails, outStockLockInfos, locationInfos);
                if (returnResult.Status)
                {

                    _unitOfWorkManage.CommitTran();
                }
                else
                {
                    _unitOfWorkManage.RollbackTran();
                }
                return returnResult;
            }
            catch (Exception ex)
            {
                _unitOfWorkManage.RollbackTran();
                return WebResponseContent.Instance.Error(ex.Message);
            }

        }

        /// <summary>
        /// locationStatus decides both the stock status that is written and the location status
        /// that is set. Outbound gives 可出库 on the stocks; any other value gives 出库锁定. tasks is
        /// optional and only supplies task numbers for the change record.
        /// </summary>
        public WebResponseContent LockOutboundStockDataUpdate(List<Dt_StockInfo> stockInfos, List<Dt_OutboundOrderDetail> outboundOrderDetails, List<Dt_OutStockLockInfo> outStockLockInfos, List<Dt_LocationInfo> locationInfos, LocationStatusEnum locationStatus = LocationStatusEnum.Locking, List<Dt_Task> tasks = null)
        {
            try
            {
                //更新库存状态
                var stockInfosDetails = new List<Dt_StockInfoDetail>();
                foreach (var item in stockInfos)
                {
                    //库存状态不为预警设置的状态需要重新设置库存状态
                    if (item.StockStatus != StockStatusEmun.预警.ObjToInt())
                    {
                        item.StockStatus = (locationStatus == LocationStatusEnum.Outbound ? StockStatusEmun.可出库 : StockStatusEmun.出库锁定).ObjToInt();
                        item.Details.ForEach(x =>
                        {
                            // Details copy the stock's new status, so stock and detail statuses
                            // stay equal after a lock or release.
                            x.Status = item.StockStatus;
                        });

                    }
                    stockInfosDetails.AddRange(item.Details);
                }
                _stockService.StockInfoService.Repository.UpdateData(stockInfos);
                _stockService.StockInfoDetailService.Repository.UpdateData(stockInfosDetails);
                // The orders of all given lines are loaded with their details, so each order
                // status can be worked out from its full set of lines.
                var orderDatas=_outboundRepository.OutboundOrderRepository.GetStockInfos(outboundOrderDetails.Select(x=>x.OrderId).ToList());
                foreach (var item in outboundOrderDetails)
                {
                    var order = orderDatas.Where(x=>x.Id==item.OrderId).FirstOrDefault();
                    // The stored copy of the line is replaced by the updated one, so the status
                    // check below sees the new line status.
                    order.Details.RemoveAll(x=>x.Id==item.Id);
                    order.Details.Add(item);
                    // An order with any line past 未处理 gets 收货. An order whose lines are all 未处理
                    // gets 入库, as happens after every line of it is revoked.
                    order.OrderStatus = order.Details.FirstOrDefault(x => x.OrderDetailStatus != OrderDetailStatusEnum.未处理.ObjToInt()) != null ? OutboundStatusEnum.收货.ObjToInt() : OutboundStatusEnum.入库.ObjToInt();   
                }
                _outboundRepository.OutboundOrderRepository.UpdateData(orderDatas);
                //出库单明细
                BaseDal.UpdateData(outboundOrderDetails);
                // Lock records without an Id are new and inserted, while records with an Id are
                // updated. In this way newly built records and revoked existing ones share one
                // call.
                var addOutStockLockInfo = outStockLockInfos.Where(x => x.Id == 0).ToList();
                if (addOutStockLockInfo != null && addOutStockLockInfo.Any())
                {
                    _outStockLockInfoService.Repository.AddData(addOutStockLockInfo);
                }
                var updateOutStockLockInfo = outStockLockInfos.Where(x => x.Id > 0).ToList();
                if (updateOutStockLockInfo != null && updateOutStockLockInfo.Any())
                {
                    _outStockLockInfoService.Repository.UpdateData(updateOutStockLockInfo);
                }

                // The location change is recorded with the target status before the locations
                // themselves are updated.
                _recordService.LocationStatusChangeRecordSetvice.AddLocationStatusChangeRecord(locationInfos, locationStatus.ObjToInt(), StockChangeType.新增.ObjToInt(), tasks: tasks?.Select(x => x.TaskNum).ToList());
                //设置库位状态
                _basicService.LocationInfoService.Repository.UpdateLocationStatus(locationInfos, locationStatus);
                return WebResponseContent.Instance.OK();
            }
            catch (Exception ex)
            {
                // Errors are returned, not thrown, so the calling method decides whether to roll
                // back from Status.
                return WebResponseContent.Instance.Error(ex.Message);
            }

        }


        /// <summary>
        /// Allows lines at 未处理 or 分配中, so a partly allocated line can be topped up again.
        /// </summary>
        private (bool success, string msg) CheckSelectStockDeital(Dt_OutboundOrderDetail outboundOrderDetail, List<StockSelectViewDTO> stockSelectViews)
        {
            if (outboundOrderDetail == null)
            {
                return (false, "未找到出库单明细信息");
            }
            //只有待处理和分配中状态可进行锁定操作
            if (outboundOrderDetail.OrderDetailStatus != OrderDetailStatusEnum.未处理.ObjToInt() && outboundOrderDetail.OrderDetailStatus != OrderDetailStatusEnum.分配中.ObjToInt())
            {
                return (false, "该明细不可操作");
            }

            // The selected total may not exceed the open quantity. For example, order 10 with 4
            // locked allows a selection of at most 6, and an empty selection sums to 0 and passes.
            if (stockSelectViews.Sum(x => x.UseableQuantity) > (outboundOrderDetail.OrderQuantity - outboundOrderDetail.LockQuantity))
            {
                return (false, "选择数量超出单据数量");
            }

            return (true, "成功");
        }

        /// <summary>
        /// 撤销锁定出库库存
        /// </summary>
        /// <param name="orderDetailId"></param>
        /// <returns></returns>
        public WebResponseContent RevokeLockOutboundStock(int orderDetailId)
        {
            var outboundOrderDetail = BaseDal.QueryFirst(x => x.Id == orderDetailId);
            var check = CheckRevoke(outboundOrderDetail);
            if (!check.success) return WebResponseContent.Instance.Error(check.msg);
            // Only lock records at 已分配 are revoked, and a line without any is rejected.
            var outStockLockInfos = _outStockLockInfoService.GetByOrderDetailId(orderDetailId, OutStockStatus.已分配);
            if (outStockLockInfos.Count < 1) return WebResponseContent.Instance.Error("未找到已分配的出库信息");
            // Stocks are found through the pallet codes held on the lock records.
            var stockInfos = _stockService.StockInfoService.Repository.GetStockInfosByPalletCodes(outStockLockInfos.Select(x => x.PalletCode).ToList());
            if (stockInfos.Count < 1) return WebResponseContent.Instance.Error("未找到库存信息");
            stockInfos.ForEach(x =>
            {
                x.Details.ForEach(v =>
                {
                    // Every detail of these stocks is reset to 0 OutboundQuantity, whatever its
                    // material.
                    v.OutboundQuantity = 0;
                });
            });
            outboundOrderDetail.OrderDetailStatus = OrderDetailStatusEnum.未处理.ObjToInt();
            // The lock quantity falls back to what has already gone out, so quantity already
            // shipped stays counted against the line.
            outboundOrderDetail.LockQuantity = outboundOrderDetail.OverOutQuantity;
            outStockLockInfos.ForEach(x =>
            {
                // The records keep their Ids, so the writer updates them to 撤销 instead of
                // inserting them.
                x.Status = OutStockStatus.撤销.ObjToInt();
            });
            var locationInfos = _basicService.LocationInfoService.Repository.GetLocationInfos(stockInfos.Select(x => x.LocationCode).ToList());
            // Passing Outbound makes the shared update return the stocks to outbound-ready and
            // record the location change, all in one transaction.
            _unitOfWorkManage.BeginTran();
            // This call is not inside a try block, but the writer catches its own exceptions and
            // reports them through Status, which decides commit or rollback.
            var returnResult = LockOutboundStockDataUpdate(stockInfos, new List<Dt_OutboundOrderDetail>() { outboundOrderDetail }, outStockLockInfos, locationInfos, LocationStatusEnum.Outbound);
            if (returnResult.Status)
            {
                _unitOfWorkManage.CommitTran();
            }
            else
            {
                _unitOfWorkManage.RollbackTran();
            }
            return returnResult;
        }

        /// <summary>
        /// Revocation is allowed from 未处理, 分配中 or 已分配. A line in any other status is refused with
        /// the same message as the lock checks.
        /// </summary>
        private (bool success, string msg) CheckRevoke(Dt_OutboundOrderDetail outboundOrderDetail)
        {
            if (outboundOrderDetail == null)
            {
                return (false, "未找到出库单明细信息");
            }
            //只有待处理、分配中和已分配状态可进行撤销操作
            if (outboundOrderDetail.OrderDetailStatus != OrderDetailStatusEnum.未处理.ObjToInt() && outboundOrderDetail.OrderDetailStatus != OrderDetailStatusEnum.分配中.ObjToInt() && outboundOrderDetail.OrderDetailStatus != OrderDetailStatusEnum.已分配.ObjToInt())
            {
                return (false, "该明细不可操作");
            }
            return (true, "成功");
        }
    }
}
