/*
 * Groups the record services, holding the location status change service.
 */
namespace DORDEBEX_IRecordService
{
    public interface IRecordService
    {
        ILocationStatusChangeRecordService LocationStatusChangeRecordSetvice { get; }
    }
}
