/*
 * Input for adding an outbound order: upper order number, type and its lines.
 */
namespace DORDEBEX_DTO.Outbound
{
    public class OutboundOrderAddDTO
    {
        public string UpperOrderNo { get; set; }
        public int OrderType { get; set; }
        public List<OutboundOrderDetailAddDTO> Details { get; set; }
    }
}
