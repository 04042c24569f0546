/*
 * Material service adding a check that every given material code exists in the table.
 */
using DORDEBEX_Core.BaseServices;
using DORDEBEX_IBasicRepository;
using DORDEBEX_IBasicService;
using DORDEBEX_Model.Models;

namespace DORDEBEX_BasicService
{
    public class MaterielInfoService : ServiceBase<Dt_MaterielInfo, IMaterielInfoRepository>, IMaterielInfoService
    {
        public MaterielInfoService(IMaterielInfoRepository BaseDal) : base(BaseDal)
        {
        }

        /// <summary>
        /// 物料编号是否全部已录入
        /// </summary>
        public bool ExsitMateriels(List<string> materielCodes)
        {
            var exsitCodes = BaseDal.QueryData(x => materielCodes.Contains(x.MaterielCode)).Select(x => x.MaterielCode).ToList();
            // Duplicate codes in the input are each checked against the found set; All over an
            // empty input list gives true.
            return materielCodes.All(exsitCodes.Contains);
        }
    }
}
