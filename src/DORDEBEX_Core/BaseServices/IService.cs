/*
 * Generic service contract: add and update from a SaveModel's dictionaries, and one page of rows.
 */
namespace DORDEBEX_Core.BaseServices
{
    public interface IService<TEntity> where TEntity : class, new()
    {
        WebResponseContent AddData(SaveModel saveModel);
        WebResponseContent UpdateData(SaveModel saveModel);
        PageGridData<TEntity> GetPageData(PageDataOptions options);
    }
}
