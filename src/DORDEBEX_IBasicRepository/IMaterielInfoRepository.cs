/*
 * Material repository with only the generic members.
 */
using DORDEBEX_Core.BaseRepository;
using DORDEBEX_Model.Models;

namespace DORDEBEX_IBasicRepository
{
    public interface IMaterielInfoRepository : IRepository<Dt_MaterielInfo>
    {
    }
}
