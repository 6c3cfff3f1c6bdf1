using System.Collections.Generic;

namespace UtmConvert
{
    /// <summary>
    /// The datums the converter knows
    /// </summary>
    public static class Datums
    {
        /// <summary>
        /// Callers and files pass these name strings as datums; "WGS72" is unknown.
        /// </summary>
        public static List<Datum> datumList = new List<Datum>
        {
            new Datum("NAD83/WGS84", 6378137.0, 298.257222101),     //GRS80/WGS84 ellipsoid
            new Datum("NAD27", 6378206.4, 294.9786982)              //Clarke 1866 ellipsoid
        };
    }
}
