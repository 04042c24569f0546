/*
 * Bundles the injected location status change record service behind IRecordService and stores only
 * that reference.
 */
using DORDEBEX_IRecordService;

namespace DORDEBEX_RecordService
{
    public class RecordService : IRecordService
    {
        public ILocationStatusChangeRecordService LocationStatusChangeRecordSetvice { get; }

        public RecordService(ILocationStatusChangeRecordService locationStatusChangeRecordSetvice)
        {
            LocationStatusChangeRecordSetvice = locationStatusChangeRecordSetvice;
        }
    }
}
