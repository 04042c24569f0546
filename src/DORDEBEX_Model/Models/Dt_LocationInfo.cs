/*
 * Location row: an identity key, its code, and its status as an int of LocationStatusEnum.
 */
using SqlSugar;

namespace DORDEBEX_Model.Models
{
    [SugarTable(nameof(Dt_LocationInfo))]
    public class Dt_LocationInfo
    {
        [SugarColumn(IsPrimaryKey = true, IsIdentity = true)]
        public int Id { get; set; }
        public string LocationCode { get; set; }
        public int LocationStatus { get; set; }
    }
}
