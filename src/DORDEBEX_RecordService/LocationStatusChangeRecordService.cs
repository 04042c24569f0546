/*
 * Writes location status change records through the record repository, one record per location,
 * all in a single AddData call.
 */
using DORDEBEX_Core.BaseServices;
using DORDEBEX_IRecordRepository;
using DORDEBEX_IRecordService;
using DORDEBEX_Model.Models;

namespace DORDEBEX_RecordService
{
    public class LocationStatusChangeRecordService : ServiceBase<Dt_LocationStatusChangeRecord, ILocationStatusChangeRecordRepository>, ILocationStatusChangeRecordService
    {
        public LocationStatusChangeRecordService(ILocationStatusChangeRecordRepository BaseDal) : base(BaseDal)
        {
        }

        /// <summary>
        /// 每个货位一条变更记录，变更前状态取货位当前状态；传入任务号时按相同位置对应
        /// </summary>
        public void AddLocationStatusChangeRecord(List<Dt_LocationInfo> locationInfos, int newStatus, int changeType, List<int> tasks = null)
        {
            // BeforeStatus is read from each location object, so call this before changing
            // LocationStatus on those objects; when tasks is given it needs at least as many items
            // as locationInfos, or the indexer throws ArgumentOutOfRangeException.
            BaseDal.AddData(locationInfos.Select((x, index) => new Dt_LocationStatusChangeRecord
            {
                LocationCode = x.LocationCode,
                BeforeStatus = x.LocationStatus,
                AfterStatus = newStatus,
                ChangeType = changeType,
                TaskNum = tasks?[index]
            }).ToList());
        }
    }
}
