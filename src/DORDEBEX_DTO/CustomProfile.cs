/*
 * AutoMapper maps the outbound order and order line add DTOs onto their entities by matching
 * property names.
 */
using AutoMapper;
using DORDEBEX_DTO.Outbound;
using DORDEBEX_Model.Models;

namespace DORDEBEX_DTO
{
    public class CustomProfile : Profile
    {
        public CustomProfile()
        {
            CreateMap<OutboundOrderAddDTO, Dt_OutboundOrder>();
            CreateMap<OutboundOrderDetailAddDTO, Dt_OutboundOrderDetail>();
        }
    }
}
