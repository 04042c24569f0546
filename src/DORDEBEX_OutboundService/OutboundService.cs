/*
 * Groups the outbound order, order detail and stock lock services into one object so callers can
 * reach all three through a single dependency.
 */
using AutoMapper;
using DORDEBEX_Core;
using DORDEBEX_Core.BaseRepository;
using DORDEBEX_Core.Helper;
using DORDEBEX_DTO.Outbound;
using DORDEBEX_IBasicRepository;
using DORDEBEX_IOutboundRepository;
using DORDEBEX_IOutboundService;
using DORDEBEX_IStockRepository;
using DORDEBEX_Model.Models;

namespace DORDEBEX_OutboundService
{
    public class OutboundService : IOutboundService
    {
        public IOutboundOrderDetailService OutboundOrderDetailService { get; }
        public IOutboundOrderService OutboundOrderService { get; }
        public IOutStockLockInfoService OutboundStockLockInfoService { get; }

        /// <summary>
        /// Each service comes from the constructor and is stored in a get-only property, so the
        /// references cannot be replaced after construction.
        /// </summary>
        public OutboundService(IOutboundOrderDetailService outboundOrderDetailService, IOutboundOrderService outboundOrderService, IOutStockLockInfoService outboundStockLockInfoService)
        {
            OutboundOrderDetailService = outboundOrderDetailService;
            OutboundOrderService = outboundOrderService;
            OutboundStockLockInfoService = outboundStockLockInfoService;
        }
    }
}
