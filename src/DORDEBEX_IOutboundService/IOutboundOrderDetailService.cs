/*
 * Service for locking outbound order lines against stock. The AssignStockOutbound overloads work
 * on several lines, or on one line with chosen stock rows, and return the stock, lines, lock rows
 * and locations involved. LockOutboundStockDataUpdate takes such a set with an optional location
 * status, Locking by default, and optional tasks. LockOutboundStock locks one line, one line
 * against chosen stock, or several lines by key; RevokeLockOutboundStock acts on one line by Id.
 */
using DORDEBEX_Core;
using DORDEBEX_Core.BaseServices;
using DORDEBEX_Core.Enums;
using DORDEBEX_DTO.Stock;
using DORDEBEX_IOutboundRepository;
using DORDEBEX_Model.Models;

namespace DORDEBEX_IOutboundService
{
    public interface IOutboundOrderDetailService : IService<Dt_OutboundOrderDetail>
    {
        IOutboundOrderDetailRepository Repository { get; }
        (List<Dt_StockInfo> stockInfos, List<Dt_OutboundOrderDetail> outboundOrderDetails, List<Dt_OutStockLockInfo> outStockLockInfos, List<Dt_LocationInfo> locationInfos, Dt_OutboundOrder outboundOrder) AssignStockOutbound(List<Dt_OutboundOrderDetail> outboundOrderDetails);
        (List<Dt_StockInfo> stockInfos, Dt_OutboundOrderDetail outboundOrderDetail, List<Dt_OutStockLockInfo> outStockLockInfos, List<Dt_LocationInfo> locationInfos) AssignStockOutbound(Dt_OutboundOrderDetail outboundOrderDetail, List<StockSelectViewDTO> stockSelectViews);
        WebResponseContent LockOutboundStock(int orderDetailId);
        WebResponseContent LockOutboundStock(int orderDetailId, List<StockSelectViewDTO> stockSelectViews);
        WebResponseContent LockOutboundStock(int[] keys);
        WebResponseContent LockOutboundStockDataUpdate(List<Dt_StockInfo> stockInfos, List<Dt_OutboundOrderDetail> outboundOrderDetails, List<Dt_OutStockLockInfo> outStockLockInfos, List<Dt_LocationInfo> locationInfos, LocationStatusEnum locationStatus = LocationStatusEnum.Locking, List<Dt_Task> tasks = null);
        WebResponseContent RevokeLockOutboundStock(int orderDetailId);
    }
}
