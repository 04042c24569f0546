/*
 * Material row: an identity key and the code that ExsitMateriels checks.
 */
using SqlSugar;

namespace DORDEBEX_Model.Models
{
    [SugarTable(nameof(Dt_MaterielInfo))]
    public class Dt_MaterielInfo
    {
        [SugarColumn(IsPrimaryKey = true, IsIdentity = true)]
        public int Id { get; set; }
        public string MaterielCode { get; set; }
    }
}
