using System;

namespace UtmConvert
{
    /// <summary>
    /// Turns degrees, minutes and seconds with a direction letter into signed radians
    /// </summary>
    public static class ConvertDegRad
    {
        private static string _status = "ok";

        /// <summary>
        /// "ok" after a good conversion, otherwise what was wrong with the last one
        /// </summary>
        public static string Status
        {
            get { return _status; }
        }

        public static double getRadians(string deg, char dir)
        {
            return getRadians(deg, "0", "0", dir);
        }

        public static double getRadians(string deg, string min, char dir)
        {
            return getRadians(deg, min, "0", dir);
        }

        /// <summary>
        /// Each part is taken as a magnitude; the direction gives the sign, negative for S and W.
        /// Returns 0 with the reason in Status when a part is not a number or out of range.
        /// </summary>
        public static double getRadians(string deg, string min, string sec, char dir)
        {
            double d, m, s;
            if (!Double.TryParse(deg, out d) || !Double.TryParse(min, out m) || !Double.TryParse(sec, out s))
            {
                _status = "Not a number: " + deg + " " + min + " " + sec;
                return 0;
            }
            double degrees = Math.Abs(d) + Math.Abs(m) / 60 + Math.Abs(s) / 3600;
            double limit = (dir == 'N' || dir == 'S') ? 90 : 180;
            if (Math.Abs(m) >= 60 || Math.Abs(s) >= 60)
            {
                _status = "Minutes and seconds must be under 60";
                return 0;
            }
            if (degrees > limit)
            {
                _status = "Degrees past " + limit + " for " + dir;
                return 0;
            }
            _status = "ok";
            if (dir == 'S' || dir == 'W') degrees = -degrees;
            return degrees * Math.PI / 180;
        }
    }
}
