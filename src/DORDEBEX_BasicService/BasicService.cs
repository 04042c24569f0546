/*
 * Groups the basic-data services behind one object, holding the location service it is given.
 */
using DORDEBEX_IBasicService;

namespace DORDEBEX_BasicService
{
    public class BasicService : IBasicService
    {
        public ILocationInfoService LocationInfoService { get; }

        public BasicService(ILocationInfoService locationInfoService)
        {
            LocationInfoService = locationInfoService;
        }
    }
}
