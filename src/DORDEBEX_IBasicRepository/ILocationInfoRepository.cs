/*
 * Location repository adding a batch lookup by codes and a status change applied to a list and
 * saved in one update.
 */
using DORDEBEX_Core.Enums;
using DORDEBEX_Core.BaseRepository;
using DORDEBEX_Model.Models;

namespace DORDEBEX_IBasicRepository
{
    public interface ILocationInfoRepository : IRepository<Dt_LocationInfo>
    {
        List<Dt_LocationInfo> GetLocationInfos(List<string> locationCodes);
        void UpdateLocationStatus(List<Dt_LocationInfo> locationInfos, LocationStatusEnum locationStatus);
    }
}
