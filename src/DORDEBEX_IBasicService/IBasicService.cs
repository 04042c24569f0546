/*
 * Entry point to basic-data services, holding the location service.
 */
namespace DORDEBEX_IBasicService
{
    public interface IBasicService
    {
        ILocationInfoService LocationInfoService { get; }
    }
}
