/*
 * Page number and page size read by GetPageData.
 */
namespace DORDEBEX_Core
{
    public class PageDataOptions
    {
        /// <summary>
        /// 页码，从1开始
        /// </summary>
        public int Page { get; set; }
        public int Rows { get; set; }
    }
}
