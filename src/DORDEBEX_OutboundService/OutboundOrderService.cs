/*
 * Creates and edits outbound orders with their detail lines. AddData turns the posted dictionaries
 * into an add DTO and hands it to AddOutboundOrder. AddOutboundOrder validates it through
 * CheckOutboundOrderAddData, assigns a time-based order number and inserts the order with its
 * details in one navigation insert. UpdateData rejects repeated material codes, keeps only new or
 * still-waiting detail rows and passes them back as dictionaries to the base update.
 * AddOutboundOrder reports failures as error responses carrying a message.
 */
using AutoMapper;
using System;
using System.Collections.Generic;
using System.Linq;
using DORDEBEX_Core;
using DORDEBEX_Core.BaseServices;
using DORDEBEX_Core.Enums;
using DORDEBEX_Core.Helper;
using DORDEBEX_Core.Utilities;
using DORDEBEX_DTO.Outbound;
using DORDEBEX_IBasicService;
using DORDEBEX_IOutboundRepository;
using DORDEBEX_IOutboundService;
using DORDEBEX_IStockService;
using DORDEBEX_Model.Models;

namespace DORDEBEX_OutboundService
{
    public class OutboundOrderService : ServiceBase<Dt_OutboundOrder, IOutboundOrderRepository>, IOutboundOrderService
    {
        private readonly IMapper _mapper;

        private readonly IMaterielInfoService _materielInfoService;

        private readonly IStockInfoService _stockService;
        private readonly IStockInfoDetailService _stockDetailService;

        /// <summary>
        /// Same object as BaseDal, typed as the outbound order repository for queries such as the
        /// order-number count.
        /// </summary>
        public IOutboundOrderRepository Repository => BaseDal;

        public OutboundOrderService(IOutboundOrderRepository BaseDal, IMapper mapper,
            IMaterielInfoService materielInfoService,
            IStockInfoDetailService stockDetailService, IStockInfoService stockInfoService) : base(BaseDal)
        {
            _mapper = mapper;
            _materielInfoService = materielInfoService;
            _stockDetailService = stockDetailService;
            _stockService = stockInfoService;
        }

        /// <summary>
        /// Overrides the base add so new orders always go through the validation and numbering in
        /// AddOutboundOrder; Details is replaced with a fresh list holding every posted detail row.
        /// </summary>
        public override WebResponseContent AddData(SaveModel saveModel)
        {
            OutboundOrderAddDTO order = saveModel.MainData.DicToModel<OutboundOrderAddDTO>();
            List<OutboundOrderDetailAddDTO> orders = saveModel.DetailData.DicToIEnumerable<OutboundOrderDetailAddDTO>();
            order.Details = new List<OutboundOrderDetailAddDTO>();
            order.Details.AddRange(orders);
            return AddOutboundOrder(order);
        }

        /// <summary>
        /// 修改订单数据
        /// </summary>
        /// <param name="saveModel"></param>
        /// <returns></returns>
        public override WebResponseContent UpdateData(SaveModel saveModel)
        {
            List<Dt_OutboundOrderDetail> lstOrderDetail = saveModel.DetailData.DicToIEnumerable<Dt_OutboundOrderDetail>();
            // The duplicate check runs on all posted rows, before the status filter, so two rows
            // with material code A fail the whole update even if one of them would be filtered
            // out.
            if (lstOrderDetail.GroupBy(x => x.MaterielCode).Select(x => x.Count()).Any(x => x > 1))
            {
                return WebResponseContent.Instance.Error("物料重复");
            }

            //获取前端编辑的单据明细
            lstOrderDetail = lstOrderDetail.Where(x => (x.Id > 0 && x.OrderDetailStatus == OrderDetailStatusEnum.WaitInbound.ObjToInt()) || x.Id == 0).ToList();

            // The rows kept by the filter are either new (Id 0) or existing rows still in
            // WaitInbound status. They are turned back into dictionaries by a JSON round trip, and
            // the camelCase resolver turns a property such as MaterielCode into the key
            // materielCode.
            var lstDicDetail = new List<Dictionary<string, object>>();
            var setting = new Newtonsoft.Json.JsonSerializerSettings();
            setting.ContractResolver = new Newtonsoft.Json.Serialization.CamelCasePropertyNamesContractResolver();
            foreach (var item in lstOrderDetail)
            {
                var data = Newtonsoft.Json.JsonConvert.SerializeObject(item, setting);
                var dic = Newtonsoft.Json.JsonConvert.DeserializeObject<Dictionary<string, object>>(data);
                // A row whose JSON deserializes to null is skipped.
                if (dic != null) lstDicDetail.Add(dic);
            }

            // Replacing DetailData means the base update receives only the filtered rows; rows in
            // other statuses are not passed on.
            saveModel.DetailData = lstDicDetail;
            return base.UpdateData(saveModel);
        }

        /// <summary>
        /// 新增出库单据
        /// </summary>
        /// <param name="orderAddDTO"></param>
        /// <returns></returns>
        public WebResponseContent AddOutboundOrder(OutboundOrderAddDTO orderAddDTO)
        {
            WebResponseContent webResponse = new WebResponseContent();
            try
            {
                // Stops at the first failed check and returns its message as the error.
                var validateResult = CheckOutboundOrderAddData(orderAddDTO);
                if (!validateResult.success)
                {
                    return WebResponseContent.Instance.Error(validateResult.message);
                }

                // Maps the validated DTO onto the entity with the injected AutoMapper.
                var outboundOrder = _mapper.Map<Dt_OutboundOrder>(orderAddDTO);
                // Order number is the local time to the second and the count of orders already
                // numbered in that second, e.g. the second order at 2024-03-05 14:07:09 gives
                // "240305140709001".
                var orderNo = DateTime.Now.ToString("yyMMddHHmmss");
                outboundOrder.OrderNo = orderNo + Repository.QueryData(x => x.OrderNo.StartsWith(orderNo)).Count.ToString("000");
                outboundOrder.OrderStatus = InboundStatusEnum.ReceiveOrder.ObjToInt();
                // Inserts the order header and its Details collection in one navigation insert.
                BaseDal.Db.InsertNav(outboundOrder).Include(x => x.Details).ExecuteCommand();
                webResponse = WebResponseContent.Instance.OK();
            }
            catch (Exception ex)
            {
                // Any exception from the order-number query, the mapping or the insert becomes an
                // error response with the exception message.
                webResponse = WebResponseContent.Instance.Error(ex.Message);
            }
            return webResponse;
        }

        /// <summary>
        /// 检查出库单数据
        /// </summary>
        /// <param name="outboundOrderAddDTO"></param>
        /// <returns></returns>

        private (bool success, string message, object data) CheckOutboundOrderAddData(OutboundOrderAddDTO outboundOrderAddDTO)
        {
            // Header fields are validated before the detail list; the first failing result is
            // returned unchanged.
            var result = ModelValidate.ValidateModelData(outboundOrderAddDTO);
            if (!result.success)
            {
                return result;
            }

            result = ModelValidate.ValidateModelData(outboundOrderAddDTO.Details);
            if (!result.success)
            {
                return result;
            }

            // OrderType must equal the integer value of one of the OutOrderTypeEnum members.
            IEnumerable<int> outOrderTypeList = Enum.GetValues<OutOrderTypeEnum>().Cast<int>();
            if (!outOrderTypeList.Contains(outboundOrderAddDTO.OrderType))
            {
                return (false, "未找到该单据类型", outboundOrderAddDTO);
            }

            // All detail material codes are sent in one call; the check fails if the materiel
            // service returns false for the list.
            List<string> materielCodes = outboundOrderAddDTO.Details.Select(x => x.MaterielCode).ToList();
            if (!_materielInfoService.ExsitMateriels(materielCodes))
            {
                return (false, "有物料信息未录入，请录入物料信息", outboundOrderAddDTO);
            }

            // An order is a duplicate only if an existing order has the same UpperOrderNo and that
            // stored value is not null or empty, so orders without an upper order number never
            // clash here.
            var sourceOrder = Repository.QueryFirst(x => x.UpperOrderNo == outboundOrderAddDTO.UpperOrderNo && !string.IsNullOrEmpty(x.UpperOrderNo));
            if (sourceOrder != null)
            {
                return (false, "单据已存在", outboundOrderAddDTO);
            }

            return (true, "成功", outboundOrderAddDTO);
        }

        public WebResponseContent ReleaseOutOrder(int orderId)
        {
            WebResponseContent webResponse = new WebResponseContent();

            try
            {
            }
            catch (Exception)
            {
            }

            return webResponse;
        }
    }
}
