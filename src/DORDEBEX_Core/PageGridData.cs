/*
 * One page of rows plus the count of all rows before paging.
 */
namespace DORDEBEX_Core
{
    public class PageGridData<T>
    {
        public int Total { get; set; }
        public List<T> Rows { get; set; }
    }
}
