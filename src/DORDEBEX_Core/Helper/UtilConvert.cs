/*
 * Converts loose values: objects to int, and name-value dictionaries to models through Json.NET.
 */
using Newtonsoft.Json.Linq;

namespace DORDEBEX_Core.Helper
{
    public static class UtilConvert
    {
        public static int ObjToInt(this object thisValue)
        {
            if (thisValue is Enum) return Convert.ToInt32(thisValue);
            // Other values are parsed from their text; null or unparsable text gives 0, so "12"
            // gives 12 and "1.5" gives 0.
            return int.TryParse(thisValue?.ToString(), out var value) ? value : 0;
        }

        /// <summary>
        /// Keys match the model's properties without regard to case.
        /// </summary>
        public static T DicToModel<T>(this Dictionary<string, object> dic) => JObject.FromObject(dic).ToObject<T>();

        public static List<T> DicToIEnumerable<T>(this List<Dictionary<string, object>> dics) => dics.Select(x => x.DicToModel<T>()).ToList();
    }
}
