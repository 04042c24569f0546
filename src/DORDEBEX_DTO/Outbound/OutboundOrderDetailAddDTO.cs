/*
 * One order line of the add input; only MaterielCode carries a validation attribute.
 */
using System.ComponentModel.DataAnnotations;

namespace DORDEBEX_DTO.Outbound
{
    public class OutboundOrderDetailAddDTO
    {
        [Required(ErrorMessage = "物料编号不能为空")]
        public string MaterielCode { get; set; }
        public string MaterielName { get; set; }
        public decimal OrderQuantity { get; set; }
    }
}
