/*
 * Posted form data: the main record's fields and each detail line's fields, as name-value
 * dictionaries.
 */
namespace DORDEBEX_Core
{
    public class SaveModel
    {
        public Dictionary<string, object> MainData { get; set; }
        public List<Dictionary<string, object>> DetailData { get; set; }
    }
}
