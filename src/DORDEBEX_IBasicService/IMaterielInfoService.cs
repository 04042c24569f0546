/*
 * Material service with a check that every given code exists.
 */
using DORDEBEX_Core.BaseServices;
using DORDEBEX_Model.Models;

namespace DORDEBEX_IBasicService
{
    public interface IMaterielInfoService : IService<Dt_MaterielInfo>
    {
        bool ExsitMateriels(List<string> materielCodes);
    }
}
