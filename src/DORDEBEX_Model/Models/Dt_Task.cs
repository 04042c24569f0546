namespace DORDEBEX_Model.Models
{
    /// <summary>
    /// A task, of which this module only reads the number: nothing here stores tasks.
    /// </summary>
    public class Dt_Task
    {
        public int TaskNum { get; set; }
    }
}
