using DORDEBEX_Core.BaseServices;
using DORDEBEX_IOutboundRepository;
using DORDEBEX_Model.Models;

namespace MelriRa
{
    public interface IOutboundOrderHtyService : IService<Dt_OutboundOrder_Hty>
    {
        IOutboundOrderHtyRepository Repository { get; }
    }
}
