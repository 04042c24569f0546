/*
 * One location status change: the location code, the status before and after, the change type and
 * an optional task number, all statuses stored as ints.
 */
using SqlSugar;

namespace DORDEBEX_Model.Models
{
    [SugarTable(nameof(Dt_LocationStatusChangeRecord))]
    public class Dt_LocationStatusChangeRecord
    {
        [SugarColumn(IsPrimaryKey = true, IsIdentity = true)]
        public int Id { get; set; }
        public string LocationCode { get; set; }
        public int BeforeStatus { get; set; }
        public int AfterStatus { get; set; }
        public int ChangeType { get; set; }
        public int? TaskNum { get; set; }
    }
}
