/*
 * Location service with ServiceBase's generic add, update and paging, exposing its repository so
 * callers reach the location-specific queries.
 */
using DORDEBEX_Core.BaseServices;
using DORDEBEX_IBasicRepository;
using DORDEBEX_IBasicService;
using DORDEBEX_Model.Models;

namespace DORDEBEX_BasicService
{
    public class LocationInfoService : ServiceBase<Dt_LocationInfo, ILocationInfoRepository>, ILocationInfoService
    {
        public ILocationInfoRepository Repository => BaseDal;

        public LocationInfoService(ILocationInfoRepository BaseDal) : base(BaseDal)
        {
        }
    }
}
